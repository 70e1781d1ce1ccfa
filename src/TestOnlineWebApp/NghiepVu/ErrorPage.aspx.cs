/*
 * Error page shown after a failed submission; it sets nothing.
 */
using System;
using System.Web.UI;

namespace TestOnlineWebApp.NghiepVu
{
    public class ErrorPage : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
