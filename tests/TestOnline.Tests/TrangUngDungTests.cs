/*
 * Drives the web app's pages through TrinhDuyet, as a candidate or a manager, and checks the
 * exam-year filter, the file download and adding, editing, uploading and deleting an application
 * against sample data. Helpers locate the web project's AppDownload folder on disk, so tests can
 * create files the server serves or check files it writes. They also build the postback names of
 * image buttons in grid rows. Each test logs in with DangNhap and loads a page. It then chains
 * Submit and PostBack calls, and each call reposts the form of the page returned by the call
 * before it, so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static TestOnline.Tests.TrangDangNhapTests;

namespace TestOnline.Tests
{
    /// <summary>Issue 7: kỳ thi đã tham gia, tải ứng dụng, quản lý ứng dụng (dữ liệu mẫu 3_DuLieuMau.sql).</summary>
    public class TrangUngDungTests
    {
        /// <summary>
        /// Resolved once, when the class is first used, and shared by every test.
        /// </summary>
        static readonly string AppDownload = TimAppDownload();

        static string TimAppDownload()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "src", "TestOnlineWebApp"))) d = d.Parent;
            return Path.Combine(d.FullName, "src", "TestOnlineWebApp", "AppDownload");
        }

        /// <summary>Tên (name) của nút trong hàng lưới có nhãn nhan mang giaTri; rỗng khi không có hàng đó.</summary>
        static string NutTrongHang(string html, string luoi, string nhan, string giaTri, string nut)
        {
            // The label id holds the row segment (ctlNN) and may end in _N; only the first row
            // whose label text equals giaTri exactly is used. For example, luoi grvMain, row ctl03
            // and nut imbGrvEdit give P + "grvMain$ctl03$imbGrvEdit".
            var m = Regex.Match(html, "id=\"ctl00_ContentPlaceHolderMain_" + luoi + "_(ctl\\d+)_" + nhan + "(_\\d+)?\">" + Regex.Escape(giaTri) + "<");
            return m.Success ? P + luoi + "$" + m.Groups[1].Value + "$" + nut : "";
        }

        /// <summary>
        /// Image buttons post their click coordinates as name.x and name.y instead of a value, and
        /// these two fields raise the button's server event, which is why PostBack is called with
        /// an empty target.
        /// </summary>
        static Dictionary<string, string> Anh(string nut) => new Dictionary<string, string> { [nut + ".x"] = "1", [nut + ".y"] = "1" };

        [Fact]
        public void KyThiDaThamGia()
        {
            var b = DangNhap("TS", ThiSinh, MaDuThi);
            string html = b.Get("/NghiepVu/BaiThiKyThiDaThamGia.aspx");
            Assert.Contains("Nguyễn Văn An", html);
            Assert.Contains("Kiểm tra đầu năm", html);
            // The page opens on the current year.
            Assert.Contains("value=\"" + DateTime.Now.Year + "\"", html);
            html = b.Submit(P + "btnNamGiam", new Dictionary<string, string> { [P + "txbNam"] = "2020" });
            Assert.Contains("value=\"2020\"", html);
            Assert.DoesNotContain("Kiểm tra đầu năm", html);
            // Increasing from 2100 still shows 2100, so the year does not pass that value.
            Assert.Contains("value=\"2100\"", b.Submit(P + "btnNamTang", new Dictionary<string, string> { [P + "txbNam"] = "2100" }));
            html = b.Submit(P + "btnNamTang", new Dictionary<string, string> { [P + "txbNam"] = (DateTime.Now.Year - 1).ToString() });
            // Grid button names have two ctl segments, one for the row and one for the control;
            // the first "Xem bài" button is taken.
            string xem = Regex.Match(html, "name=\"(" + Regex.Escape(P) + "grvDanhSachKyThi\\$ctl\\d+\\$ctl\\d+)\" value=\"Xem bài\"").Groups[1].Value;
            Assert.NotEqual("", xem);
            b.Submit(xem);
            Assert.EndsWith("/NghiepVu/BaiThiDaLam.aspx", b.Url);
        }

        [Fact]
        public void TaiUngDung()
        {
            var b = DangNhap("QL", "quanly", "QuanLy@123");
            string html = b.Get("/NghiepVu/AppForDownload.aspx");
            // The button name is read before any file exists, so the first click must report the
            // missing file.
            string nut = Regex.Match(html, "name=\"(" + Regex.Escape(P) + "grvMain\\$ctl\\d+\\$ctl\\d+)\" value=\"Tải xuống\"").Groups[1].Value;
            Assert.Contains("HuongDanThi.txt", html);
            Assert.Contains("Không tìm thấy file để tải xuống!", b.Submit(nut));

            string file = Path.Combine(AppDownload, "HuongDanThi.txt");
            // A GUID makes the content unique, so matching bytes prove the download came from this
            // file on disk.
            byte[] noiDung = Encoding.UTF8.GetBytes("Hướng dẫn " + Guid.NewGuid());
            File.WriteAllBytes(file, noiDung);
            try
            {
                b.Submit(nut);
                // TenFileTaiVe comes from the response's Content-Disposition header.
                Assert.Equal("HuongDanThi.txt", b.TenFileTaiVe);
                Assert.Equal(noiDung, b.NoiDung);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void QuanLyUngDung()
        {
            // A fixed id lets the finally block find and remove a row left behind by a failed run.
            const string ma = "40001", tenFile = "KiemTra40001.txt";
            string file = Path.Combine(AppDownload, tenFile);
            var b = DangNhap("QL", "admin", "Admin@123");
            b.Get("/NghiepVu/AppForUpload.aspx");
            try
            {
                b.Submit(P + "btnThem");
                // A non-integer id must be rejected before the valid insert is made.
                Assert.Contains("Mã ứng dụng phải là số nguyên!", b.Submit(P + "btnInsert", new Dictionary<string, string> { [P + "txbAppID"] = "abc" }));
                string html = b.Submit(P + "btnInsert", new Dictionary<string, string> { [P + "txbAppID"] = ma, [P + "txbDienGiai"] = "Ứng dụng thử" });
                Assert.Contains(">Ứng dụng thử<", html);

                b.PostBack("", "", Anh(NutTrongHang(html, "grvMain", "lblGrvAppID", ma, "imbGrvEdit")));
                // The apostrophe in the file name checks that it survives storage, grid display
                // and the delete confirmation script.
                html = b.Submit(P + "btnUpdate", new Dictionary<string, string> { [P + "txbDienGiai"] = "Ứng dụng đã sửa", [P + "txbAppFileName"] = "cu'.txt" });
                Assert.Contains(">Ứng dụng đã sửa<", html);
                Assert.Contains(">cu'.txt<", html);
                string xoa = NutTrongHang(html, "grvMain", "lblGrvAppID", ma, "imbGrvDelete");
                // The onclick attribute is HTML-decoded first, then the JavaScript string inside
                // confirm('...') is unescaped, so \' becomes '.
                string onclick = WebUtility.HtmlDecode(Regex.Match(html, "name=\"" + Regex.Escape(xoa) + "\"[^>]*onclick=\"([^\"]*)\"").Groups[1].Value);
                Assert.Equal("Bạn chắc chắn muốn xóa cu'.txt?", Regex.Unescape(Regex.Match(onclick, "confirm\\('((?:[^'\\\\]|\\\\.)*)'\\)").Groups[1].Value));

                b.PostBack("", "", Anh(NutTrongHang(html, "grvMain", "lblGrvAppID", ma, "imbGrvUpload")));
                Assert.Contains("Chọn file và tải lại!", b.Submit(P + "btnUpLoad"));
                // This second click sends a multipart form with the file attached under
                // FileUploadMain.
                html = b.Submit(P + "btnUpLoad", null, P + "FileUploadMain", tenFile, Encoding.UTF8.GetBytes("nội dung"));
                Assert.Contains(">" + tenFile + "<", html);
                Assert.True(File.Exists(file));
                // A new TrinhDuyet has no login cookie, so the uploaded content must not be served
                // to an anonymous request.
                Assert.DoesNotContain("nội dung", new TrinhDuyet().Get("/AppDownload/" + tenFile));

                html = b.PostBack("", "", Anh(NutTrongHang(html, "grvMain", "lblGrvAppID", ma, "imbGrvDelete")));
                // An empty name means no row with this id remains in the grid.
                Assert.Equal("", NutTrongHang(html, "grvMain", "lblGrvAppID", ma, "imbGrvDelete"));
                Assert.False(File.Exists(file));
            }
            finally
            {
                // Reloads the page so the lookup uses the current grid, and deletes the row only
                // if it still exists.
                if (NutTrongHang(b.Get("/NghiepVu/AppForUpload.aspx"), "grvMain", "lblGrvAppID", ma, "imbGrvDelete") is string xoa && xoa != "") b.PostBack("", "", Anh(xoa));
                File.Delete(file);
            }
        }
    }
}
