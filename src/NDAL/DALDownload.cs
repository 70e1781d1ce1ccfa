/*
 * Reads the download list with inline SQL text and changes it through one stored procedure, whose
 * operation is chosen by the flag string. The result of the change comes back as text.
 */
using System;
using NDAL;
using System.Data;
using System.Data.SqlClient;

namespace NDAL
{
    public class DALDownload
    {
        clsDataAccess _clsDataAccess = new clsDataAccess();
        public DataTable dtDanhSachUngDung()
        {
            String strSQL = "SELECT AppID, AppFileName, DienGiai FROM TbHeThong_AppDownLoad";
            // The query has no parameters, so it uses the two-argument GetDataTable with
            // CommandType.Text.
            return _clsDataAccess.GetDataTable(strSQL, CommandType.Text);
        }

        public string fuDataUpdate(string flag, int AppID, string AppFileName, string DienGiai)
        {
            String strSQL = "prcPMTSWeb_AppUpdate";
            string[] strPara = { "@flag", "@AppID", "@AppFileName", "@DienGiai" };
            object[] objValues = { flag, AppID, AppFileName, DienGiai };
            // The returned text is the procedure's scalar, or the exception message if the command
            // fails.
            return _clsDataAccess.GetScalar(strSQL, strPara, objValues, CommandType.StoredProcedure).ToString();
        }

    }
}
