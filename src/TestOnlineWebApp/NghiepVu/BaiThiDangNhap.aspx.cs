/*
 * Shows a signed-in candidate their exams and starts a test for one of them. On first load the
 * exam grid and personal labels are filled from the candidate code kept in session. Picking a grid
 * row copies that row's exam keys into session, fills the title and room lists, and swaps the
 * login panel for the start panel. The start button sends the chosen title and room to fuTaoBaiThi
 * and moves to the answering page only when it answers "OK"; on any other answer the page simply
 * stays as it is.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TestOnlineWebApp.NghiepVu
{
    public class BaiThiDangNhap : Page
    {
        protected UpdatePanel UpdatePanel1;
        protected UpdateProgress updProgress;
        protected HtmlGenericControl divDangNhap;
        protected Button btnKetThuc;
        protected Label LblHoTen;
        protected Label lblMaNhanVien;
        protected Label lblChucDanh;
        protected Label lblCapBac;
        protected Label lblDonVi;
        protected GridView grvDanhSachKyThi;
        protected HtmlGenericControl divLamBai;
        protected Label lblHoTenLamBai;
        protected DropDownList ddlChucDanhDuThi;
        protected DropDownList ddlPhongThi;
        protected Label lblTenLoaiKyThi;
        protected Label lblTenKyThi;
        protected Button btnLamBai;
        protected Button btnBack;

        private NBUS.BUSCommon _BUSCommon = new NBUS.BUSCommon();
        private NBUS.BUSBaiThiLogin _BUSBaiThiLogin = new NBUS.BUSBaiThiLogin();
        /// <summary>
        /// Page objects are created anew for each request, so whatever fuDataBindThongTinDuThi or a
        /// row command puts in oBT lasts only for that request; values needed later are kept in
        /// session or in the lists.
        /// </summary>
        private EVTAFEN.BaiThi.objProperties oBT = new EVTAFEN.BaiThi.objProperties();

        /// <summary>
        /// The labels are read from oBT after the business call, so that call is what fills oBT as
        /// well as binding the exam grid for the session's candidate code.
        /// </summary>
        private void fuDataBindThongTinDuThi()
        {
            _BUSBaiThiLogin.fuDataBindThongTinDuThi(EVTAFEN.AppSession.MaDuThi, grvDanhSachKyThi, oBT);
            LblHoTen.Text = oBT.HoTen;
            lblChucDanh.Text = oBT.TenChucDanh;
            lblCapBac.Text = oBT.CapBacKyThuat.ToString();
            lblDonVi.Text = oBT.TenDonVi.ToString();
            lblHoTenLamBai.Text = oBT.HoTen;
        }

        /// <summary>
        /// Selects the row's title and room in the lists, then only exam type code "000" leaves
        /// them editable. For any other type both lists are locked on the row's values, so the
        /// start button can only send those values.
        /// </summary>
        private void fuLockChucDanhPhongThi(string MaLoaiKyThi, string MaPhongThi, string MaChucDanh)
        {
            _BUSCommon.fuDdlSetIndexByValue(ddlChucDanhDuThi, MaChucDanh);
            _BUSCommon.fuDdlSetIndexByValue(ddlPhongThi, MaPhongThi);
            if (MaLoaiKyThi == "000")
            {
                ddlChucDanhDuThi.Enabled = true;
                ddlPhongThi.Enabled = true;
            }
            else
            {
                ddlChucDanhDuThi.Enabled = false;
                ddlPhongThi.Enabled = false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A fresh visit clears the submitted flag, so the answering page opened from here
                // shows the Submit button rather than the result button, and the time limit, so it
                // copies the chosen test's start time and limit again.
                EVTAFEN.AppSession.DaNopBai = false;
                EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh = 0;
                fuDataBindThongTinDuThi();
            }
        }

        /// <summary>
        /// The row's exam code is read before the command name is checked. fuDdlLoadChucDanhDuThi
        /// fills the lists for that exam before fuLockChucDanhPhongThi selects values in them,
        /// since a value can only be selected once the list holds it.
        /// </summary>
        protected void grvDanhSachKyThi_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView grid = sender as GridView;
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            string maKyThi = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvMaKyThi");
            if (e.CommandName == "cmdNameInfor")
            {
                lblTenKyThi.Text = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvTenKyThi");
                lblTenLoaiKyThi.Text = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvTenLoaiKyThi");
                _BUSBaiThiLogin.fuDdlLoadChucDanhDuThi(ddlChucDanhDuThi, ddlPhongThi, maKyThi);
                EVTAFEN.AppSession.MaKyThi = maKyThi;
                EVTAFEN.AppSession.MaDanhSachThi = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvMaDanhSachThi");
                oBT.MaLoaiKyThi = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvMaLoaiKyThi");
                oBT.MaPhongThi = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvMaPhongThi");
                oBT.MaChucDanh = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvMaChucDanh");
                string nhieuDapAnDung = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvNhieuDapAnDung");
                // Only the exact text "TRUE" turns on the several-correct-answers mode; "True" or
                // an empty label both count as false.
                if (nhieuDapAnDung == "TRUE")
                {
                    EVTAFEN.AppSession.NhieuDapAnDung = true;
                }
                else
                {
                    EVTAFEN.AppSession.NhieuDapAnDung = false;
                }
                fuLockChucDanhPhongThi(oBT.MaLoaiKyThi, oBT.MaPhongThi, oBT.MaChucDanh);
                divDangNhap.Visible = false;
                divLamBai.Visible = true;
            }
        }

        /// <summary>
        /// Returns to the exam list without clearing the session keys the row command set; picking
        /// another row overwrites them.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            divDangNhap.Visible = true;
            divLamBai.Visible = false;
        }

        /// <summary>
        /// The title and room come from the lists, while the exam and employee codes come from
        /// session, so a row must have been picked first in this session.
        /// </summary>
        protected void btnLamBai_Click(object sender, EventArgs e)
        {
            string maChucDanh = _BUSCommon.fuDdlGetValueByIndex(ddlChucDanhDuThi);
            string maPhongThi = _BUSCommon.fuDdlGetValueByIndex(ddlPhongThi);
            string ketQua = _BUSBaiThiLogin.fuTaoBaiThi(EVTAFEN.AppSession.MaKyThi, maPhongThi, maChucDanh, EVTAFEN.AppSession.MaNhanVien);
            if (ketQua == "OK")
            {
                Response.Redirect("~/NghiepVu/BaiThiLamBai.aspx");
            }
        }

        /// <summary>
        /// Leaves for the main menu without changing any session value.
        /// </summary>
        protected void btnKetThuc_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiMain.aspx");
        }
    }
}
