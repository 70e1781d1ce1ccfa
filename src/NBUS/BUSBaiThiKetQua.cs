/*
 * Reads a test taker's results from DALBaiThiKetQua and puts them into Web Forms controls or into
 * a BaiThi.objProperties the caller supplies. Each method makes one DAL call that returns a
 * DataSet and depends on table position. Table 0 feeds a GridView, and only the first row of each
 * later table is read. Time strings become DateTime values and a duration through the shared
 * BUSCommon helpers.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using NDAL;
using EVTAFEN;

namespace NBUS
{
    public class BUSBaiThiKetQua
    {
        private BUSCommon _BUSCommon = new BUSCommon();
        private DALBaiThiKetQua _DALBaiThiKetQua = new DALBaiThiKetQua();
        private BaiThi.objFieldName fn = new BaiThi.objFieldName();
        /// <summary>
        /// Binds table 0 to the grid and, when table 1 has a row, shows that row's HoTen column in
        /// the label; with no row, the label keeps whatever text it already had.
        /// </summary>
        public void fuGrvLoadKyThiDaThamGia(GridView grv, Label lblHoTen, String MaDuThi,String Nam)
        {
            DataSet ds1 = _DALBaiThiKetQua.dsKyThiDaHoanThanh(MaDuThi,Nam);
            DataTable dt = ds1.Tables[0];
            _BUSCommon.fuGridViewLoad(grv, dt);
            DataTable dt1  = ds1.Tables[1];
            if (dt1.Rows.Count > 0)
            {
                lblHoTen.Text = dt1.Rows[0][fn.HoTen].ToString();
            }
        }
        public void fuGrvLoadDapAn(GridView grv, String MaDanhSachThi)
        {
            DataSet ds = _DALBaiThiKetQua.dsKetQuaThi(MaDanhSachThi);
            _BUSCommon.fuGridViewLoad(grv, ds.Tables[0]);            
        }

        /// <summary>
        /// Fills oBT in place instead of returning it. When table 1 or table 2 is empty, the
        /// matching properties are left untouched, so the caller still sees their earlier values.
        /// </summary>
        public void fuDataBindBaiThiKetQua(String MaDanhSachThi, GridView grv ,BaiThi.objProperties oBT)
        {
            DataSet ds = _DALBaiThiKetQua.dsKetQuaThi(MaDanhSachThi);
            _BUSCommon.fuGridViewLoad(grv, ds.Tables[0]);

            DataTable dt1 = ds.Tables[1]; DataRow row;
            if (dt1.Rows.Count > 0)
            {
                row = dt1.Rows[0];
                oBT.TenKyThi = row[fn.TenKyThi].ToString();
                oBT.TenDonViQuanLy = row[fn.TenDonViQuanLy].ToString();
                oBT.HoTen = row[fn.HoTen].ToString();
                oBT.TenPhongThi = row[fn.TenPhongThi].ToString();
                oBT.TenChucDanh = row[fn.TenChucDanh].ToString();
                oBT.CapBacKyThuat = Convert.ToInt16(row[fn.CapBacKyThuat]);
                //Kieu Tinh Diem
                oBT.TenKieuTinhDiem = row[fn.TenKieuTinhDiem].ToString();
                oBT.DiemTru = Convert.ToDecimal(row[fn.DiemTru]);
                oBT.TenKieuLamBai = row[fn.TenKieuLamBai].ToString();
            }
            DataTable dt2 = ds.Tables[2];
            if (dt2.Rows.Count > 0)
            {
                row = dt2.Rows[0];
                oBT.ThoiGianBatDau = row[fn.ThoiGianBatDau].ToString();
                oBT.ThoiGianKetThuc = row[fn.ThoiGianKetThuc].ToString();
                oBT.ThoiGianLamBaiQuyDinh = Convert.ToInt16(row[fn.ThoiGianLamBaiQuyDinh]);

                // Both times are parsed from the strings just stored on oBT, so those assignments
                // must stay before the parse. Text shorter than 19 characters parses as the
                // current time.
                DateTime dtStart = _BUSCommon.fuStringToDateTime(oBT.ThoiGianBatDau);
                DateTime dtEnd = _BUSCommon.fuStringToDateTime(oBT.ThoiGianKetThuc);                       
                
                // Elapsed seconds, end minus start: a start of 08:00:00 and an end of 08:45:30 on
                // the same day give 2730.
                oBT.ThoiGianLamBaiThucTe = _BUSCommon.fuDateTimeSubtract(dtStart, dtEnd);

                oBT.MaDeThi = row[fn.MaDeThi].ToString();
                oBT.SoTraLoiDung = Convert.ToInt16(row[fn.SoTraLoiDung]);
                oBT.SoTraLoiSai = Convert.ToInt16(row[fn.SoTraLoiSai]);
                oBT.SoLuongCauHoi = Convert.ToInt16(row[fn.SoLuongCauHoi]);
                // The unanswered count is derived instead of read: 30 questions with 22 right and
                // 5 wrong give 3.
                oBT.SoKhongTraLoi = oBT.SoLuongCauHoi - (oBT.SoTraLoiDung + oBT.SoTraLoiSai);
                oBT.DiemTruViPham = Convert.ToDecimal(row[fn.DiemTruViPham]);
                oBT.DiemTruTraLoiSai = Convert.ToDecimal(row[fn.DiemTruTraLoiSai]);
                
                oBT.DiemLyThuyet = Convert.ToDecimal(row[fn.DiemLyThuyet]);
                oBT.GhiChuLyThuyet = row[fn.GhiChuLyThuyet].ToString();
            }
        }
    }
}
