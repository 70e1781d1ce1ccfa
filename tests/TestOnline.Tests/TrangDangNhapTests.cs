/*
 * Drives the login and main pages through TrinhDuyet with the sample accounts: candidates log in
 * with the shared candidate name and their own code, and managers with a user name and password. A
 * page is checked by its URL after redirects and by which button names appear in its HTML.
 * DangNhap, P and the candidate constants are reused by the exam page tests.
 */
using System.Collections.Generic;
using Xunit;

namespace TestOnline.Tests
{
    /// <summary>Issue 5: đăng nhập thí sinh, quản lý, trang chính và trang lỗi (dữ liệu mẫu 3_DuLieuMau.sql).</summary>
    public class TrangDangNhapTests
    {
        /// <summary>
        /// ASP.NET prefixes the names of controls inside the master page's content placeholder this
        /// way, with '$' between naming containers, so a posted button name is P plus the control
        /// id.
        /// </summary>
        internal const string P = "ctl00$ContentPlaceHolderMain$";
        internal const string ThiSinh = "lambai@congty", MaDuThi = "TS001";
        const string ThatBai = "Đăng nhập không thành công";

        /// <summary>Mở trang đăng nhập, chọn kiểu ("TS" thí sinh, "QL" quản lý) và đăng nhập.</summary>
        internal static TrinhDuyet DangNhap(string kieu, string ten, string matKhau)
        {
            var b = new TrinhDuyet();
            b.Get("/ThiTrucTuyen.aspx");
            // Clicking the kind button, with "TS" or "QL" appended, switches the page to that
            // login form before the credentials are posted.
            b.Submit(P + "btnKieuDangNhap" + kieu);
            b.Submit(P + "LoginMain$LoginButton", new Dictionary<string, string> { [P + "LoginMain$UserName"] = ten, [P + "LoginMain$Password"] = matKhau });
            return b;
        }

        /// <summary>
        /// Only buttons that are rendered carry a name attribute in the HTML, so a hidden button
        /// counts as absent.
        /// </summary>
        static bool CoNut(TrinhDuyet b, string ten) => b.Html.Contains("name=\"" + P + ten + "\"");

        [Fact]
        public void ThiSinhDangNhap()
        {
            var b = new TrinhDuyet();
            b.Get("/ThiTrucTuyen.aspx");
            string html = b.Submit(P + "btnKieuDangNhapTS");
            Assert.Contains("Mã dự thi", html);
            // The candidate form comes prefilled with the shared candidate name, so the next post
            // sends only a wrong password.
            Assert.Contains("value=\"" + ThiSinh + "\"", html);
            html = b.Submit(P + "LoginMain$LoginButton", new Dictionary<string, string> { [P + "LoginMain$Password"] = "KHONGCO" });
            Assert.Contains(ThatBai, html);
            Assert.EndsWith("/ThiTrucTuyen.aspx", b.Url);
            Assert.Contains("Chọn kiểu đăng nhập", b.Submit(P + "btnBack"));
            // After Back the page is again at the kind choice, so the login button is gone.
            Assert.False(CoNut(b, "LoginMain$LoginButton"));

            b = DangNhap("TS", ThiSinh, MaDuThi);
            Assert.EndsWith("/NghiepVu/BaiThiMain.aspx", b.Url);
            Assert.True(CoNut(b, "btnLamBai") && CoNut(b, "btnXemKetQua"));
            Assert.False(CoNut(b, "btnUpload") || CoNut(b, "btnDownload"));
        }

        [Fact]
        public void QuanLyDangNhap()
        {
            var b = DangNhap("QL", "admin", "Admin@123");
            Assert.True(CoNut(b, "btnUpload") && CoNut(b, "btnDownload"));
            Assert.False(CoNut(b, "btnLamBai") || CoNut(b, "btnXemKetQua"));
            // "quanly" may only download, and the locked "khoa" stays on the login page with the
            // failure message.
            b = DangNhap("QL", "quanly", "QuanLy@123");
            Assert.True(CoNut(b, "btnDownload"));
            Assert.False(CoNut(b, "btnUpload"));
            b = DangNhap("QL", "khoa", "Khoa@123");
            Assert.Contains(ThatBai, b.Html);
            Assert.EndsWith("/ThiTrucTuyen.aspx", b.Url);
        }

        [Fact]
        public void TrangChinh()
        {
            var b = new TrinhDuyet();
            b.Get("/NghiepVu/BaiThiMain.aspx");
            // An anonymous request for a protected page is sent to the login page with a
            // ReturnUrl.
            Assert.Contains("/ThiTrucTuyen.aspx?ReturnUrl=", b.Url);

            var thiSinh = DangNhap("TS", ThiSinh, MaDuThi);
            var quanTri = DangNhap("QL", "admin", "Admin@123");
            // Each tuple gives the logged-in session, the button to press and the page it must
            // lead to; btnKetThuc, pressed last, takes the manager back to the login page.
            foreach (var (nguoi, nut, trang) in new[] { (thiSinh, "btnLamBai", "BaiThiDangNhap"), (thiSinh, "btnXemKetQua", "BaiThiKyThiDaThamGia"),
                (quanTri, "btnUpload", "AppForUpload"), (quanTri, "btnDownload", "AppForDownload"), (quanTri, "btnKetThuc", "ThiTrucTuyen") })
            {
                nguoi.Get("/NghiepVu/BaiThiMain.aspx");
                nguoi.Submit(P + nut);
                Assert.EndsWith("/" + trang + ".aspx", nguoi.Url);
            }
            // Trang đăng nhập đã xóa phiên: cookie còn nhưng không còn kiểu đăng nhập hay cấp độ.
            quanTri.Get("/NghiepVu/BaiThiMain.aspx");
            Assert.True(CoNut(quanTri, "btnKetThuc"));
            Assert.False(CoNut(quanTri, "btnUpload") || CoNut(quanTri, "btnDownload"));
        }

        [Fact]
        public void TrangLoi()
        {
            var b = DangNhap("TS", ThiSinh, MaDuThi);
            // A logged-in candidate reaches the error page, which shows the message about the exam
            // not being saved.
            Assert.Contains("Không lưu được bài thi", b.Get("/NghiepVu/ErrorPage.aspx"));
        }
    }
}
