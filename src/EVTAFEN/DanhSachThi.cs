/*
 * Defines one exam-list entry as a property bag, plus a matching set of field-name strings. Both
 * nested types extend their KyThiCommon counterparts, so an entry also carries every unit, exam,
 * time and scoring property and every base name string. Nothing here reads or writes data; callers
 * fill and read the properties themselves.
 */
using System.Data.SqlClient;


namespace EVTAFEN
{
    public class DanhSachThi
    {
        public DanhSachThi()
        { }
        #region Hàm objProperties
        /// <summary>
        /// Adds person fields and per-entry exam flags to the inherited properties. On a new
        /// instance the strings are null, the ints 0 and the bools false until a caller sets them.
        /// </summary>
        public class objProperties : KyThiCommon.objProperties
        {
            public string MaDanhSachThi { get; set; }

            public string MaNhanVien { get; set; }

            public string HoTen { get; set; }

            public int CapBacKyThuat { get; set; }

            public string SoBaoDanh { get; set; }

            public bool DuocPhepThi { get; set; }
            public bool PhaiThiThucHanh { get; set; }
            public bool PhaiThiVanDap { get; set; }

            /// <summary>
            /// Each status and work-mode pair holds a numeric code and its text separately, and
            /// nothing here keeps the two in step.
            /// </summary>
            public int MaTrangThaiThucHanh { get; set; }
            public string TenTrangThaiThucHanh { get; set; }

            public int MaTrangThaiVanDap { get; set; }
            public string TenTrangThaiVanDap { get; set; }

            public int MaKieuLamBai { get; set; }
            public string TenKieuLamBai { get; set; }

            public bool ThiTrenWeb { get; set; }            
        }
        #endregion

        #region Hàm objFieldName
        /// <summary>
        /// Each getter returns its own property name as a literal, so renaming a property does not
        /// change the string it returns. MaNhanVien, HoTen and CapBacKyThuat come from the base
        /// class. NguoiChoPhep, ThoiDiemChoPhep, STTDonVi and STTPhongThi have no property of that
        /// name in objProperties. LanThi names a property declared on the base objProperties.
        /// </summary>
        public class objFieldName : KyThiCommon.objFieldName
        {
            public string MaDanhSachThi
            {
                get { return "MaDanhSachThi"; }
            }

            public string SoBaoDanh
            {
                get { return "SoBaoDanh"; }
            }

            public string DuocPhepThi
            {
                get { return "DuocPhepThi"; }
            }

            public string PhaiThiThucHanh
            {
                get { return "PhaiThiThucHanh"; }
            }

            public string PhaiThiVanDap
            {
                get { return "PhaiThiVanDap"; }
            }

            public string LanThi
            {
                get { return "LanThi"; }
            }

            public string NguoiChoPhep
            {
                get { return "NguoiChoPhep"; }
            }

            public string ThoiDiemChoPhep
            {
                get { return "ThoiDiemChoPhep"; }
            }

            public string MaTrangThaiThucHanh
            {
                get { return "MaTrangThaiThucHanh"; }
            }

            public string TenTrangThaiThucHanh
            {
                get { return "TenTrangThaiThucHanh"; }
            }

            public string MaTrangThaiVanDap
            {
                get { return "MaTrangThaiVanDap"; }
            }

            public string TenTrangThaiVanDap
            {
                get { return "TenTrangThaiVanDap"; }
            }

            public string MaKieuLamBai
            {
                get { return "MaKieuLamBai"; }
            }

            public string TenKieuLamBai
            {
                get { return "TenKieuLamBai"; }
            }

            public string ThiTrenWeb
            {
                get { return "ThiTrenWeb"; }
            }

            public string STTDonVi
            {
                get { return "STTDonVi"; }
            }

            public string STTPhongThi
            {
                get { return "STTPhongThi"; }
            }
        }
        #endregion
    }
}
