/*
 * Runs three stored procedures keyed by candidate or exam codes. Two are lookups that return their
 * result sets as DataSets. The third runs an action and returns the procedure's scalar as text,
 * which is the exception message if the command fails.
 */
using System;
using NDAL;
using System.Data;

namespace NDAL
{
    public class DALBaiThiLog
    {
        clsDataAccess _clsDataAccess = new clsDataAccess();
        /// <summary>
        /// These two lookups return an empty DataSet when the server cannot be reached, so check
        /// the table count before reading Tables[0]; a failed call throws.
        /// </summary>
        public DataSet dsDangNhapThi(string MaDuThi)
        {
            String strSQL = "prcPMTSWeb_KyThiDangNhap";
            string[] strPara = { "@MaDuThi" };
            object[] objValues = { MaDuThi };
            return _clsDataAccess.GetDataSet(strSQL, strPara, objValues, CommandType.StoredProcedure);
        }

        public DataSet dsChucDanhVaPhongThi(string MaKyThi)
        {
            String strSQL = "prcPMTSWeb_ChucDanhVaPhongThi";
            string[] strPara = { "@MaKyThi" };
            object[] objValues = { MaKyThi };
            return _clsDataAccess.GetDataSet(strSQL, strPara, objValues, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Four codes are passed in, and the procedure's first column of the first row comes back
        /// as text.
        /// </summary>
        public String fuDataExec_BaiThiLuuTru(string MaKyThi, string MaPhongThi, string MaChucDanh, string MaNhanVien)
        {
            String strSQL = "prcExec_KyThi_BaiThiLuuTru";
            string[] strPara = { "@MaKyThi", "@MaPhongThi", "@MaChucDanh", "@MaNhanVien" };
            object[] objValues = { MaKyThi, MaPhongThi, MaChucDanh, MaNhanVien };
            // A null scalar, which happens when the connection does not open or no row is
            // returned, makes ToString throw NullReferenceException. A DBNull cell gives "".
            return _clsDataAccess.GetScalar(strSQL, strPara, objValues, CommandType.StoredProcedure).ToString();
        }
    }
}
