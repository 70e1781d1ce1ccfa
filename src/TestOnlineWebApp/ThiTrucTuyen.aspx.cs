/*
 * Login page for both candidates and managers. The first visit hides the login form and resets
 * every session value the other pages read. Each kind button shows the form with its own labels
 * and sets the session login kind, which fuCheckAccount passes to fuLogin. A successful login
 * stores the name and password, also keeps a candidate's password as the candidate code, and goes
 * to the main menu.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TestOnlineWebApp
{
    public class ThiTrucTuyen1 : Page
    {
        protected HtmlGenericControl divLoginStyle;
        protected Button btnKieuDangNhapTS;
        protected Button btnKieuDangNhapQL;
        protected HtmlGenericControl divLogin;
        protected Button btnBack;
        protected Label lblKieuDangNhap;
        protected Login LoginMain;

        private NBUS.BUSLogin _BUSLogin = new NBUS.BUSLogin();

        /// <summary>
        /// These defaults match the checks elsewhere: 0 for the time limit means not yet started,
        /// -1 for idxCH means no question open, and -1 for the login kind matches no button set on
        /// the main menu.
        /// </summary>
        private void fuDefaultSession()
        {
            EVTAFEN.AppSession.NhieuDapAnDung = false;
            EVTAFEN.AppSession.DaNopBai = false;
            EVTAFEN.AppSession.KieuDangNhap = -1;
            EVTAFEN.AppSession.TenDangNhap = "";
            EVTAFEN.AppSession.MatKhau = "";
            EVTAFEN.AppSession.SoLuongCauHoi = 0;
            EVTAFEN.AppSession.idxCH = -1;
            EVTAFEN.AppSession.MaNhanVien = "";
            EVTAFEN.AppSession.MaKyThi = "";
            EVTAFEN.AppSession.MaDuThi = "";
            EVTAFEN.AppSession.MaDanhSachThi = "";
            EVTAFEN.AppSession.ThoiGianBatDau = "01/01/1900 00:00:00";
            EVTAFEN.AppSession.ThoiGianLamBaiQuyDinh = 0;
        }

        /// <summary>
        /// Only the exact answer "OK" counts as valid; the login kind comes from session, so it is
        /// whatever the last pressed kind button set.
        /// </summary>
        public bool fuCheckAccount(string TenDangNhap, string MatKhau)
        {
            bool hopLe = false;
            if (_BUSLogin.fuLogin(EVTAFEN.AppSession.KieuDangNhap, TenDangNhap, MatKhau) == "OK")
            {
                hopLe = true;
            }
            return hopLe;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                divLogin.Visible = false;
                divLoginStyle.Visible = true;
                fuDefaultSession();
            }
        }

        /// <summary>
        /// The candidate form prefills the user name and relabels the password field; kind 0 later
        /// makes the password double as the candidate code.
        /// </summary>
        protected void btnKieuDangNhapTS_Click(object sender, EventArgs e)
        {
            lblKieuDangNhap.Text = "Đăng nhập để làm bài hoặc xem lại bài";
            LoginMain.UserName = "lambai@congty";
            LoginMain.PasswordLabelText = "Mã dự thi";
            divLogin.Visible = true;
            divLoginStyle.Visible = false;
            EVTAFEN.AppSession.KieuDangNhap = 0;
        }

        protected void btnKieuDangNhapQL_Click(object sender, EventArgs e)
        {
            lblKieuDangNhap.Text = "Đăng nhập để tải ứng dụng";
            LoginMain.UserName = "";
            LoginMain.PasswordLabelText = "Mật khẩu";
            divLogin.Visible = true;
            divLoginStyle.Visible = false;
            EVTAFEN.AppSession.KieuDangNhap = 1;
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            divLogin.Visible = false;
            divLoginStyle.Visible = true;
        }

        /// <summary>
        /// The stored password becomes MaDuThi for kind 0, the code the exam list page uses to find
        /// the candidate's exams.
        /// </summary>
        protected void LoginMain_Authenticate(object sender, AuthenticateEventArgs e)
        {
            if (fuCheckAccount(LoginMain.UserName, LoginMain.Password))
            {
                EVTAFEN.AppSession.TenDangNhap = LoginMain.UserName;
                EVTAFEN.AppSession.MatKhau = LoginMain.Password;
                if (EVTAFEN.AppSession.KieuDangNhap == 0)
                {
                    EVTAFEN.AppSession.MaDuThi = LoginMain.Password;
                }
                FormsAuthentication.RedirectFromLoginPage(LoginMain.UserName, true);
                e.Authenticated = true;
                Response.Redirect("~/NghiepVu/BaiThiMain.aspx");
            }
            else
            {
                e.Authenticated = false;
            }
        }
    }
}
