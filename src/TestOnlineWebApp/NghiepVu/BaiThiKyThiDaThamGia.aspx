<%@ Page Title="Kỳ thi đã tham gia" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="BaiThiKyThiDaThamGia.aspx.cs" Inherits="TestOnlineWebApp.NghiepVu.BaiThiKyThiDaThamGia" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div style="padding: 10px;">
                Thí sinh: <asp:Label ID="lblHoTen" runat="server" Font-Bold="true"></asp:Label>
                &nbsp;&nbsp; Năm:
                <asp:Button ID="btnNamGiam" runat="server" Text="&lt;" OnClick="btnNamGiam_Click" />
                <asp:TextBox ID="txbNam" runat="server" Width="50px" style="text-align: center;"></asp:TextBox>
                <asp:Button ID="btnNamTang" runat="server" Text="&gt;" OnClick="btnNamTang_Click" />
                &nbsp;&nbsp;<asp:Button ID="btnBack" runat="server" Text="Quay lại" OnClick="btnBack_Click" />
            </div>
            <asp:GridView ID="grvDanhSachKyThi" runat="server" AutoGenerateColumns="false" Width="100%" CellPadding="4"
                EmptyDataText="Không có bài thi nào trong năm này." OnRowCommand="grvDanhSachKyThi_RowCommand">
                <HeaderStyle BackColor="#dde6f0" />
                <Columns>
                    <asp:TemplateField HeaderText="Mã bài thi">
                        <ItemTemplate><asp:Label ID="lblGrvMaDanhSachThi" runat="server" Text='<%# Eval("MaDanhSachThi") %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TenKyThi" HeaderText="Kỳ thi" />
                    <asp:BoundField DataField="TenLoaiKyThi" HeaderText="Loại kỳ thi" />
                    <asp:BoundField DataField="ThoiGianBatDau" HeaderText="Thời gian bắt đầu" />
                    <asp:BoundField DataField="DiemLyThuyet" HeaderText="Điểm" />
                    <asp:TemplateField>
                        <ItemTemplate><asp:Button runat="server" Text="Xem bài" CommandName="cmdNameInfor" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
