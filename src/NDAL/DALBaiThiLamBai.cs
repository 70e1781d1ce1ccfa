/*
 * Wraps the stored procedures for one test sitting, each keyed by MaDanhSachThi. The reads get a
 * page of questions, the sitting details, and the answers and images for one question. The writes
 * record an answer and submit the sitting. Reads return DataTable or DataSet, and writes return
 * the procedure's scalar. Each call opens its own connection, so the calls share no state here,
 * and any order between them is left to the caller.
 */
using System;
using NDAL;
using System.Data;

namespace NDAL
{
    public class DALBaiThiLamBai
    {
        clsDataAccess _clsDataAccess = new clsDataAccess();
        public DataTable dtLamBaiCauHoi(string MaDanhSachThi, int currPage, int pageSize)
        {
            String strSQL = "prcPMTSWeb_LamBai_CauHoi";
            string[] strPara = { "@MaDanhSachThi", "@currPage", "@pageSize" };
            // currPage and pageSize go to the procedure unchanged, so paging happens in the
            // database. A DataTable keeps only the first result set.
            object[] objValues = { MaDanhSachThi, currPage, pageSize};
            return _clsDataAccess.GetDataTable(strSQL, strPara, objValues, CommandType.StoredProcedure);
        }

        public DataSet dsThongTinBaiThi(string MaDanhSachThi)
        {
            String strSQL = "prcPMTSWeb_LamBai_ThongTinBaiThi";
            string[] strPara = { "@MaDanhSachThi" };
            object[] objValues = { MaDanhSachThi };
            return _clsDataAccess.GetDataSet(strSQL, strPara, objValues, CommandType.StoredProcedure);
        }

        public DataSet dsLamBaiDapAn(string MaDanhSachThi, string MaCauHoi)
        {
            String strSQL = "prcPMTSWeb_LamBai_DapAn";
            string[] strPara = { "@MaDanhSachThi", "@MaCauHoi" };
            object[] objValues = { MaDanhSachThi, MaCauHoi };
            return _clsDataAccess.GetDataSet(strSQL, strPara, objValues, CommandType.StoredProcedure);
        }
        public DataTable dtLamBaiHinhAnh(string MaDanhSachThi, string MaCauHoi)
        {
            String strSQL = "prcPMTS_BaiThi_HinhAnh";
            string[] strPara = { "@MaDanhSachThi", "@MaCauHoi", "@ForReview" };
            // @ForReview is always sent as 0 from this method.
            object[] objValues = { MaDanhSachThi, MaCauHoi, 0 };
            return _clsDataAccess.GetDataTable(strSQL, strPara,objValues, CommandType.StoredProcedure);
        }
        public int fuDataUpdateTraLoi(string MaDanhSachThi, bool NhieuDapAnDung, string MaCauHoi, string MaDapAn)
        {
            String strSQL = "prcPMTSWeb_LamBai_TraLoi";
            string[] strPara = { "@MaDanhSachThi", "@MaCauHoi", "@MaDapAn", "@NhieuDapAnDung" };
            // The values follow strPara's order, not the method's argument order, because
            // clsDataAccess pairs names and values by index.
            object[] objValues = { MaDanhSachThi, MaCauHoi, MaDapAn, NhieuDapAnDung };
            // If the connection cannot open, GetScalar returns null and Convert.ToInt32 turns it
            // into 0. A returned error-message text makes Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(_clsDataAccess.GetScalar(strSQL, strPara, objValues, CommandType.StoredProcedure));
        }

        public string fuDataUpdateNopBai(string MaDanhSachThi, string ThoiGianKetThuc, int MaKieuNopBai)
        {
            String strSQL = "prcPMTSWeb_NopBai";
            string[] strPara = { "@MaDanhSachThi", "@ThoiGianKetThuc", "@MaKieuNopBai" };
            object[] objValues = { MaDanhSachThi, ThoiGianKetThuc, MaKieuNopBai};
            // ThoiGianKetThuc is sent as text. If the connection cannot open, the scalar is null
            // and ToString throws NullReferenceException.
            return _clsDataAccess.GetScalar(strSQL, strPara, objValues, CommandType.StoredProcedure).ToString();
        }
    }
}
