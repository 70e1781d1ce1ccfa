/*
 * Forwards login calls to DALLogin unchanged: fuLogin returns the DAL's string for a login type,
 * name and password, and fuCapDoNguoiDung returns its integer.
 */
using System;
using System.Web.UI.WebControls;

using EVTAFEN;
using NDAL;

namespace NBUS
{
    public class BUSLogin
    {
        private DALLogin _DALLogin = new DALLogin();

        public String fuLogin(int KieuDangNhap, String TenDangNhap, String MatKhau)
        {
            return _DALLogin.fuLogin(KieuDangNhap, TenDangNhap, MatKhau);
        }
        public int fuCapDoNguoiDung(String TenDangNhap, String MatKhau)
        {
            return _DALLogin.fuCapDoNguoiDung(TenDangNhap, MatKhau);
        }
    }
}
