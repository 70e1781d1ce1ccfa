<%@ Page Title="Chọn kỳ thi" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TestOnlineWebApp.NghiepVu.BaiThiDangNhap" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <style type="text/css">select.aspNetDisabled { pointer-events: none; background-color: #eee; }</style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="updProgress" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
                <ProgressTemplate>Đang xử lý...</ProgressTemplate>
            </asp:UpdateProgress>
            <div id="divDangNhap" runat="server">
                <h3>Thông tin thí sinh</h3>
                <table>
                    <tr><td>Họ tên:</td><td><asp:Label ID="LblHoTen" runat="server" /></td>
                        <td>Mã nhân viên:</td><td><asp:Label ID="lblMaNhanVien" runat="server" /></td></tr>
                    <tr><td>Chức danh:</td><td><asp:Label ID="lblChucDanh" runat="server" /></td>
                        <td>Cấp bậc kỹ thuật:</td><td><asp:Label ID="lblCapBac" runat="server" /></td></tr>
                    <tr><td>Đơn vị:</td><td colspan="3"><asp:Label ID="lblDonVi" runat="server" /></td></tr>
                </table>
                <h3>Các kỳ thi đang mở</h3>
                <asp:GridView ID="grvDanhSachKyThi" runat="server" AutoGenerateColumns="false" OnRowCommand="grvDanhSachKyThi_RowCommand"
                    EmptyDataText="Không có kỳ thi nào đang mở cho thí sinh." CellPadding="4">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:Button ID="btnGrvChon" runat="server" Text="Chọn" CommandName="cmdNameInfor" CommandArgument='<%# Container.DataItemIndex %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Kỳ thi">
                            <ItemTemplate>
                                <asp:Label ID="lblGrvTenKyThi" runat="server" Text='<%# Eval("TenKyThi") %>' />
                                <asp:Label ID="lblGrvMaKyThi" runat="server" Text='<%# Eval("MaKyThi") %>' Visible="false" />
                                <asp:Label ID="lblGrvMaDanhSachThi" runat="server" Text='<%# Eval("MaDanhSachThi") %>' Visible="false" />
                                <asp:Label ID="lblGrvNhieuDapAnDung" runat="server" Text='<%# Eval("NhieuDapAnDung") %>' Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Loại kỳ thi">
                            <ItemTemplate>
                                <asp:Label ID="lblGrvTenLoaiKyThi" runat="server" Text='<%# Eval("TenLoaiKyThi") %>' />
                                <asp:Label ID="lblGrvMaLoaiKyThi" runat="server" Text='<%# Eval("MaLoaiKyThi") %>' Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Phòng thi">
                            <ItemTemplate>
                                <%# Eval("TenPhongThi") %>
                                <asp:Label ID="lblGrvMaPhongThi" runat="server" Text='<%# Eval("MaPhongThi") %>' Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Chức danh">
                            <ItemTemplate>
                                <%# Eval("TenChucDanh") %>
                                <asp:Label ID="lblGrvMaChucDanh" runat="server" Text='<%# Eval("MaChucDanh") %>' Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="NgayBatDau" HeaderText="Ngày bắt đầu" />
                        <asp:BoundField DataField="NgayKetThuc" HeaderText="Ngày kết thúc" />
                        <asp:BoundField DataField="ThoiGianLamBai" HeaderText="Thời gian (phút)" />
                    </Columns>
                </asp:GridView>
                <p><asp:Button ID="btnKetThuc" runat="server" Text="Kết thúc" OnClick="btnKetThuc_Click" /></p>
            </div>
            <div id="divLamBai" runat="server" visible="false">
                <h3>Xác nhận dự thi</h3>
                <table>
                    <tr><td>Thí sinh:</td><td><asp:Label ID="lblHoTenLamBai" runat="server" /></td></tr>
                    <tr><td>Kỳ thi:</td><td><asp:Label ID="lblTenKyThi" runat="server" /></td></tr>
                    <tr><td>Loại kỳ thi:</td><td><asp:Label ID="lblTenLoaiKyThi" runat="server" /></td></tr>
                    <tr><td>Chức danh dự thi:</td><td><asp:DropDownList ID="ddlChucDanhDuThi" runat="server" /></td></tr>
                    <tr><td>Phòng thi:</td><td><asp:DropDownList ID="ddlPhongThi" runat="server" /></td></tr>
                </table>
                <p>
                    <asp:Button ID="btnLamBai" runat="server" Text="Làm bài" OnClick="btnLamBai_Click" />
                    <asp:Button ID="btnBack" runat="server" Text="Quay lại" OnClick="btnBack_Click" />
                </p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
