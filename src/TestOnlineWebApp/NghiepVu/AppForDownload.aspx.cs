/*
 * Lists downloadable files in a grid and streams the chosen one to the browser. The grid is filled
 * once by BUSDownload on first load; a row command reads the file name label of the clicked row,
 * and fuFileDownload resolves it under ~/AppDownload and either sends it as an attachment or shows
 * a not-found message.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI.HtmlControls;

namespace TestOnlineWebApp.NghiepVu
{
    public partial class AppForDownload : System.Web.UI.Page
    {
        private NBUS.BUSCommon _BUSCommon = new NBUS.BUSCommon();
        private NBUS.BUSDownload _BUSDownload = new NBUS.BUSDownload();
        
        private void fuFileDownload(string fileName)
        {
            // Path.GetFileName drops any directory part, so only files directly inside
            // ~/AppDownload are served; a null name becomes empty and maps to the folder itself,
            // for which File.Exists returns false.
            string filePath = Server.MapPath("~/AppDownload/" + System.IO.Path.GetFileName(fileName ?? ""));
            if (System.IO.File.Exists(filePath))
            {
                LblThongBao.Text = "";
                System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment; filename=" + file.Name);
                Response.AddHeader("Content-Length", file.Length.ToString());
                Response.ContentType = "application/octet-stream";
                // Headers are flushed first, and Response.End stops the page after TransmitFile so
                // no page markup is appended to the file bytes.
                Response.Flush();
                Response.TransmitFile(file.FullName);
                Response.End();
            }
            else
            {
                LblThongBao.Text = "Không tìm thấy file để tải xuống!";
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the grid from view state on postbacks, so
            // the row index in RowCommand refers to the rows the user saw.
            if (!IsPostBack)
            {
                _BUSDownload.fuGrvDownload(grvMain);
            }
        }

        #region Events
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiMain.aspx");
        }
        protected void grvMain_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView sdr = sender as GridView;
            // CommandArgument carries the row index; Convert.ToInt32 throws if it is not numeric.
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            if (e.CommandName == "cmdNameDownload")
            {
                string fileName = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, sdr, "lblGrvAppFileName");
                fuFileDownload(fileName);
            }
        }
        #endregion
    }
}
