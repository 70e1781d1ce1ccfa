/*
 * Drives the exam-taking pages for a fresh candidate whose id also serves as the candidate code
 * used as password, with two exams open from yesterday to tomorrow. Rows are seeded, altered and
 * removed through CoSoDuLieuTests.Sql, and pages are reached by logging in with
 * TrangDangNhapTests.DangNhap and posting controls named after the ASP.NET GridView pattern (ctl02
 * for the first data row). Small helpers read labels, checked options and result icons out of the
 * returned HTML with regular expressions. Some tests change rows under an open page, such as the
 * start time or the submitted flag, to force a timeout or a conflict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace TestOnline.Tests
{
    /// <summary>Issue 6. Mỗi bài tạo thí sinh riêng, kỳ thi A (loại 001, cả 6 câu một đáp án đúng của CD01, có hình,
    /// trừ 0,5 mỗi câu sai) và B (loại 000, 4 câu nhiều đáp án đúng), xóa đi ở Dispose.</summary>
    public class TrangLamBaiTests : IDisposable
    {
        const string P = TrangDangNhapTests.P;
        /// <summary>
        /// The "L" prefix keeps these ids apart from the "T" ids of CoSoDuLieuTests; the exams take
        /// the id plus 'a' or 'b'.
        /// </summary>
        readonly string _id = "L" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public TrangLamBaiTests()
        {
            // The cross joins link both exams to every job title and every room. The candidate is
            // placed in room P02 for exam A and P01 for exam B, which ChonKyThi checks against the
            // room list.
            Sql(@"INSERT INTO TbDanhMuc_NhanVien VALUES (@id, 'Thí sinh trang làm bài', @id, 'CD01', 2, 'DV02');
                INSERT INTO TbKyThi_KyThi VALUES
                  (CONCAT(@id, 'a'), 'Kỳ thi A', '001', 'DV01', CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 DAY, 30, 6, 0, 1, 0.5, 0),
                  (CONCAT(@id, 'b'), 'Kỳ thi B', '000', 'DV01', CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 DAY, 20, 4, 1, 0, 0, 0);
                INSERT INTO TbKyThi_ChucDanh SELECT k.MaKyThi, c.MaChucDanh FROM TbKyThi_KyThi k, TbDanhMuc_ChucDanh c WHERE k.MaKyThi LIKE CONCAT(@id, '_');
                INSERT INTO TbKyThi_PhongThi SELECT k.MaKyThi, p.MaPhongThi FROM TbKyThi_KyThi k, TbDanhMuc_PhongThi p WHERE k.MaKyThi LIKE CONCAT(@id, '_');
                INSERT INTO TbKyThi_DanhSachThi (MaKyThi, MaNhanVien, MaChucDanh, MaPhongThi)
                  VALUES (CONCAT(@id, 'a'), @id, 'CD01', 'P02'), (CONCAT(@id, 'b'), @id, 'CD01', 'P01')");
        }

        public void Dispose()
        {
            Sql(@"DELETE r FROM TbKyThi_KetQua r JOIN TbKyThi_DanhSachThi s ON s.MaDanhSachThi = r.MaDanhSachThi WHERE s.MaNhanVien = @id;
                DELETE FROM TbKyThi_DanhSachThi WHERE MaNhanVien = @id; DELETE FROM TbKyThi_ChucDanh WHERE MaKyThi LIKE CONCAT(@id, '_');
                DELETE FROM TbKyThi_PhongThi WHERE MaKyThi LIKE CONCAT(@id, '_'); DELETE FROM TbKyThi_KyThi WHERE MaKyThi LIKE CONCAT(@id, '_');
                DELETE FROM TbDanhMuc_NhanVien WHERE MaNhanVien = @id");
        }

        object Sql(string sql, params object[] values) => CoSoDuLieuTests.Sql(sql, _id, 0, values);

        /// <summary>Phương án đúng của câu thứ stt của bài A.</summary>
        string Dung(int stt) => Sql(@"SELECT GROUP_CONCAT(a.PhuongAn ORDER BY a.PhuongAn SEPARATOR '') FROM TbKyThi_KetQua r
            JOIN TbKyThi_DanhSachThi s ON s.MaDanhSachThi = r.MaDanhSachThi JOIN TbKyThi_DapAn a ON a.MaDapAn = r.MaDapAn
            WHERE s.MaKyThi = CONCAT(@id, 'a') AND r.STTCauHoi = @p0 AND a.DapAnDung", stt).ToString();

        /// <summary>Phiên mới: đăng nhập, chọn kỳ thi ở hàng hang, bấm "Làm bài".</summary>
        TrinhDuyet VaoBai(int hang)
        {
            var b = TrangDangNhapTests.DangNhap("TS", TrangDangNhapTests.ThiSinh, _id);
            b.Get("/NghiepVu/BaiThiDangNhap.aspx");
            // Data rows start at ctl02, so hang 0 is ctl02; only hang 0 to 7 forms a valid name,
            // since hang 8 would give ctl010 instead of ctl10.
            b.Submit(P + "grvDanhSachKyThi$ctl0" + (hang + 2) + "$btnGrvChon");
            b.Submit(P + "btnLamBai");
            return b;
        }

        /// <summary>Mở câu ở hàng hang rồi lần lượt bấm chọn các phương án (A = 0).</summary>
        static void TraLoi(TrinhDuyet b, int hang, params int[] phuongAn)
        {
            // Options count from ctl01 (A = 0 gives ctl01), one lower than the question grid rows.
            // Each box is posted back on its own with the value "on" that a browser sends for a
            // checked box, and with no options this call only opens the question.
            b.Submit(P + "grvCauHoi$ctl0" + (hang + 2) + "$btnGrvTraLoi");
            foreach (string ten in phuongAn.Select(i => P + "grvTraLoi$ctl0" + (i + 1) + "$chkGrvDapAnThiSinh"))
                b.PostBack(ten, "", new Dictionary<string, string> { [ten] = "on" });
        }

        static void VeDanhSach(TrinhDuyet b) => b.Submit(P + "btnHienThiCauHoi");

        /// <summary>
        /// Finds the pager link whose text is the page number, takes its ctlNN container and posts
        /// back to it; a page number that is not shown gives an empty container name.
        /// </summary>
        static void Trang(TrinhDuyet b, int so) => b.PostBack(P + "rptPager$" +
            Regex.Match(b.Html, "rptPager_(ctl\\d+)_lnkPage\\w*\" href=[^>]*>" + so + "</a>").Groups[1].Value + "$lnkPage");

        /// <summary>
        /// ASP.NET client ids end in an underscore plus the server id, so this returns the text of
        /// the first element whose id ends that way, or an empty string. The overload below joins
        /// several labels with spaces, for example "1 5".
        /// </summary>
        static string Nhan(TrinhDuyet b, string id) => Regex.Match(b.Html, "_" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
        static string Nhan(TrinhDuyet b, params string[] ids) => string.Join(" ", ids.Select(id => Nhan(b, id)));

        /// <summary>
        /// Each checked option's row digit becomes a letter through '@' + n, so ctl01 gives 'A' and
        /// ctl03 gives 'C'; only one-digit rows are matched.
        /// </summary>
        static string DaChon(TrinhDuyet b) => string.Concat(Regex.Matches(b.Html, "<input[^>]*grvTraLoi\\$ctl0(\\d)\\$chkGrvDapAnThiSinh\"[^>]*>")
            .Cast<Match>().Where(m => m.Value.Contains("checked")).Select(m => (char)('@' + int.Parse(m.Groups[1].Value))));

        /// <summary>Hàng câu hỏi: "màu số hiệu đáp án"; hàng kết quả: "biểu tượng:đáp án thí sinh".</summary>
        static string[] Cau(TrinhDuyet b) => Regex.Matches(b.Html,
            "<tr style=\"color:(\\w+);\">.*?lblGrvSoHieuCauHoi[^>]*>([^<]*)<.*?lblGrvDapAnThiSinh[^>]*>([^<]*)<", RegexOptions.Singleline)
            .Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value).ToArray();

        /// <summary>
        /// Each row becomes its icon file name and the candidate's answer, for example
        /// "iconTrue:C", or "NoAnswer:" for a blank question.
        /// </summary>
        static string KetQua(TrinhDuyet b) => string.Join(" ", Regex.Matches(b.Html,
            "Images/(\\w+)\\.\\w+\".*?lblGrvDapAnThiSinh[^>]*>([^<]*)<", RegexOptions.Singleline)
            .Cast<Match>().Select(m => m.Groups[1].Value + ":" + m.Groups[2].Value));

        [Fact]
        public void ChonKyThi()
        {
            var b = TrangDangNhapTests.DangNhap("TS", TrangDangNhapTests.ThiSinh, _id);
            string html = b.Get("/NghiepVu/BaiThiDangNhap.aspx");
            Assert.True(html.Contains("Thí sinh trang làm bài") && html.Contains("Kỳ thi A") && html.Contains("Kỳ thi B"));
            html = b.Submit(P + "grvDanhSachKyThi$ctl02$btnGrvChon");
            // For exam A the room list is disabled and locked to the assigned P02, while exam B
            // later leaves every list free, and the choices posted for B appear in the page
            // labels.
            Assert.Matches("ddlPhongThi\"[^>]*[dD]isabled[^>]*>\\s*<option value=\"P01\">[^<]*</option>\\s*<option selected=\"selected\" value=\"P02\"", html);
            Assert.Equal("Kỳ thi A", Nhan(b, "lblTenKyThi"));
            Assert.Contains("grvDanhSachKyThi", b.Submit(P + "btnBack"));
            html = b.Submit(P + "grvDanhSachKyThi$ctl03$btnGrvChon");
            Assert.Equal("Kỳ thi B", Nhan(b, "lblTenKyThi"));
            Assert.DoesNotMatch("<select[^>]*[dD]isabled", html);
            b.Submit(P + "btnLamBai", new Dictionary<string, string> { [P + "ddlChucDanhDuThi"] = "CD02", [P + "ddlPhongThi"] = "P02" });
            Assert.EndsWith("/NghiepVu/BaiThiLamBai.aspx", b.Url);
            Assert.Equal("Kỳ thi B Phòng thi: Phòng thi số 2 Chức danh: Kỹ thuật viên sửa chữa", Nhan(b, "lblTenKyThi", "lblPhongThi", "lblChucDanh"));
            // Kỳ thi thứ hai trong cùng phiên lấy thời gian làm bài của chính nó.
            b.Get("/NghiepVu/BaiThiDangNhap.aspx");
            b.Submit(P + "grvDanhSachKyThi$ctl02$btnGrvChon");
            b.Submit(P + "btnLamBai");
            // Exam A allows 30 minutes and B allows 20, so after B the timer shows 30:00, which
            // proves it was taken from A.
            Assert.Equal("Kỳ thi A 30:00", Nhan(b, "lblTenKyThi", "lblThoiGianLamBaiQuyDinh"));
            b.Get("/NghiepVu/BaiThiDangNhap.aspx");
            b.Submit(P + "btnKetThuc");
            Assert.EndsWith("/NghiepVu/BaiThiMain.aspx", b.Url);
        }

        [Fact]
        public void LamBai()
        {
            var b = VaoBai(0);
            Assert.Matches("(30|29):00$", Nhan(b, "lblThoiGianConLai"));
            // Six questions with none answered yet; the grid pages them three at a time, so page 2
            // holds questions 4 to 6.
            Assert.Equal("Phòng thi: Phòng thi số 2 6 0 6", Nhan(b, "lblPhongThi", "lblTongSoCauHoi", "lblDaTraLoi", "lblChuaTraLoi"));
            Assert.Equal(new[] { "Red Câu 1 ", "Red Câu 2 ", "Red Câu 3 " }, Cau(b));
            // Clicking B and then C on a single-answer question leaves only the last choice, C,
            // checked.
            TraLoi(b, 0, 1, 2);
            Assert.Equal("C", DaChon(b));
            Assert.DoesNotContain("nhiều đáp án đúng", b.Html);
            VeDanhSach(b);
            Assert.Equal("Blue Câu 1 C", Cau(b)[0]);
            Assert.Equal("1 5", Nhan(b, "lblDaTraLoi", "lblChuaTraLoi"));
            Trang(b, 2);
            Assert.Equal(new[] { "Red Câu 4 ", "Red Câu 5 ", "Red Câu 6 " }, Cau(b));

            // Picks a question of this candidate that has an image, then opens its row on the
            // right page; for example, number 5 stays on page 2 at row (5 - 1) % 3 = 1.
            int stt = Convert.ToInt32(Sql(@"SELECT r.STTCauHoi FROM TbKyThi_KetQua r JOIN TbKyThi_DanhSachThi s ON s.MaDanhSachThi = r.MaDanhSachThi
                JOIN TbKyThi_HinhAnh h ON h.MaCauHoi = r.MaCauHoi WHERE s.MaNhanVien = @id LIMIT 1"));
            if (stt <= 3) Trang(b, 1);
            TraLoi(b, (stt - 1) % 3);
            b.Submit(P + "btnHinhAnhOpen");
            Assert.Contains("src='data:image/png;base64,iVBOR", b.Html);
            Assert.Contains("Câu " + stt, b.Html.Substring(b.Html.IndexOf("DataListHinhAnh")));
            b.Submit(P + "btnHinhAnhClose");
            Assert.DoesNotContain("data:image", b.Html);
            Assert.Contains(P + "btnHinhAnhOpen", b.Html);
            // A timer tick while time remains must not submit, and the remaining time must stay
            // close to 30 minutes.
            b.PostBack(P + "TimerMain");
            Assert.Matches("(30|29):00$", Nhan(b, "lblThoiGianConLai"));

            // A fresh session on multi-answer exam B keeps both A and B checked and shows the
            // multi-answer hint.
            b = VaoBai(1);
            TraLoi(b, 0, 0, 1);
            Assert.Equal("AB", DaChon(b));
            Assert.Contains("nhiều đáp án đúng", b.Html);
        }

        [Fact]
        public void NopBai()
        {
            VaoBai(0);
            // Entering A first starts the exam; moving its start time 31 minutes back puts it past
            // its 30-minute limit, so a later timer tick in A submits it.
            Sql("UPDATE TbKyThi_DanhSachThi SET ThoiGianBatDau = NOW() - INTERVAL 31 MINUTE WHERE MaKyThi = CONCAT(@id, 'a')");
            // Bài B đã nộp ở nơi khác trong lúc đang làm: nộp không lưu được.
            var b = VaoBai(1);
            // B is marked submitted behind its open page, so pressing submit there must lead to
            // the error page.
            Sql("UPDATE TbKyThi_DanhSachThi SET DaNopBai = 1 WHERE MaKyThi = CONCAT(@id, 'b')");
            b.Submit(P + "btnNopBai");
            Assert.EndsWith("/NghiepVu/ErrorPage.aspx", b.Url);

            // Bài A hết giờ: trả lời câu 1 và câu 4, về lại trang 1, bộ đếm giờ tự nộp (đáp án câu 4 không ghi lên câu 1).
            b = VaoBai(0);
            // Question 1 gets B and question 4 (page 2, row 0) gets C, and then page 1 is shown
            // again. The expected result, B on row 1, C on row 4 and the rest blank, shows that
            // the answer for question 4 was not written onto question 1.
            TraLoi(b, 0, 1);
            VeDanhSach(b);
            Trang(b, 2);
            TraLoi(b, 0, 2);
            VeDanhSach(b);
            Trang(b, 1);
            b.PostBack(P + "TimerMain");
            Assert.EndsWith("/NghiepVu/BaiThiDaLam.aspx", b.Url);
            Assert.Equal("Hết giờ, tự động nộp bài", Nhan(b, "lblGhiChu"));
            Assert.Matches("^\\w+:B \\w+: \\w+: \\w+:C \\w+: \\w+:$", KetQua(b));
        }

        [Fact]
        public void XemKetQua()
        {
            var b = VaoBai(0);
            // The first correct letter becomes an option index, so 'C' - 'A' gives 2. For question
            // 2 the test picks B when A is correct and A otherwise, which is sure to be wrong on
            // this single-answer exam.
            TraLoi(b, 0, Dung(1)[0] - 'A');
            VeDanhSach(b);
            TraLoi(b, 1, Dung(2) == "A" ? 1 : 0);
            b.Submit(P + "btnNopBai");
            Assert.EndsWith("/NghiepVu/BaiThiDaLam.aspx", b.Url);
            Assert.Matches("^iconTrue:\\w iconFalse:\\w( NoAnswer:){4}$", KetQua(b));
            Assert.Equal("Kỳ thi A Thí sinh trang làm bài Phòng thi số 2 2 30:00", Nhan(b, "lblTenKyThi", "lblHoTen", "lblTenPhongThi", "lblCapBacKyThuat", "lblThoiGianQuyDinh"));
            // 6 questions give 1 right, 1 wrong and 4 blank with 0.5 taken per wrong answer, and
            // the score of 1.17 matches ten points split over six questions, 1.67, less 0.5.
            Assert.Equal("6 1 1 4 0.50 0.00 0.50 1.17 Thí sinh nộp bài", Nhan(b, "lblSoLuongCauHoi", "lblSoTraLoiDung", "lblSoTraLoiSai",
                "lblSoKhongTraLoi", "lblDiemTruMoiCau", "lblDiemTruViPham", "lblDiemTruTraLoiSai", "lblDiemThi", "lblGhiChu"));
            b.Submit(P + "btnBack");
            Assert.EndsWith("/NghiepVu/BaiThiKyThiDaThamGia.aspx", b.Url);
        }
    }
}
