/*
 * Carries one exam sitting's question, answer, timing, count and score values (objProperties) and
 * a catalogue of fixed identifier strings (objFieldName), each extending its DanhSachThi
 * counterpart. BaiThiDaLam passes an objProperties instance to a business call that fills it, then
 * reads both these fields and inherited ones such as TenKyThi and HoTen from the same object.
 * Every objFieldName member is an instance getter returning a literal, so callers must create an
 * instance to read a name.
 */
using System.Data.SqlClient;

namespace EVTAFEN
{
    /// <summary>
    /// BaiThi holds no data itself; it only nests the two classes so they are reached as
    /// BaiThi.objProperties and BaiThi.objFieldName.
    /// </summary>
    public class BaiThi
    {
        public BaiThi() { }
        /// <summary>
        /// Fields not declared here, such as TenKyThi, HoTen, ThoiGianBatDau and DiemTru, come from
        /// DanhSachThi.objProperties, so one instance carries both the sitting list data and the
        /// per-exam data.
        /// </summary>
        public class objProperties : DanhSachThi.objProperties
        {
            public string MaDeThi { get; set; }
            public string MaCauHoi { get; set; }
            public string SoHieuCauHoi { get; set; }
            public int SoLuongDapAn { get; set; }
            public string NoiDungCauHoi { get; set; }
            public string CauHoiVaDapAn { get; set; }
            /// <summary>
            /// Raw image bytes; the property stays null until something assigns it.
            /// </summary>
            public byte[] HinhAnh { get; set; }
            public string DapAnThiSinh { get; set; }

            public bool CoHinhAnhCauHoi { get; set; }
            public bool CoHinhAnhDapAn { get; set; }

            /// <summary>
            /// ThoiDiem is kept as text, not as a date type, so any comparison or sorting on it is
            /// textual.
            /// </summary>
            public string ThoiDiem { get; set; }

            public int SoLuongCauHoi { get; set; }
            public int SoTraLoiDung { get; set; }
            public int SoTraLoiSai { get; set; }
            public int SoKhongTraLoi { get; set; }
            public int SoDaTraLoi { get; set; }

            /// <summary>
            /// Scores and deductions are decimal so fractional points keep exact values;
            /// BaiThiDaLam shows them with a plain ToString.
            /// </summary>
            public decimal DiemTruViPham { get; set; }
            public decimal DiemTruTraLoiSai { get; set; }
            public decimal DiemLyThuyet { get; set; }
            public decimal DiemThucHanh { get; set; }
            public decimal DiemVanDap { get; set; }
            /// <summary>
            /// DiemThiBinhQuan is a string while the other scores are decimal, so it holds already
            /// formatted text and must be parsed before any arithmetic.
            /// </summary>
            public string DiemThiBinhQuan { get; set; }

            public string GhiChuLyThuyet { get; set; }
            public string GhiChuThucHanh { get; set; }
            public string GhiChuVanDap { get; set; }
        }

        /// <summary>
        /// Each getter returns its own property name as text except colListChecked, so a rename
        /// here changes every lookup that reads the name through this class.
        /// </summary>
        public class objFieldName : DanhSachThi.objFieldName
        {
            /// <summary>
            /// The six Tb-prefixed members return names that differ from the column members below
            /// only by that prefix.
            /// </summary>
            public string TbKyThi_CauHoi { get { return "TbKyThi_CauHoi"; } }
            public string TbKyThi_DapAn { get { return "TbKyThi_DapAn"; } }
            public string TbKyThi_HinhAnh { get { return "TbKyThi_HinhAnh"; } }
            public string TbKyThi_KetQua { get { return "TbKyThi_KetQua"; } }
            public string TbKyThi_KetQuaTongHop { get { return "TbKyThi_KetQuaTongHop"; } }
            public string TbLoaiKyThi_TongHop { get { return "TbLoaiKyThi_TongHop"; } }

            public string MaDeThi { get { return "MaDeThi"; } }
            public string MaCauHoi { get { return "MaCauHoi"; } }
            public string SoHieuCauHoi { get { return "SoHieuCauHoi"; } }
            public string SoLuongDapAn { get { return "SoLuongDapAn"; } }
            public string NoiDungCauHoi { get { return "NoiDungCauHoi"; } }
            public string CauHoiVaDapAn { get { return "CauHoiVaDapAn"; } }
            public string HinhAnh { get { return "HinhAnh"; } }
            public string MaDapAn { get { return "MaDapAn"; } }
            public string DapAnDung { get { return "DapAnDung"; } }
            public string DapAnThiSinh { get { return "DapAnThiSinh"; } }
            public string PhuongAn { get { return "PhuongAn"; } }
            public string NoiDungDapAn { get { return "NoiDungDapAn"; } }
            public string ThoiDiem { get { return "ThoiDiem"; } }

            /// <summary>
            /// idxCH and idxDA are used as they stand; their strings match their names.
            /// </summary>
            public string STTCauHoi { get { return "STTCauHoi"; } }
            public string STTDapAn { get { return "STTDapAn"; } }
            public string idxCH { get { return "idxCH"; } }
            public string idxDA { get { return "idxDA"; } }

            public string IsLoaded { get { return "IsLoaded"; } }
            public string DiemThiBinhQuan { get { return "DiemThiBinhQuan"; } }
            public string CoHinhAnhCauHoi { get { return "CoHinhAnhCauHoi"; } }
            public string CoHinhAnhDapAn { get { return "CoHinhAnhDapAn"; } }
            public string colResult { get { return "colResult"; } }
            /// <summary>
            /// colListChecked returns "colListCheck", the only member whose string is not its own
            /// property name, so code matching on the text must use "colListCheck".
            /// </summary>
            public string colListChecked { get { return "colListCheck"; } }
            public string colHasImage { get { return "colHasImage"; } }

            public string ThoiGianBatDau { get { return "ThoiGianBatDau"; } }
            public string ThoiGianKetThuc { get { return "ThoiGianKetThuc"; } }
            public string ThoiGianLamBaiThucTe { get { return "ThoiGianLamBaiThucTe"; } }
            public string ThoiGianLamBaiQuyDinh { get { return "ThoiGianLamBaiQuyDinh"; } }
            /// <summary>
            /// Each TXT member pairs with the member above it of the same name without the suffix.
            /// </summary>
            public string ThoiGianLamBaiThucTeTXT { get { return "ThoiGianLamBaiThucTeTXT"; } }
            public string ThoiGianLamBaiQuyDinhTXT { get { return "ThoiGianLamBaiQuyDinhTXT"; } }

            public string SoLuongCauHoi { get { return "SoLuongCauHoi"; } }
            public string SoTraLoiDung { get { return "SoTraLoiDung"; } }
            public string SoTraLoiSai { get { return "SoTraLoiSai"; } }
            public string SoKhongTraLoi { get { return "SoKhongTraLoi"; } }
            public string SoDaTraLoi { get { return "SoDaTraLoi"; } }
            public string DaThi { get { return "DaThi"; } }

            public string DiemTruViPham { get { return "DiemTruViPham"; } }
            public string DiemLyThuyet { get { return "DiemLyThuyet"; } }
            public string DiemThucHanh { get { return "DiemThucHanh"; } }
            public string DiemVanDap { get { return "DiemVanDap"; } }

            public string GhiChuLyThuyet { get { return "GhiChuLyThuyet"; } }
            public string GhiChuThucHanh { get { return "GhiChuThucHanh"; } }
            public string GhiChuVanDap { get { return "GhiChuVanDap"; } }
        }
    }
}
