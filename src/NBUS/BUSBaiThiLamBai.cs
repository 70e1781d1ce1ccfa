/*
 * Drives the answering screen of a test. It loads the taker's header data, a page of questions
 * coloured by whether each has an answer, and one question's text with its answer options and
 * images. Answer and submit calls pass straight through to DALBaiThiLamBai. Header data goes into
 * the caller's BaiThi.objProperties, while the question count is stored on AppSession.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Drawing;

using EVTAFEN;
using NDAL;

namespace NBUS
{
    public class BUSBaiThiLamBai
    {
        private DALBaiThiLamBai _DALBaiThiLamBai = new DALBaiThiLamBai();
        private BUSCommon _BUSCommon = new BUSCommon();
        private BaiThi.objFieldName fn = new BaiThi.objFieldName();
        private BaiThi.objProperties oBT = new BaiThi.objProperties();
        
        /// <summary>
        /// Table 0 is optional, but table 1 must have at least one row. Its first row supplies the
        /// question count and the answered count, and an empty table 1 throws.
        /// </summary>
        public void fuDataBindThongTinBaiThi(string MaDanhSachThi, BaiThi.objProperties oBT)
        {
            DataSet ds1 = _DALBaiThiLamBai.dsThongTinBaiThi(MaDanhSachThi);
            
            if (ds1.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds1.Tables[0].Rows[0];
                oBT.HoTen = row[fn.HoTen].ToString();
                oBT.TenDonViQuanLy = row[fn.TenDonViQuanLy].ToString();
                oBT.TenKyThi = row[fn.TenKyThi].ToString();
                oBT.TenPhongThi = row[fn.TenPhongThi].ToString();
                oBT.TenChucDanh = row[fn.TenChucDanh].ToString();
                oBT.ThoiGianBatDau = row[fn.ThoiGianBatDau].ToString();
                oBT.ThoiGianLamBaiQuyDinh = Convert.ToInt32(row[fn.ThoiGianLamBaiQuyDinh]);
            }            
            AppSession.SoLuongCauHoi = Convert.ToInt32(ds1.Tables[1].Rows[0][fn.SoLuongCauHoi]);
            //So da tra loi
            oBT.SoDaTraLoi = Convert.ToInt32(ds1.Tables[1].Rows[0][fn.SoDaTraLoi]);           
        }

        /// <summary>
        /// Load thong tin Cau Hoi
        /// </summary>
        /// <param name="grv"></param>
        /// <param name="MaDanhSachThi"></param>
        /// <param name="currPage"></param>
        public void fuGrvLoadCauHoi(GridView grv , String MaDanhSachThi, int currPage)
        {
            // currPage goes to the DAL unchanged together with a fixed 3; no paging is done here.
            DataTable dt1 = _DALBaiThiLamBai.dtLamBaiCauHoi(MaDanhSachThi, currPage, 3);
            _BUSCommon.fuGridViewLoad(grv, dt1);
            //#Mau sac chua lam
            if (grv.Rows.Count > 0)
            {
                for (int i = 0; i < grv.Rows.Count; ++i)
                {
                    // Each row template must hold a Label with ID lblGrvDapAnThiSinh, or
                    // FindControl returns null and this line throws. Empty label text turns the
                    // row red, and any other text turns it blue.
                    String sDTL = ((Label)grv.Rows[i].FindControl("lblGrvDapAnThiSinh")).Text;
                    if (sDTL == "")
                    {
                        grv.Rows[i].ForeColor = Color.Red;
                    }
                    else
                    {
                        grv.Rows[i].ForeColor = Color.Blue;
                    }
                }
            }
        }
        public void fuGrvLoadDapAn(GridView grv, Label lblCauHoi, String MaDanhSachThi, String MaCauHoi)
        {
            DataSet ds1 = _DALBaiThiLamBai.dsLamBaiDapAn(MaDanhSachThi, MaCauHoi);
            // Cleared first so that, when table 0 has no row, the previous question's text does
            // not stay on screen.
            lblCauHoi.Text = "";
            if (ds1.Tables[0].Rows.Count > 0)
            {
                lblCauHoi.Text = ds1.Tables[0].Rows[0][fn.NoiDungCauHoi].ToString();
            }
            _BUSCommon.fuGridViewLoad(grv, ds1.Tables[1]);
        }
        public void fuDataLoadHinhAnh(DataList dtl, String MaDanhSachThi, String MaCauHoi)
        {
            DataTable dt = _DALBaiThiLamBai.dtLamBaiHinhAnh(MaDanhSachThi,MaCauHoi);
            dtl.DataSource = dt;
            dtl.DataBind();            
        }
        /// <summary>
        /// Both update methods pass their arguments to DALBaiThiLamBai unchanged and return its
        /// result as it is, with no checks here.
        /// </summary>
        public int fuDataUpdateTraLoi(String MaDanhSachThi, bool NhieuDapAnDung, String MaCauHoi, String MaDapAn)
        {
            return _DALBaiThiLamBai.fuDataUpdateTraLoi(MaDanhSachThi, NhieuDapAnDung, MaCauHoi, MaDapAn);            
        }
        public String fuDataUpdateNopBai(String MaDanhSachThi, String ThoiGianKetThuc, int MaKieuNopBai)
        {
            return _DALBaiThiLamBai.fuDataUpdateNopBai(MaDanhSachThi, ThoiGianKetThuc, MaKieuNopBai);            
        }        
    }
}
