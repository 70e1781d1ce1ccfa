/*
 * Calls the database procedures end to end through the site's NBUS and NDAL classes, while rows
 * are seeded, inspected and removed directly on MariaDB by the static Sql helper, which the page
 * tests reuse. Each instance owns a random id and app number, so its rows stay apart from those of
 * other instances. The constructor adds one candidate and three users, tests that need an exam
 * call TaoBaiThi first, and Dispose removes everything keyed on the id. Dispose removes results
 * before test entries because the results are found only through those entries.
 */
using System;
using System.Configuration;
using System.Data;
using MySqlConnector;
using NBUS;
using NDAL;
using Xunit;

namespace TestOnline.Tests
{
    /// <summary>
    /// Quy tắc của các thủ tục trong src/Database, gọi qua NBUS/NDAL như trang web (qua bộ giả SQL Server).
    /// Mỗi bài tạo thí sinh, người dùng, kỳ thi và ứng dụng mang mã riêng rồi xóa đi ở Dispose.
    /// </summary>
    public class CoSoDuLieuTests : IDisposable
    {
        private readonly string _id = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// The mask keeps 0 to 524287, so AppID falls in 100000 to 624287.
        /// </summary>
        private readonly int _appId = 100000 + (Guid.NewGuid().GetHashCode() & 0x7FFFF);

