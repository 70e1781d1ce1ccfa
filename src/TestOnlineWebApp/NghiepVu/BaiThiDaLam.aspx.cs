/*
 * Shows the result of an exam sitting that has been completed. fuDataBindBaiThi asks
 * BUSBaiThiKetQua to fill grvKetQua and the oBT object for the sitting id held in
 * AppSession.MaDanhSachThi, then copies oBT's fields into labels. As each grid row binds, its
 * correct-answer and candidate-answer labels are compared to choose a right, wrong or no-answer
 * icon.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TestOnlineWebApp.NghiepVu
{
    public partial class BaiThiDaLam : System.Web.UI.Page
    {
        #region Khai báo
        NBUS.BUSCommon _BUSCommon = new NBUS.BUSCommon();
        NBUS.BUSBaiThiKetQua _BUSBaiThiKetQua = new NBUS.BUSBaiThiKetQua();
        /// <summary>
        /// oBT starts empty on each request and is read only after fuDataBindBaiThiKetQua has
        /// filled it.
        /// </summary>
        EVTAFEN.BaiThi.objProperties oBT = new EVTAFEN.BaiThi.objProperties();
        #endregion

        #region Hàm xử lý
        private void fuDataBindBaiThi()
        {
            try
            {
                _BUSBaiThiKetQua.fuDataBindBaiThiKetQua(EVTAFEN.AppSession.MaDanhSachThi, grvKetQua, oBT);
                lblTenKyThi.Text = oBT.TenKyThi;
                lblTenDonViQuanLy.Text = oBT.TenDonViQuanLy;
                lblHoTen.Text = oBT.HoTen;
                lblTenPhongThi.Text = oBT.TenPhongThi;
                lblChucDanh.Text = oBT.TenChucDanh;
                lblCapBacKyThuat.Text = oBT.CapBacKyThuat.ToString();
                lblTenKieuTinhDiem.Text = oBT.TenKieuTinhDiem;
                lblDiemTruMoiCau.Text = oBT.DiemTru.ToString();
                lblTenKieuLamBai.Text = oBT.TenKieuLamBai;
                lblMaDeThi.Text = oBT.MaDeThi;
                lblGioBatDau.Text = oBT.ThoiGianBatDau;
                lblGioKetThuc.Text = oBT.ThoiGianKetThuc;
                // The actual time is passed as seconds, while the set time is multiplied by 60 as
                // it is held in minutes: 45 becomes 2700 seconds before formatting.
                lblThoiGianThucTe.Text = _BUSCommon.fuSecondToString(oBT.ThoiGianLamBaiThucTe);                
                lblThoiGianQuyDinh.Text = _BUSCommon.fuSecondToString(oBT.ThoiGianLamBaiQuyDinh * 60);

                lblSoLuongCauHoi.Text = oBT.SoLuongCauHoi.ToString();
                lblSoTraLoiDung.Text = oBT.SoTraLoiDung.ToString();
                lblSoTraLoiSai.Text = oBT.SoTraLoiSai.ToString();
                lblSoKhongTraLoi.Text = oBT.SoKhongTraLoi.ToString();

                lblDiemTruViPham.Text = oBT.DiemTruViPham.ToString();
                lblDiemTruTraLoiSai.Text = oBT.DiemTruTraLoiSai.ToString();
                
                // Only the theory score and theory note are shown; the practical and oral fields
                // of oBT are not displayed on this page.
                lblDiemThi.Text = oBT.DiemLyThuyet.ToString();

                lblGhiChu.Text = oBT.GhiChuLyThuyet;
                
            }
            catch { throw; }
        }
        #endregion

        #region Page Event
        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is bound only on the first request; the postback from btnBack needs no
            // rebinding.
            if (!IsPostBack)
            {
                fuDataBindBaiThi();
            }
        }
        protected void grvKetQua_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Image imgResult = e.Row.Cells[1].FindControl("ImageKetQua") as Image;
                Label lblDapAnDung = (Label)e.Row.Cells[4].FindControl("lblGrvDapAnDung");
                string dapAnDung = "";
                // A missing label is treated as an empty answer, so a row without the candidate
                // label gets the no-answer icon.
                if (lblDapAnDung != null)
                {
                    dapAnDung = lblDapAnDung.Text;
                }                
                Label lblDapAnThiSinh = (Label)e.Row.Cells[5].FindControl("lblGrvDapAnThiSinh");
                string dapAnThiSinh = "";
                if (lblDapAnThiSinh != null)
                {
                    dapAnThiSinh = lblDapAnThiSinh.Text;
                }
                // An empty candidate answer always gives the no-answer icon; otherwise exact,
                // case-sensitive string equality decides, so "B" against "b" shows the wrong icon.
                if (dapAnThiSinh != "")
                {
                    if (dapAnThiSinh == dapAnDung)
                    {
                        imgResult.ImageUrl = "~/Images/iconTrue.png";
                    }
                    else
                    {
                        imgResult.ImageUrl = "~/Images/iconFalse.png";
                    }
                }
                else
                {
                    imgResult.ImageUrl = "~/Images/NoAnswer.bmp";                    
                }
            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiKyThiDaThamGia.aspx");
        }
        #endregion
    }
}
