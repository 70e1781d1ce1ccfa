/*
 * Maintains the catalogue of downloadable files. The grid lists entries from BUSDownload, and
 * three divs (list, edit, upload) are switched by the fuShow methods so that exactly one is
 * visible. Grid row commands copy the row's ID and description into the edit text boxes or the
 * upload labels; insert, update and upload then call BUSDownload and, when it returns "OK", rebind
 * the grid and go back to the list. Between requests the selected entry lives only in those
 * control values, and files are stored under ~/AppDownload.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Threading;

namespace TestOnlineWebApp.NghiepVu
{
    public partial class AppForUpload : System.Web.UI.Page
    {
        NBUS.BUSDownload _BUSDownload = new NBUS.BUSDownload();
        NBUS.BUSCommon _BUSCommon = new NBUS.BUSCommon();

        /// <summary>
        /// The three fuShow methods keep exactly one of the list, edit and upload panels visible.
        /// </summary>
        private void fuShowDanhSach()
        {
            divDanhSach.Visible = true;
            divUpdate.Visible = false;
            divUpload.Visible = false;
        }
        private void fuShowEdit()
        {
            divDanhSach.Visible = false;
            divUpdate.Visible = true;
            divUpload.Visible = false;
        }
        private void fuShowUpload()
        {
            divDanhSach.Visible = false;
            divUpdate.Visible = false;
            divUpload.Visible = true;
        }

        #region Page Event

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                _BUSDownload.fuGrvDownload(grvMain);
            }
        }

        #endregion

        #region Event
        
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/NghiepVu/BaiThiMain.aspx");
        }
        protected void btnBackFromUpdate_Click(object sender, EventArgs e)
        {
            fuShowDanhSach();
        }
        protected void btnBackFromUpload_Click(object sender, EventArgs e)
        {
            fuShowDanhSach();
        }
        /// <summary>
        /// Upload depends on lblAppID having been set by the cmdNameUpload row command; if it is
        /// empty, int.Parse throws and the catch below shows the failure message.
        /// </summary>
        protected void btnUpLoad_Click(object sender, EventArgs e)
        {
            if (FileUploadMain.HasFile)
            {
                try
                {
                    int appID = int.Parse(lblAppID.Text);                    
                    // Only the file name part of the client's name is kept, so the file lands
                    // directly in ~/AppDownload.
                    string fileName = Path.GetFileName(FileUploadMain.FileName);
                    string path = System.Web.HttpContext.Current.Server.MapPath("~/AppDownload/" + fileName);
                    // Every upload blocks this request thread for 5000 ms before the file is
                    // saved.
                    Thread.Sleep(5000);
                    FileUploadMain.SaveAs(path);
                    // The record is updated only once the file exists on disk, so a failed save
                    // leaves the catalogue unchanged.
                    if(System.IO.File.Exists(path))
                    {
                        lblThongBao.Text = "Đang tải file lên...";
                        // The description passed is the one copied from the grid row into
                        // lblDienGiai, so it stays as it was; only the file name is recorded.
                        if (_BUSDownload.fuDataUpdate(appID, fileName, lblDienGiai.Text) == "OK")
                        {
                            _BUSDownload.fuGrvDownload(grvMain);
                            fuShowDanhSach();
                        }
                        else
                        {
                            lblThongBao.Text = "Không cập nhật được tên file";
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblThongBao.Visible = true;
                    // The exception message is appended directly after the fixed text.
                    lblThongBao.Text = "Không tải được file lên Host" + ex.Message;
                }
            }
            else
            {
                lblThongBao.Visible = true;
                lblThongBao.Text = "Chọn file và tải lại!";
            }
        }
        /// <summary>
        /// The text boxes are not cleared here, so values left by an earlier edit still show in
        /// insert mode.
        /// </summary>
        protected void btnThem_Click(object sender, EventArgs e)
        {
            lblUpdate.Text = "Thêm mới danh mục".ToUpper();
            btnInsert.Visible = true;
            btnUpdate.Visible = false;            
            fuShowEdit();
        }
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            int appID;
            // Non-integer IDs are rejected before any business call; for example "12a" shows the
            // message and returns.
            if (!int.TryParse(txbAppID.Text, out appID))
            {
                lblThongBao.Text = "Mã ứng dụng phải là số nguyên!";
                return;
            }
            lblThongBao.Text = "";
            string dienGiai = txbDienGiai.Text;            
            // Any result other than "OK" leaves the edit panel open with no message.
            if (_BUSDownload.fuDataInsert(appID, dienGiai) == "OK")
            {
                _BUSDownload.fuGrvDownload(grvMain);
                fuShowDanhSach();
            }
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            int appID;
            if (!int.TryParse(txbAppID.Text, out appID))
            {
                lblThongBao.Text = "Mã ứng dụng phải là số nguyên!";
                return;
            }
            lblThongBao.Text = "";
            string dienGiai = txbDienGiai.Text;
            string appFileName = txbAppFileName.Text;
            // Only the stored record changes; no file on disk is renamed to match a new file name.
            string kq = _BUSDownload.fuDataUpdate(appID, appFileName, dienGiai);
            if (kq == "OK")
            {
                _BUSDownload.fuGrvDownload(grvMain);
                fuShowDanhSach();
            }
        }

        /// <summary>
        /// ID and description are read for every command before the branch, so each row must
        /// contain both labels whichever command was clicked.
        /// </summary>
        protected void grvMain_RowCommand(object sender, GridViewCommandEventArgs e)
        {            
            GridView sdr = sender as GridView;
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            string appID = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, sdr, "lblGrvAppID");
            string dienGiai = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, sdr, "lblGrvDienGiai");
            lblThongBao.Text = "";
            if (e.CommandName == "cmdNameUpload")
            {
                lblAppID.Text = appID;
                lblDienGiai.Text = dienGiai;
                fuShowUpload();
            }
            else if (e.CommandName == "cmdNameEdit")
            {
                lblUpdate.Text = "Cập nhật thông tin mục đang chọn".ToUpper();
                btnInsert.Visible = false;
                btnUpdate.Visible = true;                

                txbAppID.Text = appID;
                txbDienGiai.Text = dienGiai;
                txbAppFileName.Text = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, sdr, "lblGrvAppFileName");
                fuShowEdit();
            }
            else if (e.CommandName == "cmdNameDelete")
            {
                // The record is deleted first, and the file only when that returns "OK", so a
                // failed delete never removes a file still listed.
                string kq = _BUSDownload.fuDataDelete(int.Parse(appID));
                if (kq == "OK")
                {
                    string appFileName = _BUSCommon.fuGetGridViewRowItemLabel(rowIndex, sdr, "lblGrvAppFileName");
                    // GetFileName keeps the delete inside ~/AppDownload; a null name becomes the
                    // folder path, which File.Exists reports as absent.
                    string path = System.Web.HttpContext.Current.Server.MapPath("~/AppDownload/" + Path.GetFileName(appFileName ?? ""));
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    _BUSDownload.fuGrvDownload(grvMain);
                }
            }

        }
        /// <summary>
        /// Attaches a confirm prompt to the delete buttons in cell 5, naming the text of cell 1 of
        /// the same row.
        /// </summary>
        protected void grvMain_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The grid's cell text is HTML-encoded, so it is decoded and then
                // JavaScript-encoded to fit inside the single-quoted script string; for example
                // O'Hara becomes O\'Hara.
                string deleteFile = HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(e.Row.Cells[1].Text));
                foreach (ImageButton imBtn in e.Row.Cells[5].Controls.OfType<ImageButton>())
                {
                    if (imBtn.CommandName == "cmdNameDelete")
                    {
                        // Returning false when the user cancels stops the postback, so
                        // cmdNameDelete never reaches RowCommand.
                        imBtn.Attributes["onclick"] = "if(!confirm('Bạn chắc chắn muốn xóa " + deleteFile + "?')){ return false; };";
                    }
                }
            }
        }

        #endregion
    }
}
