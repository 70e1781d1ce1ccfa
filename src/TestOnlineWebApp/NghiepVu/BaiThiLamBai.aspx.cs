/*
 * Runs one test attempt: the question list, the answer panel, the countdown and submission. On
 * first load, unless the test is already submitted, it binds the test details, loads page 1 of the
 * questions and pager, fixes the start time and limit in session, and starts the timer. Opening a
 * question stores its row index in session as idxCH; every later save, image load and colour
 * change uses that index on the current grid page. Answers are saved when going back to the list
 * and before submitting, and submission happens either by button or when the timer finds the time
 * used up.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TestOnlineWebApp.NghiepVu
{
    public class BaiThiLamBai : Page
    {
        protected System.Web.UI.Timer TimerMain;
        protected UpdatePanel UpdatePanel1;
        protected Label lblThoiGianConLai;
        protected Button btnKetQua;
        protected Button btnNopBai;
        protected UpdateProgress updProgress;
        protected HtmlGenericControl divCauHoi;
        protected GridView grvCauHoi;
        protected Repeater rptPager;
        protected HtmlGenericControl divTraLoi;
        protected Label lblSoHieuCauHoi;
        protected Label lblNoiDungCauHoi;
        protected GridView grvTraLoi;
        protected Button btnHinhAnhOpen;
        protected Button btnHinhAnhClose;
        protected Button btnHienThiCauHoi;
        protected HtmlGenericControl divNhieuDapAnDung;
        protected HtmlGenericControl divHinhAnh;
        protected DataList DataListHinhAnh;
        protected HtmlGenericControl divThongTin;
        protected Label lblTongSoCauHoi;
        protected Label lblThoiGianBatDau;
        protected Label lblHoTen;
        protected Label lblDaTraLoi;
        protected Label lblThoiGianKetThuc;
        protected Label lblPhongThi;
        protected Label lblChuaTraLoi;
        protected Label lblThoiGianLamBaiQuyDinh;
        protected Label lblChucDanh;
        protected Label lblTenKyThi;
        protected Label lblTenDonViQuanLy;

        private NBUS.BUSCommon _BUSCommon = new NBUS.BUSCommon();
        private NBUS.BUSBaiThiLamBai _BUSBaiThiLamBai = new NBUS.BUSBaiThiLamBai();
        /// <summary>
        /// Filled by fuDataBindBaiThi on the first load only; postbacks read start time and limit
        /// from session instead.
        /// </summary>
        private EVTAFEN.BaiThi.objProperties oBT = new EVTAFEN.BaiThi.objProperties();

        /// <summary>
        /// The unanswered count is the session's question total minus oBT.SoDaTraLoi; for example
        /// 40 questions with 12 answered shows 28.
        /// </summary>
        private void fuDataBindBaiThi()
        {
            _BUSBaiThiLamBai.fuDataBindThongTinBaiThi(EVTAFEN.AppSession.MaDanhSachThi, oBT);
            lblTongSoCauHoi.Text = EVTAFEN.AppSession.SoLuongCauHoi.ToString();
            lblDaTraLoi.Text = oBT.SoDaTraLoi.ToString();
            lblChuaTraLoi.Text = (EVTAFEN.AppSession.SoLuongCauHoi - oBT.SoDaTraLoi).ToString();
            lblTenKyThi.Text = oBT.TenKyThi;
            lblTenDonViQuanLy.Text = oBT.TenDonViQuanLy;
            lblHoTen.Text = "Họ tên: " + oBT.HoTen;
            lblPhongThi.Text = "Phòng thi: " + oBT.TenPhongThi;
            lblChucDanh.Text = "Chức danh: " + oBT.TenChucDanh;
        }

        /// <summary>
        /// Collects the ticked options of the open question and saves them. Option labels are
        /// joined with ";" for display and answer codes with "|" for storage, and the trailing
        /// separator is cut off: ticking rows A and C gives "A;C" and two codes joined by one "|".
        /// An empty answer panel makes this do nothing, which is why changing page clears it.
        /// </summary>
        private void fuTraLoi()
        {
            if (grvTraLoi.Rows.Count > 0)
            {
                int soDong = grvTraLoi.Rows.Count;
                string phuongAn = "";
                string maDapAn = "";
                for (int idx = 0; idx < soDong; idx++)
                {
                    CheckBox chk = (CheckBox)grvTraLoi.Rows[idx].FindControl("chkGrvDapAnThiSinh");
                    if (chk.Checked)
                    {
                        string tenPhuongAn = _BUSCommon.fuGetGridViewRowItemLabel(idx, grvTraLoi, "lblGrvPhuongAn");
                        phuongAn = phuongAn + tenPhuongAn + ";";
                        string ma = _BUSCommon.fuGetGridViewRowItemLabel(idx, grvTraLoi, "lblGrvMaDapAn");
                        maDapAn = maDapAn + ma + "|";
                    }
                }
                if (phuongAn.Length > 0)
                {
                    phuongAn = phuongAn.Substring(0, phuongAn.Length - 1);
                }
                if (maDapAn.Length > 0)
                {
                    maDapAn = maDapAn.Substring(0, maDapAn.Length - 1);
                }
                ((Label)grvCauHoi.Rows[EVTAFEN.AppSession.idxCH].FindControl("lblGrvDapAnThiSinh")).Text = phuongAn;
                // A question left with no ticked option is shown red in the list, an answered one
                // blue.
                if (phuongAn == "")
                {
                    grvCauHoi.Rows[EVTAFEN.AppSession.idxCH].ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    grvCauHoi.Rows[EVTAFEN.AppSession.idxCH].ForeColor = System.Drawing.Color.Blue;
                }
                // The save call returns the count of answered questions, which replaces both
                // counters so they follow the stored state rather than the grid.
                string maCauHoi = _BUSCommon.fuGetGridViewRowItemLabel(EVTAFEN.AppSession.idxCH, grvCauHoi, "lblGrvMaCauHoi");
                int soDaTraLoi = _BUSBaiThiLamBai.fuDataUpdateTraLoi(EVTAFEN.AppSession.MaDanhSachThi, EVTAFEN.AppSession.NhieuDapAnDung, maCauHoi, maDapAn);
                lblDaTraLoi.Text = soDaTraLoi.ToString();
                lblChuaTraLoi.Text = (EVTAFEN.AppSession.SoLuongCauHoi - soDaTraLoi).ToString();
            }
        }

        /// <summary>
        /// Saves the open question first, then records the submit time as dd/MM/yyyy HH:mm:ss with
        /// the given kind (0 from the button, 1 from the timer). DaNopBai is set before the result
        /// is checked, so even a failed submit makes a reload of this page show the result button
        /// instead of Submit.
        /// </summary>
        private void fuNopBai(int MaKieuNopBai)
        {
            fuTraLoi();
            string thoiGianNop = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            string ketQua = _BUSBaiThiLamBai.fuDataUpdateNopBai(EVTAFEN.AppSession.MaDanhSachThi, thoiGianNop, MaKieuNopBai);
            EVTAFEN.AppSession.DaNopBai = true;
            if (ketQua == "OK")
            {
                Response.Redirect("~/NghiepVu/BaiThiDaLam.aspx");
            }
            else
            {
                Response.Redirect("~/NghiepVu/ErrorPage.aspx");
            }
        }

        /// <summary>
        /// Only an unsubmitted test with a non-empty test-list code is loaded and timed; otherwise
        /// just the button and multi-answer panel visibility is set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                btnKetQua.Visible = EVTAFEN.AppSession.DaNopBai;
                btnNopBai.Visible = !EVTAFEN.AppSession.DaNopBai;
                divNhieuDapAnDung.Visible = EVTAFEN.AppSession.NhieuDapAnDung;
                if (!EVTAFEN.AppSession.DaNopBai)
                {
                    if (EVTAFEN.AppSession.MaDanhSachThi != "")
                    {
                        btnNopBai.Attributes["onclick"] = "if(!confirm('Bạn đã kiểm tra và chắc chắn muốn nộp bài?')){ return false; };";
                        fuDataBindBaiThi();
                        _BUSBaiThiLamBai.fuGrvLoadCauHoi(grvCauHoi, EVTAFEN.AppSession.MaDanhSachThi, 1);
                        _BUSCommon.fuPopulatePager(rptPager, EVTAFEN.AppSession.SoLuongCauHoi, 1, 3);
                        // A limit of 0 means the start time and limit have not been copied for
                        // this attempt yet, so reloading the page keeps the first start time and
                        // the countdown does not restart.
                        if (EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh == 0)
                        {
                            EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh = oBT.ThoiGianLamBaiQuyDinh;
                            EVTAFEN.AppSession.ThoiGianBatDau = oBT.ThoiGianBatDau;
                        }
                        lblThoiGianBatDau.Text = EVTAFEN.AppSession.ThoiGianBatDau;
                        // The end time is the start time plus the limit in minutes: a start of
                        // 08:00:00 with a limit of 45 shows 08:45:00.
                        DateTime thoiGianKetThuc = _BUSCommon.fuStringToDateTime(EVTAFEN.AppSession.ThoiGianBatDau);
                        thoiGianKetThuc = thoiGianKetThuc.AddMinutes(EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh);
                        lblThoiGianKetThuc.Text = thoiGianKetThuc.ToString("dd/MM/yyyy HH:mm:ss");
                        lblThoiGianLamBaiQuyDinh.Text = EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh.ToString() + ":00";
                        DateTime thoiGianBatDau = _BUSCommon.fuStringToDateTime(EVTAFEN.AppSession.ThoiGianBatDau);
                        // Remaining minutes are the limit minus the elapsed value divided by 60
                        // with integer division. If fuDateTimeSubtract gives 1559, then 1559 / 60
                        // = 25 and a 60-minute limit shows 35:00; values below 10 get a leading
                        // zero, so 7 shows 07:00.
                        int soGiayDaLam = _BUSCommon.fuDateTimeSubtract(thoiGianBatDau, DateTime.Now);
                        int soPhutConLai = EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh - soGiayDaLam / 60;
                        lblThoiGianConLai.Text = ("Thời gian còn lại (phút): " + soPhutConLai.ToString() + ":00").ToUpper();
                        if (soPhutConLai < 10)
                        {
                            lblThoiGianConLai.Text = ("Thời gian còn lại (phút): 0" + soPhutConLai.ToString() + ":00").ToUpper();
                        }
                        TimerMain.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The clicked link's CommandArgument is the page number, used both to redraw the pager and
        /// to load that page of questions.
        /// </summary>
        protected void rptPager_PageChanged(object sender, EventArgs e)
        {
            int pageIndex = int.Parse((sender as LinkButton).CommandArgument);
            _BUSCommon.fuPopulatePager(rptPager, EVTAFEN.AppSession.SoLuongCauHoi, pageIndex, 3);
            _BUSBaiThiLamBai.fuGrvLoadCauHoi(grvCauHoi, EVTAFEN.AppSession.MaDanhSachThi, pageIndex);
            divTraLoi.Visible = false;
            // The options of the question last opened (already saved) are cleared, so Submit does
            // not store them on the row at idxCH of the new page.
            grvTraLoi.DataSource = null;
            grvTraLoi.DataBind();
        }

        /// <summary>
        /// idxCH is stored before the command name is checked, so any row command moves the index
        /// that the save and image handlers use.
        /// </summary>
        protected void grvCauHoi_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView grid = sender as GridView;
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            EVTAFEN.AppSession.idxCH = rowIndex;
            if (e.CommandName == "cmdNameInfor")
            {
                divTraLoi.Visible = true;
                string maCauHoi = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvMaCauHoi");
                lblSoHieuCauHoi.Text = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvSoHieuCauHoi");
                _BUSBaiThiLamBai.fuGrvLoadDapAn(grvTraLoi, lblNoiDungCauHoi, EVTAFEN.AppSession.MaDanhSachThi, maCauHoi);
                string coHinhAnhCauHoi = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvCoHinhAnhCauHoi");
                string coHinhAnhDapAn = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, grid, "lblGrvCoHinhAnhDapAn");
                divHinhAnh.Visible = false;
                // The image button is offered when either flag reads "TRUE" in any letter case;
                // the image panel itself always starts hidden for a newly opened question.
                if (coHinhAnhCauHoi.ToUpper() == "TRUE" || coHinhAnhDapAn.ToUpper() == "TRUE")
                {
                    btnHinhAnhClose.Visible = false;
                    btnHinhAnhOpen.Visible = true;
                }
                else
                {
                    btnHinhAnhClose.Visible = false;
                    btnHinhAnhOpen.Visible = false;
                }
                divCauHoi.Visible = false;
                divTraLoi.Visible = true;
                divThongTin.Visible = false;
            }
        }

        /// <summary>
        /// In single-answer mode ticking a box clears every other box, and unticking one clears
        /// all; with boxes A, B, C and B ticked, ticking C leaves only C. In several-answer mode
        /// the boxes are left as the user set them.
        /// </summary>
        protected void chkGrvDapAnThiSinh_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSender = (CheckBox)sender;
            GridViewRow row = (GridViewRow)chkSender.NamingContainer;
            int rowIndex = row.RowIndex;
            if (!EVTAFEN.AppSession.NhieuDapAnDung)
            {
                for (int idx = 0; idx < grvTraLoi.Rows.Count; idx++)
                {
                    CheckBox chk = (CheckBox)grvTraLoi.Rows[idx].FindControl("chkGrvDapAnThiSinh");
                    if (chkSender.Checked)
                    {
                        if (idx != rowIndex)
                        {
                            chk.Checked = false;
                        }
                    }
                    else
                    {
                        chk.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Kind 0 marks a submission made with the button.
        /// </summary>
        protected void btnNopBai_Click(object sender, EventArgs e)
        {
            fuNopBai(0);
        }

        /// <summary>
        /// Loads the images of the question at idxCH in the current grid page, then swaps the open
        /// button for the close button.
        /// </summary>
        protected void btnHinhAnhOpen_Click(object sender, EventArgs e)
        {
            string maCauHoi = _BUSCommon.fuGetGridViewRowItemLabel(EVTAFEN.AppSession.idxCH, grvCauHoi, "lblGrvMaCauHoi");
            _BUSBaiThiLamBai.fuDataLoadHinhAnh(DataListHinhAnh, EVTAFEN.AppSession.MaDanhSachThi, maCauHoi);
            divHinhAnh.Visible = true;
            btnHinhAnhClose.Visible = true;
            btnHinhAnhOpen.Visible = false;
        }

        /// <summary>
        /// Hides the images and sets the open button by the same flag rule as opening a question.
        /// </summary>
        protected void btnHinhAnhClose_Click(object sender, EventArgs e)
        {
            string coHinhAnhCauHoi = _BUSCommon.fuGetGridViewRowItemLabel(EVTAFEN.AppSession.idxCH, grvCauHoi, "lblGrvCoHinhAnhCauHoi");
            string coHinhAnhDapAn = _BUSCommon.fuGetGridViewRowItemLabel(EVTAFEN.AppSession.idxCH, grvCauHoi, "lblGrvCoHinhAnhDapAn");
            divHinhAnh.Visible = false;
            if (coHinhAnhCauHoi.ToUpper() == "TRUE" || coHinhAnhDapAn.ToUpper() == "TRUE")
            {
                btnHinhAnhClose.Visible = false;
                btnHinhAnhOpen.Visible = true;
            }
            else
            {
                btnHinhAnhClose.Visible = false;
                btnHinhAnhOpen.Visible = false;
            }
        }

        /// <summary>
        /// Recomputes the remaining minutes from the session start time on each tick, so the
        /// display follows the clock rather than counting ticks. Once the value drops below 0 the
        /// test is submitted with kind 1.
        /// </summary>
        protected void TimerMain_Tick(object sender, EventArgs e)
        {
            DateTime thoiGianBatDau = _BUSCommon.fuStringToDateTime(EVTAFEN.AppSession.ThoiGianBatDau);
            int soGiayDaLam = _BUSCommon.fuDateTimeSubtract(thoiGianBatDau, DateTime.Now);
            int soPhutConLai = EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh - soGiayDaLam / 60;
            lblThoiGianConLai.Text = ("Thời gian còn lại (phút): " + soPhutConLai.ToString() + ":00").ToUpper();
            if (soPhutConLai < 10)
            {
                lblThoiGianConLai.Text = ("Thời gian còn lại (phút): 0" + soPhutConLai.ToString() + ":00").ToUpper();
            }
            if (soPhutConLai < 0)
            {
                fuNopBai(1);
                TimerMain.Enabled = false;
            }
        }

        protected void btnKetQua_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiDaLam.aspx");
        }

        /// <summary>
        /// Saves the open question's ticks before showing the list again, so leaving the answer
        /// panel this way keeps the answer.
        /// </summary>
        protected void btnHienThiCauHoi_Click(object sender, EventArgs e)
        {
            fuTraLoi();
            divCauHoi.Visible = true;
            divTraLoi.Visible = false;
            divThongTin.Visible = true;
        }
    }
}
