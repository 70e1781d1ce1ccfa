<%@ Page Title="Lỗi" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="ErrorPage.aspx.cs" Inherits="TestOnlineWebApp.NghiepVu.ErrorPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <div style="text-align: center; padding: 20px; color: #c00;">
        <p>Không lưu được bài thi của bạn. Vui lòng báo cho giám thị hoặc cán bộ quản lý kỳ thi.</p>
        <p><a href="BaiThiMain.aspx">Về trang chính</a></p>
    </div>
</asp:Content>
