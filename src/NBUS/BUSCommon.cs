/*
 * Stateless helpers shared by the business classes: fixed-position date parsing and second
 * arithmetic, filling and reading DropDownList items, binding grids and repeaters, reading
 * template controls out of grid rows, building pager items, and copying or filtering DataTable
 * rows. Every business class shown except BUSLogin holds its own instance and calls it after each
 * DAL call, mostly through fuGridViewLoad and fuDdlLoadData. fuDataBindBaiThiKetQua chains
 * fuStringToDateTime into fuDateTimeSubtract. The class keeps no fields, so calls do not depend on
 * one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI.WebControls;

namespace NBUS
{
    public class BUSCommon
    {
        /// <summary>
        /// Reads fixed positions in text shaped like dd/mm/yyyy hh:mm:ss: day from characters 0-1,
        /// month 3-4, year 6-9, hour 11-12, minute 14-15 and second 17-18. The separator characters
        /// are never checked, and anything after the first 19 characters is ignored.
        /// </summary>
        public DateTime fuStringToDateTime(String sDate)
        {
            DateTime dt = DateTime.Now;
            // Text shorter than 19 characters yields DateTime.Now instead of failing. Non-digits
            // in a field make int.Parse throw, and an impossible day or month makes the DateTime
            // constructor throw.
            if (sDate.Length >= 19)
            {
                int dd = int.Parse(sDate.Substring(0, 2));
                int mm = int.Parse(sDate.Substring(3, 2));
                int yyyy = int.Parse(sDate.Substring(6, 4));
                int hour = int.Parse(sDate.Substring(11, 2));
                int min = int.Parse(sDate.Substring(14, 2));
                int sec = int.Parse(sDate.Substring(17, 2));
                dt = new DateTime(yyyy, mm, dd, hour, min, sec);
            }
            return dt;
        }
        /// <summary>
        /// Returns dtAfter minus dtBefore in whole seconds, negative when dtAfter is earlier.
        /// Convert.ToInt32 rounds fractional seconds to the nearest integer, with halves going to
        /// the even one.
        /// </summary>
        public int fuDateTimeSubtract(DateTime dtBefore, DateTime dtAfter)
        {
            return Convert.ToInt32(dtAfter.Subtract(dtBefore).TotalSeconds);
        }
        /// <summary>
        /// Formats seconds as mm:ss. Zero or negative input gives 00:00, and minutes are not folded
        /// into hours, so 3725 seconds gives 62:05.
        /// </summary>
        public String fuSecondToString(int stotal)
        {
            string Kq = "00:00";
            if (stotal > 0)
            {
                int soGiay = stotal % 60;
                string sGiay = soGiay.ToString();
                if (soGiay < 10)
                {
                    sGiay = "0" + soGiay.ToString();
                }
                // Whole minutes, e.g. 125 seconds gives soGiay 5 and soPhut 2, so "02:05".
                int soPhut = (stotal - soGiay) / 60;
                string sPhut = soPhut.ToString();
                if (soPhut < 10)
                {
                    sPhut = "0" + soPhut.ToString();
                }
                Kq = sPhut + ":" + sGiay;
            }
            return Kq;
        }
        /// <summary>
        /// The two array overloads select the first item after filling a non-empty list, while the
        /// two List overloads leave selection to the control. In the object versions, a null
        /// element makes ToString throw.
        /// </summary>
        public void fuDdlLoadData(DropDownList ddl, Object[] oText)
        {
            ddl.Items.Clear();
            if (oText.Length > 0)
            {
                for (int i = 0; i < oText.Length; i++)
                {
                    ddl.Items.Add(oText[i].ToString());
                }
                ddl.SelectedIndex = 0;
            }
        }
        public void fuDdlLoadData(DropDownList ddl, String[] sText)
        {
            ddl.Items.Clear();
            if (sText.Length > 0)
            {
                for (int i = 0; i < sText.Length; i++)
                {
                    ddl.Items.Add(sText[i]);
                }
                ddl.SelectedIndex = 0;
            }
        }
        public void fuDdlLoadData(DropDownList ddl, List<object> lstObject)
        {
            ddl.Items.Clear();
            if (lstObject.Count > 0)
            {
                for (int i = 0; i < lstObject.Count; i++)
                {
                    ddl.Items.Add(lstObject[i].ToString());
                }
            }
        }
        public void fuDdlLoadData(DropDownList ddl, List<string> lstText)
        {
            ddl.Items.Clear();
            if (lstText.Count > 0)
            {
                for (int i = 0; i < lstText.Count; i++)
                {
                    ddl.Items.Add(lstText[i]);
                }
            }
        }
        /// <summary>
        /// Binds instead of adding items one by one: colValue becomes each item's Value and colText
        /// its Text. Unless AppendDataBoundItems is set, binding replaces the existing items.
        /// </summary>
        public void fuDdlLoadData(DropDownList ddl, DataTable dtSource, String colValue, String colText)
        {
            ddl.DataSource = dtSource;
            ddl.DataTextField = colText;
            ddl.DataValueField = colValue;
            ddl.DataBind();
        }
        /// <summary>
        /// FindByValue returns null when no item matches, IndexOf then yields -1, and setting
        /// SelectedIndex to -1 clears the selection. An empty list is left unchanged.
        /// </summary>
        public void fuDdlSetIndexByValue(DropDownList ddl, String sValue)
        {
            if (ddl.Items.Count > 0)
            {
                ddl.SelectedIndex = ddl.Items.IndexOf(ddl.Items.FindByValue(sValue));
            }
        }
        /// <summary>
        /// Same lookup as fuDdlSetIndexByValue, but matching on item text.
        /// </summary>
        public void fuDdlSetIndexByText(DropDownList ddl, String sText)
        {
            if (ddl.Items.Count > 0)
            {
                ddl.SelectedIndex = ddl.Items.IndexOf(ddl.Items.FindByText(sText));
            }
        }
        /// <summary>
        /// Returns an empty string instead of throwing when the list is empty or the index falls
        /// outside 0 to Count-1.
        /// </summary>
        public String fuDdlGetValueByIndex(DropDownList ddl, int idxSelected)
        {
            string Kq = "";
            if (ddl.Items.Count > 0)
            {
                if (idxSelected > -1 && idxSelected < ddl.Items.Count)
                {
                    Kq = ddl.Items[idxSelected].Value;
                }
            }
            return Kq;
        }
        /// <summary>
        /// Uses the current SelectedIndex, so with nothing selected (-1) it returns an empty
        /// string.
        /// </summary>
        public String fuDdlGetValueByIndex(DropDownList ddl)
        {
            string Kq = "";
            if (ddl.Items.Count > 0)
            {
                int idx = ddl.SelectedIndex;
                Kq = fuDdlGetValueByIndex(ddl, idx);
            }
            return Kq;
        }
        public String fuDdlGetTextByIndex(DropDownList ddl, int idxSelected)
        {
            string Kq = "";
            if (ddl.Items.Count > 0)
            {
                if (idxSelected > -1 && idxSelected < ddl.Items.Count)
                {
                    Kq = ddl.Items[idxSelected].Text;
                }
            }
            return Kq;
        }
        public String fuDdlGetTextByIndex(DropDownList ddl)
        {
            string Kq = "";
            if (ddl.Items.Count > 0)
            {
                int idx = ddl.SelectedIndex;
                Kq = fuDdlGetTextByIndex(ddl, idx);
            }
            return Kq;
        }
        /// <summary>
        /// Builds pager items for a Repeater. The page count is recordCount divided by PageSize in
        /// decimal, rounded up, so 45 records at 10 per page give 5 pages. Each ListItem carries
        /// its target page as Value plus an Enabled flag.
        /// </summary>
        public void fuRepeaterPageLoad(Repeater rptPager, int recordCount, int currentPage, int PageSize)
        {
            // Any exception, such as a PageSize of 0 dividing by zero, is swallowed, and the
            // repeater keeps whatever binding it had.
            try
            {                
                double rc = (double)((decimal)recordCount / PageSize);
                int dividedValue = (int)Math.Ceiling(rc);
                
                //Create a List of Pagers.
                List<ListItem> pages = new List<ListItem>();
                // With 0 pages the list stays empty. << is enabled only past page 1, and the <
                // item is added only off page 1, pointing to currentPage-1.
                if (dividedValue > 0)
                {
                    //Add the First Page Button.
                    pages.Add(new ListItem("<<", "1", currentPage > 1));

                    //Add the Previous Button.
                    if (currentPage != 1)
                    {
                        pages.Add(new ListItem("<", (currentPage - 1).ToString()));
                    }

                    // With fewer than 4 pages, every page number is listed and the current one is
                    // disabled.
                    if (dividedValue < 4)
                    {
                        for (int i = 1; i <= dividedValue; i++)
                        {
                            pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                        }
                    }
                    else
                    {
                        // From 4 pages up there are three windows. Near the start it shows pages
                        // 1-4 then '...'. Near the end it shows '...' then currentPage-1 to the
                        // last page. Otherwise it shows '...', currentPage-2 to currentPage+2, and
                        // '...'. With 10 pages, page 5 shows 3 to 7 and page 8 shows 7 to 10. The
                        // '...' items carry currentPage as their value and are disabled.
                        if (currentPage < 4)
                        {
                            for (int i = 1; i <= 4; i++)
                            {
                                pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                            }
                            pages.Add(new ListItem("...", currentPage.ToString(), false));
                        }
                        else if (currentPage > (dividedValue - 4))
                        {
                            pages.Add(new ListItem("...", currentPage.ToString(), false));
                            for (int i = currentPage - 1; i <= dividedValue; i++)
                            {
                                pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                            }
                        }
                        else
                        {
                            pages.Add(new ListItem("...", currentPage.ToString(), false));
                            for (int i = currentPage - 2; i <= currentPage + 2; i++)
                            {
                                pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                            }
                            pages.Add(new ListItem("...", currentPage.ToString(), false));
                        }
                    }

                    //Add the Next Button.
                    if (currentPage != dividedValue)
                    {
                        // > is added only when not on the last page and points to currentPage+1.
                        // >> is enabled only before the last page.
                        pages.Add(new ListItem(">", (currentPage + 1).ToString()));
                    }
                    //Add the Last Button.
                    pages.Add(new ListItem(">>", dividedValue.ToString(), currentPage < dividedValue));
                }                
                //Bind the Pager list in repeater.
                rptPager.DataSource = pages;                
                rptPager.DataBind();                
            }
            catch { }
        }
        public void fuRepeaterLoad(Repeater rpt, DataTable dt)
        {
            rpt.DataSource = dt;
            rpt.DataBind();
        }

        public void fuGridViewLoad(GridView grv, DataTable dt)
        {
            grv.DataSource = dt;            
            grv.DataBind();
        }
        public void fuGridViewLoad(GridView grv, DataView dv)
        {
            grv.DataSource = dv;
            grv.DataBind();
        }
        /// <summary>
        /// Finds the control by ID in row i and casts it. A missing control makes the cast give
        /// null and .Text throw, and a control of another type throws on the cast. The CheckBox and
        /// TextBox readers behave the same way.
        /// </summary>
        public String fuGetGridViewRowItemLabel(int i,GridView grv,string itemName)
        {
            return ((Label)grv.Rows[i].FindControl(itemName)).Text;
        }
        public bool fuGetGridViewRowItemCheckBox(int i,GridView grv, string itemName)
        {
            return ((CheckBox)grv.Rows[i].FindControl(itemName)).Checked;
        }
        /// <summary>
        /// Collects, in grid row order, the label text of each row whose checkbox state equals
        /// bChecked, so passing false gathers the unchecked rows. An empty grid gives an empty
        /// list.
        /// </summary>
        public List<String> fuGetListItemValueOnCheckedRows(GridView grv, String itemNameLabel, String itemNameCheckBox, Boolean bChecked)
        {
            List<String> lst1 = new List<String>();
            int Count = grv.Rows.Count;
            if (Count > 0)
            {
                for (int i = 0; i < Count; ++i)
                {
                    if (fuGetGridViewRowItemCheckBox(i, grv, itemNameCheckBox) == bChecked)
                    {
                        String key = fuGetGridViewRowItemLabel(i, grv, itemNameLabel);
                        lst1.Add(key);
                    }
                }
            }
            return lst1;
        }
        /// <summary>
        /// Uses the same row test as fuGetListItemValueOnCheckedRows, but joins the labels into one
        /// string with splitChar after each one.
        /// </summary>
        public String fuGetStringItemValueOnCheckedRows(GridView grv, String itemNameLabel, String itemNameCheckBox, Boolean bChecked,String splitChar)
        {
            string Kq = "";
            int Count = grv.Rows.Count;
            if (Count > 0)
            {
                for (int i = 0; i < Count; ++i)
                {
                    if (fuGetGridViewRowItemCheckBox(i, grv, itemNameCheckBox) == bChecked)
                    {
                        String key = fuGetGridViewRowItemLabel(i, grv, itemNameLabel);                        
                        Kq = Kq + key + splitChar;
                    }
                }
            }
            //Loai bo ky tu cuoi cung
            if(Kq != ""){
                // Drops exactly one trailing character, so splitChar is expected to be a single
                // character: keys A and B with ',' build 'A,B,' and return 'A,B'.
                Kq = Kq.Substring(0, Kq.Length - 1);
            }
            return Kq;
        }
        public String fuGetGridViewRowItemTextBox(int i, GridView grv, string itemName)
        {
            return ((TextBox)grv.Rows[i].FindControl(itemName)).Text;
        }
        /// <summary>
        /// Gets the index of the grid view column by name.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="colName">Name of the col.</param>
        public int fuGetColumnIndexByName(GridView grid, string colName)
        {
            foreach (DataControlField col in grid.Columns)
            {
                if (col.HeaderText.ToLower().Trim() == colName.ToLower().Trim())
                {
                    return grid.Columns.IndexOf(col);
                }
            }

            return -1;
        }
        /// <summary>
        /// Gets the index of the column by header text.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="headerText">The header text.</param>
        public int fuGetColumnIndexByHeaderText(GridViewRow row, string headerText)
        {
            int colIndex = 0;
            foreach (DataControlFieldCell cell in row.Cells)
            {
                if (cell.ContainingField is TemplateField)
                {
                    if (((TemplateField)cell.ContainingField).HeaderText.Equals(headerText))
                        break;
                }

                if (cell.ContainingField is BoundField)
                {
                    if (((BoundField)cell.ContainingField).HeaderText.Equals(headerText))
                        break;
                }

                colIndex++;
            }
            return colIndex;
        }
        /// <summary>
        /// Builds the same pager items by the same rules as fuRepeaterPageLoad, but without the try
        /// block, so a PageSize of 0 or a binding error reaches the caller.
        /// </summary>
        public void fuPopulatePager(Repeater rptPager, int recordCount, int currentPage, int PageSize)
        {
            double rc = (double)((decimal)recordCount / PageSize);
            int dividedValue = (int)Math.Ceiling(rc);
            //Create a List of Pagers.
            List<ListItem> pages = new List<ListItem>();
            if (dividedValue > 0)
            {
                //Add the First Page Button.
                pages.Add(new ListItem("<<", "1", currentPage > 1));

                //Add the Previous Button.
                if (currentPage != 1)
                {
                    pages.Add(new ListItem("<", (currentPage - 1).ToString()));
                }

                if (dividedValue < 4)
                {
                    for (int i = 1; i <= dividedValue; i++)
                    {
                        pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                    }
                }
                else
                {
                    if (currentPage < 4)
                    {
                        for (int i = 1; i <= 4; i++)
                        {
                            pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                        }
                        pages.Add(new ListItem("...", currentPage.ToString(), false));
                    }
                    else if (currentPage > (dividedValue - 4))
                    {
                        pages.Add(new ListItem("...", currentPage.ToString(), false));
                        for (int i = currentPage - 1; i <= dividedValue; i++)
                        {
                            pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                        }
                    }
                    else
                    {
                        pages.Add(new ListItem("...", currentPage.ToString(), false));
                        for (int i = currentPage - 2; i <= currentPage + 2; i++)
                        {
                            pages.Add(new ListItem(i.ToString(), i.ToString(), i != currentPage));
                        }
                        pages.Add(new ListItem("...", currentPage.ToString(), false));
                    }
                }

                //Add the Next Button.
                if (currentPage != dividedValue)
                {
                    pages.Add(new ListItem(">", (currentPage + 1).ToString()));
                }
                //Add the Last Button.
                pages.Add(new ListItem(">>", dividedValue.ToString(), currentPage < dividedValue));

            }
            //Bind the Pager list in repeater.
            rptPager.DataSource = pages;
            rptPager.DataBind();
        }
        /// <summary>
        /// Appends one new dtResult row per dtSource row, copying colSource[i] into colResult[i].
        /// Arrays of different lengths, or an empty source, leave dtResult unchanged. A missing
        /// column name throws partway through, and rows already added stay in dtResult.
        /// </summary>
        public void fuFillDataTable(DataTable dtSource, DataTable dtResult, string[] colSource, string[] colResult)
        {
            try
            {
                if (colSource.Length == colResult.Length)
                {
                    if (dtSource.Rows.Count > 0)
                    {
                        for (int rIndex = 0; rIndex < dtSource.Rows.Count; rIndex++)
                        {                            
                            DataRow row = dtResult.NewRow();
                            for (int i = 0; i < colSource.Length; i++)
                            {
                                row[colResult[i]] = dtSource.Rows[rIndex][colSource[i]];
                            }
                            dtResult.Rows.Add(row);
                        }

                        // Marks the added rows Unchanged, so a later DataAdapter update would not
                        // insert them.
                        dtResult.AcceptChanges();
                    }
                }
            }
            catch
            {
                throw;
            }           
        }
        /// <summary>
        /// Returns a new table holding copies of the rows that match rowFilter, which uses DataView
        /// RowFilter expression syntax; a malformed filter throws when assigned.
        /// </summary>
        public DataTable fuGetDataTable(DataTable dtSource, String rowFilter)
        {
            DataView dv = new DataView(dtSource);
            dv.RowFilter = rowFilter;
            return dv.ToTable();
        }
    }
}
