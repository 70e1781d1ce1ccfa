/*
 * Lists downloadable applications in a grid and sends insert, update and delete through the single
 * DALDownload.fuDataUpdate call, choosing the action with actionFlag.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using NDAL;
using EVTAFEN;

namespace NBUS
{
    public class BUSDownload
    {
        private DALDownload _DALDownload = new DALDownload();
        private BUSCommon _BUSCommon = new BUSCommon();
        public void fuGrvDownload(GridView grv)
        {
            DataTable dt = _DALDownload.dtDanhSachUngDung();
            _BUSCommon.fuGridViewLoad(grv, dt);
        }
        public String fuDataInsert(int AppID, String DienGiai)
        {
            // Insert sends '-' as the file name and delete sends empty strings for both texts; the
            // DAL's string result is returned unchanged.
            return _DALDownload.fuDataUpdate(actionFlag.insert, AppID, "-", DienGiai);
        }
        public String fuDataUpdate(int AppID, String AppFileName, String DienGiai)
        {
            return _DALDownload.fuDataUpdate(actionFlag.update, AppID, AppFileName, DienGiai);
        }        
        public String fuDataDelete(int AppID)
        {
            return _DALDownload.fuDataUpdate(actionFlag.delete, AppID, "" , "");
        }
    }
}
