<%@ Page Title="Đăng nhập" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="ThiTrucTuyen.aspx.cs" Inherits="TestOnlineWebApp.ThiTrucTuyen1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <div id="divLoginStyle" runat="server" style="text-align: center; padding: 20px;">
        <p>Chọn kiểu đăng nhập</p>
        <asp:Button ID="btnKieuDangNhapTS" runat="server" Text="Thí sinh" Width="150px" OnClick="btnKieuDangNhapTS_Click" />
        <asp:Button ID="btnKieuDangNhapQL" runat="server" Text="Quản lý" Width="150px" OnClick="btnKieuDangNhapQL_Click" />
    </div>
    <div id="divLogin" runat="server" style="padding: 20px;">
        <p style="text-align: center;"><asp:Label ID="lblKieuDangNhap" runat="server"></asp:Label></p>
        <asp:Login ID="LoginMain" runat="server" HorizontalAlign="Center" OnAuthenticate="LoginMain_Authenticate"
            TitleText="Đăng nhập" UserNameLabelText="Tên đăng nhập" PasswordLabelText="Mật khẩu"
            LoginButtonText="Đăng nhập" DisplayRememberMe="false"
            UserNameRequiredErrorMessage="Nhập tên đăng nhập." PasswordRequiredErrorMessage="Nhập mật khẩu."
            FailureText="Đăng nhập không thành công. Kiểm tra lại và thử lại!">
        </asp:Login>
        <p style="text-align: center;"><asp:Button ID="btnBack" runat="server" Text="Quay lại" CausesValidation="false" OnClick="btnBack_Click" /></p>
    </div>
</asp:Content>
