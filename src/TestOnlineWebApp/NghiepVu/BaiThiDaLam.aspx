<%@ Page Title="Kết quả bài thi" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TestOnlineWebApp.NghiepVu.BaiThiDaLam" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <p><asp:Button ID="btnBack" runat="server" Text="Quay lại" OnClick="btnBack_Click" /></p>
    <h3><asp:Label ID="lblTenKyThi" runat="server" /></h3>
    <p><asp:Label ID="lblTenDonViQuanLy" runat="server" /></p>
    <table>
        <tr><td>Họ tên:</td><td><asp:Label ID="lblHoTen" runat="server" /></td>
            <td>Phòng thi:</td><td><asp:Label ID="lblTenPhongThi" runat="server" /></td></tr>
        <tr><td>Chức danh:</td><td><asp:Label ID="lblChucDanh" runat="server" /></td>
            <td>Cấp bậc kỹ thuật:</td><td><asp:Label ID="lblCapBacKyThuat" runat="server" /></td></tr>
        <tr><td>Kiểu tính điểm:</td><td><asp:Label ID="lblTenKieuTinhDiem" runat="server" /></td>
            <td>Điểm trừ mỗi câu sai:</td><td><asp:Label ID="lblDiemTruMoiCau" runat="server" /></td></tr>
        <tr><td>Kiểu làm bài:</td><td><asp:Label ID="lblTenKieuLamBai" runat="server" /></td>
            <td>Mã đề thi:</td><td><asp:Label ID="lblMaDeThi" runat="server" /></td></tr>
        <tr><td>Giờ bắt đầu:</td><td><asp:Label ID="lblGioBatDau" runat="server" /></td>
            <td>Số lượng câu hỏi:</td><td><asp:Label ID="lblSoLuongCauHoi" runat="server" /></td></tr>
        <tr><td>Giờ kết thúc:</td><td><asp:Label ID="lblGioKetThuc" runat="server" /></td>
            <td>Số trả lời đúng:</td><td><asp:Label ID="lblSoTraLoiDung" runat="server" /></td></tr>
        <tr><td>Thời gian quy định:</td><td><asp:Label ID="lblThoiGianQuyDinh" runat="server" /></td>
            <td>Số trả lời sai:</td><td><asp:Label ID="lblSoTraLoiSai" runat="server" /></td></tr>
        <tr><td>Thời gian thực tế:</td><td><asp:Label ID="lblThoiGianThucTe" runat="server" /></td>
            <td>Số không trả lời:</td><td><asp:Label ID="lblSoKhongTraLoi" runat="server" /></td></tr>
        <tr><td>Điểm trừ vi phạm:</td><td><asp:Label ID="lblDiemTruViPham" runat="server" /></td>
            <td>Điểm trừ trả lời sai:</td><td><asp:Label ID="lblDiemTruTraLoiSai" runat="server" /></td></tr>
        <tr><td>Điểm thi:</td><td><b><asp:Label ID="lblDiemThi" runat="server" /></b></td>
            <td>Ghi chú:</td><td><asp:Label ID="lblGhiChu" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="grvKetQua" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvKetQua_RowDataBound" CellPadding="4">
        <Columns>
            <asp:BoundField DataField="STTCauHoi" HeaderText="STT" />
            <asp:TemplateField HeaderText="Kết quả">
                <ItemTemplate><asp:Image ID="ImageKetQua" runat="server" AlternateText="" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="SoHieuCauHoi" HeaderText="Câu" />
            <asp:BoundField DataField="NoiDungCauHoi" HeaderText="Nội dung câu hỏi" />
            <asp:TemplateField HeaderText="Đáp án đúng">
                <ItemTemplate><asp:Label ID="lblGrvDapAnDung" runat="server" Text='<%# Eval("DapAnDung") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Đáp án thí sinh">
                <ItemTemplate><asp:Label ID="lblGrvDapAnThiSinh" runat="server" Text='<%# Eval("DapAnThiSinh") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