        public CoSoDuLieuTests()
        {
            // The three users log in as id+qt, id+ql and id+kh with the same password; the tests
            // expect qt at level 0 and ql at level 2, and expect kh, whose last column is 1, to be
            // refused both a login and a level.
            Sql(@"INSERT INTO TbDanhMuc_NhanVien VALUES (@id, 'Thí sinh kiểm thử', @id, 'CD01', 2, 'DV02');
                INSERT INTO TbHeThong_NguoiDung VALUES (CONCAT(@id, 'a'), 'Quản trị', CONCAT(@id, 'qt'), 'Mk@1', 0, 0),
                  (CONCAT(@id, 'b'), 'Quản lý', CONCAT(@id, 'ql'), 'Mk@1', 2, 0), (CONCAT(@id, 'c'), 'Bị khóa', CONCAT(@id, 'kh'), 'Mk@1', 1, 1)");
        }

        public void Dispose()
        {
            // Results are deleted first through a join on the test entries; deleting the entries
            // first would leave those results with nothing to find them by.
            Sql(@"DELETE r FROM TbKyThi_KetQua r JOIN TbKyThi_DanhSachThi s ON s.MaDanhSachThi = r.MaDanhSachThi WHERE s.MaNhanVien = @id;
                DELETE FROM TbKyThi_DanhSachThi WHERE MaNhanVien = @id; DELETE FROM TbKyThi_KyThi WHERE MaKyThi = @id;
                DELETE FROM TbDanhMuc_NhanVien WHERE MaNhanVien = @id; DELETE FROM TbHeThong_NguoiDung WHERE MaNguoiDung LIKE CONCAT(@id, '_');
                DELETE FROM TbHeThong_AppDownLoad WHERE AppID = @app");
        }

        private object Sql(string sql, params object[] values) => Sql(sql, _id, _appId, values);

        /// <summary>Chạy lệnh trên MariaDB với @id, @app và @p0, @p1 ... là tham số; trả về ô đầu tiên.</summary>
        internal static object Sql(string sql, string id, int app, object[] values)
        {
            // Each call opens its own connection from the "MariaDB" connection string, so the
            // helper shares no state between calls or test classes.
            using (var conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["MariaDB"].ConnectionString))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@app", app);
                // Extra values bind in order as @p0, @p1 and so on; TaoBaiThi, for example, passes
                // nhieuDapAnDung, kieuTinhDiem and diemTru as @p0 to @p2.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Kỳ thi 3 câu của chức danh CD01 (ngân hàng mẫu) và bài thi của thí sinh kiểm thử; trả về MaDanhSachThi.</summary>
        private string TaoBaiThi(int kieuTinhDiem, decimal diemTru, bool nhieuDapAnDung)
        {
            Sql(@"INSERT INTO TbKyThi_KyThi VALUES (@id, 'Kỳ thi kiểm thử', '001', 'DV01', CURDATE(), CURDATE(), 30, 3, @p0, @p1, @p2, 0);
                INSERT INTO TbKyThi_DanhSachThi (MaKyThi, MaNhanVien, MaChucDanh, MaPhongThi) VALUES (@id, @id, 'CD01', 'P01')",
                nhieuDapAnDung, kieuTinhDiem, diemTru);
            // MaDanhSachThi is filled by the database on insert, so it is read back; only one
            // entry exists for this id, so the first cell is that entry.
            return Sql("SELECT MaDanhSachThi FROM TbKyThi_DanhSachThi WHERE MaNhanVien = @id").ToString();
        }

        private string DapAn(object maCauHoi, bool dung)
        {
            // Joins the answer codes of one question, correct or wrong, in PhuongAn order with
            // '|'. When nothing matches, GROUP_CONCAT gives NULL, which comes back as DBNull and
            // turns into an empty string.
            return Sql("SELECT GROUP_CONCAT(MaDapAn ORDER BY PhuongAn SEPARATOR '|') FROM TbKyThi_DapAn WHERE MaCauHoi = @p0 AND DapAnDung = @p1", maCauHoi, dung).ToString();
        }

        /// <summary>
        /// In every row 3 questions end up 1 right, 1 wrong and 1 blank, and the expected scores
        /// match ten points split over three questions: 3.33 for the right answer with no
        /// deduction, 3.33 - 0.5 = 2.83 with one 0.5 deduction, and 0 rather than -1.67 when the
        /// deduction is 5.
        /// </summary>
        [Theory]
        [InlineData(1, 0.5, false, 0.5, 2.83)]
        [InlineData(0, 0.5, true, 0, 3.33)]
        [InlineData(1, 5, false, 5, 0)]
        public void NopBai_ChamCauDungCauSaiVaCauBoTrong(int kieuTinhDiem, double diemTru, bool nhieuDapAnDung, double truCauSai, double diem)
        {
            string ma = TaoBaiThi(kieuTinhDiem, (decimal)diemTru, nhieuDapAnDung);
            var login = new BUSBaiThiLogin();
            var lamBai = new BUSBaiThiLamBai();
            Assert.Equal("OK", login.fuTaoBaiThi(_id, "P01", "CD01", _id));
            // All three questions of the exam must come back here, so the code expects the order
            // and count of rows in this table.
            DataTable cauHoi = new DALBaiThiLamBai().dtLamBaiCauHoi(ma, 1, 3);
            Assert.Equal(3, cauHoi.Rows.Count);
            object cau1 = cauHoi.Rows[0]["MaCauHoi"], cau2 = cauHoi.Rows[1]["MaCauHoi"];
            // Câu 1: mọi phương án đúng. Câu 2: một phương án sai rồi một phương án đúng (một đáp án thì chỉ lấy mã đầu). Câu 3 bỏ trống.
            Assert.Equal(1, lamBai.fuDataUpdateTraLoi(ma, nhieuDapAnDung, cau1.ToString(), DapAn(cau1, true)));
            // A wrong code followed by a correct one leaves question 2 wrong in both modes: with
            // one correct answer only the first code is kept, and with several the wrong code
            // spoils the set.
            Assert.Equal(2, lamBai.fuDataUpdateTraLoi(ma, nhieuDapAnDung, cau2.ToString(), DapAn(cau2, false).Split('|')[0] + "|" + DapAn(cau2, true).Split('|')[0]));
            // Calling fuTaoBaiThi again after answering must still return OK and must keep the
            // saved answers, which the checks on DapAnThiSinh below confirm.
            Assert.Equal("OK", login.fuTaoBaiThi(_id, "P01", "CD01", _id));
            Assert.Equal("OK", lamBai.fuDataUpdateNopBai(ma, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), 0));

            var daThi = new DALBaiThiKetQua();
            DataSet ketQua = daThi.dsKetQuaThi(ma);
            DataRowCollection cau = ketQua.Tables[0].Rows;
            // Table 0 holds one row per question and table 2 holds the summary. Question 1 must
            // show the correct codes, and blank question 3 must show an empty string.
            DataRow kq = ketQua.Tables[2].Rows[0];
            Assert.Equal(new object[] { cau[0]["DapAnDung"], "", 3, 1, 1, (decimal)truCauSai, (decimal)diem, "Thí sinh nộp bài" },
                new object[] { cau[0]["DapAnThiSinh"], cau[2]["DapAnThiSinh"], Convert.ToInt32(kq["SoLuongCauHoi"]), Convert.ToInt32(kq["SoTraLoiDung"]),
                    Convert.ToInt32(kq["SoTraLoiSai"]), kq["DiemTruTraLoiSai"], kq["DiemLyThuyet"], kq["GhiChuLyThuyet"] });
            // The finished exam is listed only under the current year, not the previous one.
            Assert.Equal(1, daThi.dsKyThiDaHoanThanh(_id, DateTime.Now.Year.ToString()).Tables[0].Rows.Count);
            Assert.Equal(0, daThi.dsKyThiDaHoanThanh(_id, (DateTime.Now.Year - 1).ToString()).Tables[0].Rows.Count);
        }

        [Fact]
        public void NopBai_LanThuHaiBiTuChoi()
        {
            string ma = TaoBaiThi(1, 0.5m, false);
            // The entry is marked submitted with a score of 7.5 behind the site's back, so a
            // second submit must be refused and must leave that score untouched.
            Sql("UPDATE TbKyThi_DanhSachThi SET DaNopBai = 1, DiemLyThuyet = 7.5 WHERE MaNhanVien = @id");
            Assert.NotEqual("OK", new BUSBaiThiLamBai().fuDataUpdateNopBai(ma, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), 1));
            Assert.Equal(7.5m, Convert.ToDecimal(Sql("SELECT DiemLyThuyet FROM TbKyThi_DanhSachThi WHERE MaNhanVien = @id")));
        }

