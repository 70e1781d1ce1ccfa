/*
 * Holds one user record as seven get/set properties, each backed by a private field with no
 * checks. Until they are set, the strings are null, MaCapDo is 0 and DaKhoa is false.
 */
namespace EVTAFEN
{
    public class NguoiDung
    {
        private string _MaNguoiDung;
        private string _TenNguoiDung;
        private string _TenDangNhap;
        private string _MatKhau;
        private int _MaCapDo;
        private string _TenCapDo;
        private bool _DaKhoa;

        public string MaNguoiDung { get { return _MaNguoiDung; } set { _MaNguoiDung = value; } }
        public string TenNguoiDung { get { return _TenNguoiDung; } set { _TenNguoiDung = value; } }
        public string TenDangNhap { get { return _TenDangNhap; } set { _TenDangNhap = value; } }
        /// <summary>
        /// MatKhau is stored and returned exactly as it is assigned.
        /// </summary>
        public string MatKhau { get { return _MatKhau; } set { _MatKhau = value; } }
        public int MaCapDo { get { return _MaCapDo; } set { _MaCapDo = value; } }
        public string TenCapDo { get { return _TenCapDo; } set { _TenCapDo = value; } }
        public bool DaKhoa { get { return _DaKhoa; } set { _DaKhoa = value; } }
    }
}
