/*
 * Lists the exams a candidate has taken in one year and opens the result of a chosen one. The year
 * box starts at the current year, and the two step buttons move it by one within 2020 to 2100 and
 * reload the grid each time. Choosing a row stores its test-list code in session for the result
 * page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TestOnlineWebApp.NghiepVu
{
    public class BaiThiKyThiDaThamGia : Page
    {
        protected UpdatePanel UpdatePanel1;
        protected Button btnBack;
        protected TextBox txbNam;
        protected Button btnNamGiam;
        protected Button btnNamTang;
        protected Label lblHoTen;
        protected GridView grvDanhSachKyThi;

        private NBUS.BUSBaiThiKetQua _BUSBaiThiKetQua = new NBUS.BUSBaiThiKetQua();
        private NBUS.BUSCommon _BUSCommon = new NBUS.BUSCommon();

        /// <summary>
        /// The grid and the candidate name label are both filled by one business call for the
        /// session's candidate code.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string nam = DateTime.Now.Year.ToString();
                txbNam.Text = nam;
                _BUSBaiThiKetQua.fuGrvLoadKyThiDaThamGia(grvDanhSachKyThi, lblHoTen, EVTAFEN.AppSession.MaDuThi, nam);
            }
        }

        protected void btnNamGiam_Click(object sender, EventArgs e)
        {
            // A year box that is not a whole number counts as the current year. Stepping down
            // stops at 2020, so pressing again at 2020 reloads the same year.
            int nam;
            if (!int.TryParse(txbNam.Text, out nam))
            {
                nam = DateTime.Now.Year;
            }
            nam--;
            if (nam < 2020)
            {
                nam = 2020;
            }
            txbNam.Text = nam.ToString();
            _BUSBaiThiKetQua.fuGrvLoadKyThiDaThamGia(grvDanhSachKyThi, lblHoTen, EVTAFEN.AppSession.MaDuThi, txbNam.Text);
        }

        /// <summary>
        /// Mirrors the step-down handler: text that is not a number counts as the current year, and
        /// stepping up stops at 2100, so pressing again at 2100 reloads the same year.
        /// </summary>
        protected void btnNamTang_Click(object sender, EventArgs e)
        {
            int nam;
            if (!int.TryParse(txbNam.Text, out nam))
            {
                nam = DateTime.Now.Year;
            }
            nam++;
            if (nam > 2100)
            {
                nam = 2100;
            }
            txbNam.Text = nam.ToString();
            _BUSBaiThiKetQua.fuGrvLoadKyThiDaThamGia(grvDanhSachKyThi, lblHoTen, EVTAFEN.AppSession.MaDuThi, txbNam.Text);
        }

        /// <summary>
        /// The stored MaDanhSachThi is the key the result page reads to show that test.
        /// </summary>
        protected void grvDanhSachKyThi_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView grid = sender as GridView;
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            if (e.CommandName == "cmdNameInfor")
            {
                EVTAFEN.AppSession.MaDanhSachThi = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvMaDanhSachThi");
                Response.Redirect("~/NghiepVu/BaiThiDaLam.aspx");
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiMain.aspx");
        }
    }
}
