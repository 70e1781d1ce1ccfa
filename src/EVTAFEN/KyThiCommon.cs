/*
 * Defines the shared parts of exam records. objProperties is a property bag for unit, category,
 * exam type, room, exam, date, time, status and scoring values, and objFieldName exposes read-only
 * strings that spell field names. DanhSachThi nests classes derived from both, so anything added
 * here also appears on exam-list entries. The outer class has only an empty constructor and holds
 * no state, and neither nested type checks, converts or stores anything beyond its
 * auto-properties. Because the name strings are instance properties, reading one needs a new
 * objFieldName instance.
 */
using System.Data.SqlClient;
namespace EVTAFEN
{
    public class KyThiCommon
	{
        public KyThiCommon()
        { }
        #region Hàm objProperties
        /// <summary>
        /// Every member is an auto-property with no validation, so any value, including null or a
        /// negative number, is accepted and returned as set. A new instance starts with null
        /// strings, zeros and false.
        /// </summary>
        public class objProperties
        {
            /// <summary>
            /// Units appear at three levels, each as a code and a display name stored
            /// independently; nothing links a code to its name.
            /// </summary>
            public string MaDonViCapTren { get; set; }
            public string TenDonViCapTren { get; set; }
            public string MaDonViQuanLy { get; set; }
            public string TenDonViQuanLy { get; set; }

            public string MaDonVi { get; set; }
            public string TenDonVi { get; set; }

            public string MaDanhMuc { get; set; }
            public string TenDanhMuc { get; set; }
            
            public string MaLoaiKyThi { get; set; }
            public string TenLoaiKyThi { get; set; }

            public string MaPhongThi { get; set; }
            public string TenPhongThi { get; set; }

            public string MaKyThi { get; set; }
            public string TenKyThi { get; set; }

            /// <summary>
            /// Dates and times are kept as strings rather than DateTime, so their format is
            /// whatever the caller stores. No parsing or range check happens here, and nothing
            /// ensures the start comes before the end.
            /// </summary>
            public string NgayBatDau { get; set; }
            public string NgayKetThuc { get; set; }

            public string MaChucDanh { get; set; }
            public string TenChucDanh { get; set; }

            /// <summary>
            /// Prescribed and actual working time are two separate ints, with no check that one
            /// stays within the other.
            /// </summary>
            public int ThoiGianLamBaiQuyDinh { get; set; }

            public int ThoiGianLamBaiThucTe { get; set; }

            public bool DaKhoa { get; set; }

            public int MaTinhChatKyThi { get; set; }
            public string TenTinhChatKyThi { get; set; }

            public string ThoiGianBatDau { get; set; }
            public string ThoiGianKetThuc { get; set; }

            public int MaKieuNopBai { get; set; }
            public string TenKieuNopBai { get; set; }

            public int MaTrangThai { get; set; }
            public string TenTrangThai { get; set; }

            public int MaKieuTinhDiem { get; set; }
            public string TenKieuTinhDiem { get; set; }

            /// <summary>
            /// DiemThi is an int while DiemTru and the three HeSo weights are decimal, so any
            /// calculation mixing them yields a decimal; for example 8 * 0.5m gives 4.0m.
            /// </summary>
            public int DiemThi { get; set; }
            public decimal DiemTru { get; set; }
            public int LanThi { get; set; }

            /// <summary>
            /// The weights default to 0, and no rule here makes them sum to any total.
            /// </summary>
            public decimal HeSoDiemLyThuyet { get; set; }
            public decimal HeSoDiemThucHanh { get; set; }
            public decimal HeSoDiemVanDap { get; set; }

            public int TuNam { get; set; }
            public bool HienThi { get; set; }
    
            /// <summary>
            /// MailAddress is a free string with no format check.
            /// </summary>
            public string MailAddress { get; set; }
        }
        #endregion

        #region Hàm objFieldName
        /// <summary>
        /// Each getter returns a literal equal to its own name; for example new
        /// objFieldName().MaKyThi returns "MaKyThi", and renaming the property leaves that text
        /// unchanged unless the literal is edited too. MaNhanVien, HoTen and CapBacKyThuat are
        /// properties only of DanhSachThi.objProperties. MaChucDanhPhaiThi, MaDanhMucParent,
        /// ThoiGianLamBai, NgayBatDauBigInt, DiemTruMoiCau and DiemTruTraLoiSai match no property
        /// in either objProperties class.
        /// </summary>
        public class objFieldName
        {
            public string MaNhanVien
            {
                get { return "MaNhanVien"; }
            }

