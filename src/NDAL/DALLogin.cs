/*
 * Runs the two login procedures with a login type, a user name and a password. fuLogin returns the
 * procedure's scalar as text, and fuCapDoNguoiDung converts its scalar to a number.
 */
using System;
using NDAL;
using System.Data;

namespace NDAL
{
    public class DALLogin
    {
        clsDataAccess _clsDataAccess = new clsDataAccess();

        public string fuLogin(int KieuDangNhap, string TenDangNhap, string MatKhau)
        {
            String strSQL = "prcPMTSWeb_DangNhap";
            string[] strPara = { "@KieuDangNhap", "@TenDangNhap", "@MatKhau" };
            object[] objValues = { KieuDangNhap, TenDangNhap, MatKhau };
            // If the connection cannot open, the scalar is null and ToString throws
            // NullReferenceException.
            return _clsDataAccess.GetScalar(strSQL, strPara, objValues, CommandType.StoredProcedure).ToString();
        }

        public int fuCapDoNguoiDung(string TenDangNhap, string MatKhau)
        {
            string strSQL = "prcPMTSWeb_CapDoNguoiDung";
            string[] sPara = { "@TenDangNhap", "@MatKhau" };
            object[] objValues = { TenDangNhap, MatKhau };
            // Convert.ToInt16 returns 0 for null. It throws FormatException on text that is not a
            // number, and OverflowException on values outside -32768 to 32767, before the result
            // widens to int.
            return Convert.ToInt16(_clsDataAccess.GetScalar(strSQL, sPara, objValues, CommandType.StoredProcedure));
        }
    }
}
