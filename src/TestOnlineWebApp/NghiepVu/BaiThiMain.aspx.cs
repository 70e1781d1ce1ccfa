/*
 * Main menu shown after login. The session login kind picks the first button set: kind 0 gets
 * take-test and view-results, kind 1 gets download and upload, and any other kind keeps the
 * markup's defaults. A user level looked up from the stored name and password then decides upload
 * and download visibility again. Each button only redirects to its page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TestOnlineWebApp.NghiepVu
{
    public class BaiThiMain : Page
    {
        protected UpdatePanel UpdatePanel1;
        protected Button btnLamBai;
        protected Button btnXemKetQua;
        protected Button btnUpload;
        protected Button btnDownload;
        protected Button btnKetThuc;
        protected Image imgMain;

        private NBUS.BUSLogin _BUSLogin = new NBUS.BUSLogin();

        /// <summary>
        /// Any kind other than 0 or 1, such as the -1 set by the login page, changes no button.
        /// </summary>
        private void fuShowButton(int KieuDangNhap)
        {
            if (KieuDangNhap == 0)
            {
                btnLamBai.Visible = true;
                btnXemKetQua.Visible = true;
                btnDownload.Visible = false;
                btnUpload.Visible = false;
            }
            else if (KieuDangNhap == 1)
            {
                btnLamBai.Visible = false;
                btnXemKetQua.Visible = false;
                btnDownload.Visible = true;
                btnUpload.Visible = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                fuShowButton(EVTAFEN.AppSession.KieuDangNhap);
                // This check runs after fuShowButton and overrides upload and download for every
                // login kind: level 0 shows both, a positive level only download, and a negative
                // level neither.
                int capDo = _BUSLogin.fuCapDoNguoiDung(EVTAFEN.AppSession.TenDangNhap, EVTAFEN.AppSession.MatKhau);
                if (capDo == 0)
                {
                    btnUpload.Visible = true;
                    btnDownload.Visible = true;
                }
                else if (capDo > 0)
                {
                    btnUpload.Visible = false;
                    btnDownload.Visible = true;
                }
                else
                {
                    btnUpload.Visible = false;
                    btnDownload.Visible = false;
                }
            }
        }

        protected void btnLamBai_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiDangNhap.aspx");
        }

        protected void btnXemKetQua_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiKyThiDaThamGia.aspx");
        }

        protected void btnKetThuc_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/ThiTrucTuyen.aspx");
        }

        protected void btnUpload_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/AppForUpload.aspx");
        }

        protected void btnDownload_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/AppForDownload.aspx");
        }
    }
}