            public string HoTen
            {
                get { return "HoTen"; }
            }

            public string CapBacKyThuat
            {
                get { return "CapBacKyThuat"; }
            }

            public string MaChucDanhPhaiThi
            {
                get { return "MaChucDanhPhaiThi"; }
            }

            public string MaDonVi
            {
                get { return "MaDonVi"; }
            }

            public string TenDonVi
            {
                get { return "TenDonVi"; }
            }

            public string MaDonViCapTren
            {
                get { return "MaDonViCapTren"; }
            }

            public string TenDonViCapTren
            {
                get { return "TenDonViCapTren"; }
            }

            public string MaDonViQuanLy
            {
                get { return "MaDonViQuanLy"; }
            }

            public string TenDonViQuanLy
            {
                get { return "TenDonViQuanLy"; }
            }

            public string MaDanhMucParent
            {
                get { return "MaDanhMucParent"; }
            }

            public string MaDanhMuc
            {
                get { return "MaDanhMuc"; }
            }

            public string TenDanhMuc
            {
                get { return "TenDanhMuc"; }
            }

            public string MaLoaiKyThi
            {
                get { return "MaLoaiKyThi"; }
            }

            public string TenLoaiKyThi
            {
                get { return "TenLoaiKyThi"; }
            }

            public string MaPhongThi
            {
                get { return "MaPhongThi"; }
            }

            public string TenPhongThi
            {
                get { return "TenPhongThi"; }
            }

            public string MaKyThi
            {
                get { return "MaKyThi"; }
            }

            public string TenKyThi
            {
                get { return "TenKyThi"; }
            }

            public string NgayBatDau
            {
                get { return "NgayBatDau"; }
            }

            public string NgayKetThuc
            {
                get { return "NgayKetThuc"; }
            }

            public string ThoiGianLamBai
            {
                get { return "ThoiGianLamBai"; }
            }

            public string DaKhoa
            {
                get { return "DaKhoa"; }
            }

            public string NgayBatDauBigInt
            {
                get { return "NgayBatDauBigInt"; }
            }

            public string MaTinhChatKyThi
            {
                get { return "MaTinhChatKyThi"; }
            }

            public string TenTinhChatKyThi
            {
                get { return "TenTinhChatKyThi"; }
            }

            public string MaKieuNopBai
            {
                get { return "MaKieuNopBai"; }
            }

            public string TenKieuNopBai
            {
                get { return "TenKieuNopBai"; }
            }

            public string MaTrangThai
            {
                get { return "MaTrangThai"; }
            }

            public string TenTrangThai
            {
                get { return "TenTrangThai"; }
            }

            public string MaKieuTinhDiem
            {
                get { return "MaKieuTinhDiem"; }
            }

            public string TenKieuTinhDiem
            {
                get { return "TenKieuTinhDiem"; }
            }

            public string MaChucDanh
            {
                get { return "MaChucDanh"; }
            }

            public string TenChucDanh
            {
                get { return "TenChucDanh"; }
            }
            
            public string DiemThi
            {
                get { return "DiemThi"; }
            }
            
            /// <summary>
            /// DiemTruMoiCau, DiemTruTraLoiSai and DiemTru are three distinct strings, while
            /// objProperties has only a single DiemTru property.
            /// </summary>
            public string DiemTruMoiCau
            {
                get { return "DiemTruMoiCau"; }
            }

            public string DiemTruTraLoiSai
            {
                get { return "DiemTruTraLoiSai"; }
            }

            public string DiemTru
            {
                get { return "DiemTru"; }
            }

            public string HeSoDiemLyThuyet
            {
                get { return "HeSoDiemLyThuyet"; }
            }

            public string HeSoDiemThucHanh
            {
                get { return "HeSoDiemThucHanh"; }
            }

            public string HeSoDiemVanDap
            {
                get { return "HeSoDiemVanDap"; }
            }

            public string HienThi
            {
                get { return "HienThi"; }
            }

            public string MailAddress
            {
                get { return "MailAddress"; }
            }
        }
        #endregion
    }
}
