<%@ Page Title="Tải ứng dụng" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="AppForDownload.aspx.cs" Inherits="TestOnlineWebApp.NghiepVu.AppForDownload" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <Triggers><asp:PostBackTrigger ControlID="grvMain" /></Triggers>
        <ContentTemplate>
            <div style="padding: 10px;">
                <b>DANH SÁCH ỨNG DỤNG</b>&nbsp;&nbsp;<asp:Button ID="btnBack" runat="server" Text="Quay lại" OnClick="btnBack_Click" />
            </div>
            <asp:GridView ID="grvMain" runat="server" AutoGenerateColumns="false" Width="100%" CellPadding="4"
                EmptyDataText="Chưa có ứng dụng nào." OnRowCommand="grvMain_RowCommand">
                <HeaderStyle BackColor="#dde6f0" />
                <Columns>
                    <asp:BoundField DataField="AppID" HeaderText="Mã" />
                    <asp:TemplateField HeaderText="Tên file">
                        <ItemTemplate><asp:Label ID="lblGrvAppFileName" runat="server" Text='<%# Eval("AppFileName") %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="DienGiai" HeaderText="Diễn giải" />
                    <asp:TemplateField>
                        <ItemTemplate><asp:Button runat="server" Text="Tải xuống" CommandName="cmdNameDownload" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <p><asp:Label ID="LblThongBao" runat="server" ForeColor="Red"></asp:Label></p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
