/*
 * Wraps the current request's session state as typed static properties, each reading and writing
 * one session key that has the same name as the property. Every getter first stores a default
 * under its key when the key is missing, so a read also writes to the session. Booleans default to
 * false, KieuDangNhap and idxCH to -1, SoLuongCauHoi and ThoiGianLamBaiQuyDinh to 0, strings to
 * empty, and ThoiGianBatDau to a fixed date-time text. All members use
 * HttpContext.Current.Session, so they only work during a request that has session state;
 * otherwise they throw NullReferenceException.
 */
using System.Web;
using System;
namespace EVTAFEN
{
    public static class AppSession
    {
        public static bool DaNopBai
        {
            get
            {
                // Setting the property to a value that Convert.ToBoolean cannot read, such as the
                // text "yes", makes every later read throw FormatException.
                if (HttpContext.Current.Session["DaNopBai"] == null) { HttpContext.Current.Session["DaNopBai"] = false; }
                return Convert.ToBoolean(HttpContext.Current.Session["DaNopBai"]);
            }
            set { HttpContext.Current.Session["DaNopBai"] = value; }
        }

        public static bool NhieuDapAnDung
        {
            get
            {
                if (HttpContext.Current.Session["NhieuDapAnDung"] == null) { HttpContext.Current.Session["NhieuDapAnDung"] = false; }
                return Convert.ToBoolean(HttpContext.Current.Session["NhieuDapAnDung"]);
            }
            set { HttpContext.Current.Session["NhieuDapAnDung"] = value; }
        }

        public static int KieuDangNhap
        {
            get
            {
                // Until a value is set, the property returns -1, which differs from any zero or
                // positive value stored later.
                if (HttpContext.Current.Session["KieuDangNhap"] == null) { HttpContext.Current.Session["KieuDangNhap"] = -1; }
                return Convert.ToInt32(HttpContext.Current.Session["KieuDangNhap"]);
            }
            set { HttpContext.Current.Session["KieuDangNhap"] = value; }
        }

        public static string TenDangNhap
        {
            get
            {
                // Setting the property to null clears the key, so the next read stores "" again
                // and returns it.
                if (HttpContext.Current.Session["TenDangNhap"] == null) { HttpContext.Current.Session["TenDangNhap"] = ""; }
                // ToString returns the stored object's text form, so a non-string value put in
                // through the session directly comes back as text.
                return HttpContext.Current.Session["TenDangNhap"].ToString();
            }
            set { HttpContext.Current.Session["TenDangNhap"] = value; }
        }
        
        public static string MatKhau
        {
            get
            {
                if (HttpContext.Current.Session["MatKhau"] == null) { HttpContext.Current.Session["MatKhau"] = ""; }
                return HttpContext.Current.Session["MatKhau"].ToString();
            }
            set { HttpContext.Current.Session["MatKhau"] = value; }
        }
        
        public static int SoLuongCauHoi
        {
            get
            {
                if (HttpContext.Current.Session["SoLuongCauHoi"] == null) { HttpContext.Current.Session["SoLuongCauHoi"] = 0; }
                return Convert.ToInt32(HttpContext.Current.Session["SoLuongCauHoi"]);
            }
            set { HttpContext.Current.Session["SoLuongCauHoi"] = value; }
        }
        public static int idxCH
        {
            get
            {
                // Like KieuDangNhap, idxCH reads -1 until it is set.
                if (HttpContext.Current.Session["idxCH"] == null) { HttpContext.Current.Session["idxCH"] = -1; }
                return Convert.ToInt32(HttpContext.Current.Session["idxCH"]);
            }
            set { HttpContext.Current.Session["idxCH"] = value; }
        }
        

        public static string MaNhanVien
        {
            get
            {
                if (HttpContext.Current.Session["MaNhanVien"] == null) { HttpContext.Current.Session["MaNhanVien"] = ""; }
                return HttpContext.Current.Session["MaNhanVien"].ToString();
            }
            set { HttpContext.Current.Session["MaNhanVien"] = value; }
        }

        public static string MaKyThi
        {
            get
            {
                if (HttpContext.Current.Session["MaKyThi"] == null) { HttpContext.Current.Session["MaKyThi"] = ""; }
                return HttpContext.Current.Session["MaKyThi"].ToString();
            }
            set { HttpContext.Current.Session["MaKyThi"] = value; }
        }
        public static string MaDuThi
        {
            get
            {
                if (HttpContext.Current.Session["MaDuThi"] == null) { HttpContext.Current.Session["MaDuThi"] = ""; }
                return HttpContext.Current.Session["MaDuThi"].ToString();
            }
            set { HttpContext.Current.Session["MaDuThi"] = value; }
        }
        public static string MaDanhSachThi
        {
            get
            {
                if (HttpContext.Current.Session["MaDanhSachThi"] == null) { HttpContext.Current.Session["MaDanhSachThi"] = ""; }
                return HttpContext.Current.Session["MaDanhSachThi"].ToString();
            }
            set { HttpContext.Current.Session["MaDanhSachThi"] = value; }
        }

        public static string ThoiGianBatDau
        {
            get
            {
                // The time is kept as text, not DateTime, so any parsing is done by callers and
                // depends on the culture they parse with.
                if (HttpContext.Current.Session["ThoiGianBatDau"] == null) { HttpContext.Current.Session["ThoiGianBatDau"] = "01/01/1900 00:00:00"; }
                return HttpContext.Current.Session["ThoiGianBatDau"].ToString();
            }
            set { HttpContext.Current.Session["ThoiGianBatDau"] = value; }
        }

        public static int ThoiGianLamBaiQuyDinh
        {
            get
            {
                if (HttpContext.Current.Session["ThoiGianLamBaiQuyDinh"] == null) { HttpContext.Current.Session["ThoiGianLamBaiQuyDinh"] = 0; }
                // Convert.ToInt32 also accepts numeric text stored under the key, and throws on
                // text that is not a number.
                return Convert.ToInt32(HttpContext.Current.Session["ThoiGianLamBaiQuyDinh"]);
            }
            set { HttpContext.Current.Session["ThoiGianLamBaiQuyDinh"] = value; }
        }

    }
}
