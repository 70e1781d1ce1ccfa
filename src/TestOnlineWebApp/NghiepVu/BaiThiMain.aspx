<%@ Page Title="Trang chính" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="BaiThiMain.aspx.cs" Inherits="TestOnlineWebApp.NghiepVu.BaiThiMain" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div style="text-align: center; padding: 10px;">
                <asp:Button ID="btnLamBai" runat="server" Text="Làm bài" Width="150px" Visible="false" OnClick="btnLamBai_Click" />
                <asp:Button ID="btnXemKetQua" runat="server" Text="Xem kết quả" Width="150px" Visible="false" OnClick="btnXemKetQua_Click" />
                <asp:Button ID="btnUpload" runat="server" Text="Quản lý ứng dụng" Width="150px" Visible="false" OnClick="btnUpload_Click" />
                <asp:Button ID="btnDownload" runat="server" Text="Tải ứng dụng" Width="150px" Visible="false" OnClick="btnDownload_Click" />
                <asp:Button ID="btnKetThuc" runat="server" Text="Kết thúc" Width="150px" OnClick="btnKetThuc_Click" />
            </div>
            <div style="text-align: center;">
                <asp:Image ID="imgMain" runat="server" ImageUrl="~/Images/imgMain.png" AlternateText="Thi trực tuyến" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
