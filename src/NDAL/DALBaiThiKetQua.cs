/*
 * Runs two stored procedures through a private clsDataAccess and returns their result sets as
 * DataSets. Each call opens and closes its own connection. If the connection cannot open, the call
 * returns an empty DataSet with no tables.
 */
using System;
using NDAL;
using System.Data;

namespace NDAL
{
    public class DALBaiThiKetQua
    {
        clsDataAccess _clsDataAccess = new clsDataAccess();

        /// <summary>
        /// Nam is passed as a string; a failed call throws.
        /// </summary>
        public DataSet dsKyThiDaHoanThanh(string MaDuThi, string Nam)
        {
            String strSQL = "prcPMTSWeb_KyThiDaHoanThanh";
            string[] strPara = { "@MaDuThi", "@Nam" };
            object[] objValues = { MaDuThi, Nam };
            return _clsDataAccess.GetDataSet(strSQL, strPara, objValues, CommandType.StoredProcedure);
        }
        public DataSet dsKetQuaThi(string MaDanhSachThi)
        {
            String strSQL = "prcPMTSWeb_LamBai_KetQua";
            string[] strPara = { "@MaDanhSachThi" };
            object[] objValues = { MaDanhSachThi };
            return _clsDataAccess.GetDataSet(strSQL, strPara, objValues, CommandType.StoredProcedure);
        }
    }
}