        /// <summary>
        /// Kind 0 is the candidate login: the shared name plus the candidate's own code (the id) as
        /// password. Kind 1 is the manager login, where a wrong letter case, a locked user and the
        /// unknown kind -1 must all fail.
        /// </summary>
        [Theory]
        [InlineData(0, "lambai@congty", "{0}", true)]
        [InlineData(0, "lambai@congty", "{0}x", false)]
        [InlineData(1, "{0}ql", "Mk@1", true)]
        [InlineData(1, "{0}ql", "mk@1", false)]
        [InlineData(1, "{0}kh", "Mk@1", false)]
        [InlineData(-1, "{0}ql", "Mk@1", false)]
        public void DangNhap_TheoKieuDangNhap(int kieuDangNhap, string tenDangNhap, string matKhau, bool hopLe)
        {
            string kq = new BUSLogin().fuLogin(kieuDangNhap, string.Format(tenDangNhap, _id), string.Format(matKhau, _id));
            Assert.Equal(hopLe, kq == "OK");
        }

        [Theory]
        [InlineData("{0}qt", "Mk@1", 0)]
        [InlineData("{0}ql", "Mk@1", 2)]
        [InlineData("{0}kh", "Mk@1", -1)]
        [InlineData("lambai@congty", "{0}", -1)]
        public void CapDoNguoiDung_TheoLoaiNguoiDung(string tenDangNhap, string matKhau, int capDo)
        {
            Assert.Equal(capDo, new BUSLogin().fuCapDoNguoiDung(string.Format(tenDangNhap, _id), string.Format(matKhau, _id)));
        }

        /// <summary>
        /// Errors from a missing table and from a missing procedure must reach the caller as
        /// exceptions, through both the DataTable and the DataSet calls.
        /// </summary>
        [Fact]
        public void LenhLoi_BaoLoiChoNoiGoi()
        {
            var dal = new clsDataAccess();
            string[] ten = { "@MaDuThi" };
            object[] giaTri = { _id };
            Assert.ThrowsAny<Exception>(() => dal.GetDataTable("SELECT * FROM TbKhongCo", CommandType.Text));
            Assert.ThrowsAny<Exception>(() => dal.GetDataTable("prcKhongCo", ten, giaTri, CommandType.StoredProcedure));
            Assert.ThrowsAny<Exception>(() => dal.GetDataSet("SELECT * FROM TbKhongCo", CommandType.Text));
            Assert.ThrowsAny<Exception>(() => dal.GetDataSet("prcKhongCo", ten, giaTri, CommandType.StoredProcedure));
        }

        /// <summary>
        /// A second insert with the same AppID must fail and keep the first description.
        /// </summary>
        [Fact]
        public void ThemUngDung_MaDaCoBiTuChoi()
        {
            var bus = new BUSDownload();
            Assert.Equal("OK", bus.fuDataInsert(_appId, "Ứng dụng kiểm thử"));
            Assert.NotEqual("OK", bus.fuDataInsert(_appId, "Trùng mã"));
            Assert.Equal("Ứng dụng kiểm thử", Sql("SELECT DienGiai FROM TbHeThong_AppDownLoad WHERE AppID = @app"));
        }
    }
}
