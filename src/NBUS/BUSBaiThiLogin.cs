/*
 * Backs the test login screen. It fills the position and room drop-downs for a test, creates a
 * test record through DALBaiThiLog, and loads the taker's details. Column names come from
 * KyThiCommon.objFieldName, even where the values end up in a BaiThi.objProperties.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using NDAL;
using EVTAFEN;

namespace NBUS
{
    public class BUSBaiThiLogin
    {
        private DALBaiThiLog _DALBaiThiLogin = new DALBaiThiLog();        
        private BUSCommon _BUSCommon = new BUSCommon();
        private KyThiCommon.objProperties oKT = new KyThiCommon.objProperties();
        private KyThiCommon.objFieldName fn = new KyThiCommon.objFieldName();

        /// <summary>
        /// One DAL call yields both lists: table 0 fills ddlChucDanh and table 1 fills ddlPhongThi,
        /// each using its Ma column as the value and its Ten column as the text.
        /// </summary>
        public void fuDdlLoadChucDanhDuThi(DropDownList ddlChucDanh, DropDownList ddlPhongThi,String MaKyThi)
        {
            DataSet ds1 = _DALBaiThiLogin.dsChucDanhVaPhongThi(MaKyThi);
            _BUSCommon.fuDdlLoadData(ddlChucDanh, ds1.Tables[0], fn.MaChucDanh, fn.TenChucDanh);
            _BUSCommon.fuDdlLoadData(ddlPhongThi, ds1.Tables[1], fn.MaPhongThi, fn.TenPhongThi);            
        }

        public String fuTaoBaiThi(String MaKyThi, String MaPhongThi, String MaChucDanh, String MaNhanVien)
        {                    
            return _DALBaiThiLogin.fuDataExec_BaiThiLuuTru(MaKyThi, MaPhongThi, MaChucDanh, MaNhanVien);
        }
        public void fuDataBindThongTinDuThi(string MaDuThi, GridView grv, BaiThi.objProperties oBT)
        {
            // AppSession.MaNhanVien and oBT are set only when table 0 has a row; table 1 is bound
            // to the grid either way.
            DataSet ds1 = _DALBaiThiLogin.dsDangNhapThi(MaDuThi);
            DataTable dt1 = ds1.Tables[0];
            if (dt1.Rows.Count > 0)
            {
                DataRow row = dt1.Rows[0];
                AppSession.MaNhanVien = row[fn.MaNhanVien].ToString();
                oBT.HoTen = row[fn.HoTen].ToString();
                oBT.TenChucDanh = row[fn.TenChucDanh].ToString();
                oBT.CapBacKyThuat = Convert.ToInt16(row[fn.CapBacKyThuat]);
                oBT.TenDonVi = row[fn.TenDonVi].ToString();
            }
            _BUSCommon.fuGridViewLoad(grv, ds1.Tables[1]);
        }
    }
}
