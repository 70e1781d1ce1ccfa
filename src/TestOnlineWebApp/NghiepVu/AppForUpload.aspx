<%@ Page Title="Quản lý ứng dụng" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="AppForUpload.aspx.cs" Inherits="TestOnlineWebApp.NghiepVu.AppForUpload" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
    <style type="text/css">.an { display: none; }</style>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <Triggers><asp:PostBackTrigger ControlID="btnUpLoad" /></Triggers>
        <ContentTemplate>
            <asp:UpdateProgress ID="updProgress" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
                <ProgressTemplate>Đang xử lý...</ProgressTemplate>
            </asp:UpdateProgress>
            <div id="divDanhSach" runat="server">
                <div style="padding: 10px;">
                    <b>QUẢN LÝ ỨNG DỤNG</b>&nbsp;&nbsp;
                    <asp:Button ID="btnThem" runat="server" Text="Thêm mới" OnClick="btnThem_Click" />
                    <asp:Button ID="btnBack" runat="server" Text="Quay lại" OnClick="btnBack_Click" />
                </div>
                <asp:GridView ID="grvMain" runat="server" AutoGenerateColumns="false" Width="100%" CellPadding="4"
                    EmptyDataText="Chưa có ứng dụng nào." OnRowCommand="grvMain_RowCommand" OnRowDataBound="grvMain_RowDataBound">
                    <HeaderStyle BackColor="#dde6f0" />
                    <Columns>
                        <asp:TemplateField HeaderText="STT"><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="AppFileName" HeaderText="Tên file" />
                        <asp:TemplateField HeaderText="Mã">
                            <ItemTemplate><asp:Label ID="lblGrvAppID" runat="server" Text='<%# Eval("AppID") %>'></asp:Label></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Diễn giải">
                            <ItemTemplate><asp:Label ID="lblGrvDienGiai" runat="server" Text='<%# Eval("DienGiai") %>'></asp:Label></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderStyle-CssClass="an" ItemStyle-CssClass="an">
                            <ItemTemplate><asp:Label ID="lblGrvAppFileName" runat="server" Text='<%# Eval("AppFileName") %>'></asp:Label></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:ImageButton ID="imbGrvUpload" runat="server" ImageUrl="~/Images/iconUpload.png" ToolTip="Tải file lên" CommandName="cmdNameUpload" CommandArgument='<%# Container.DataItemIndex %>' />
                                <asp:ImageButton ID="imbGrvEdit" runat="server" ImageUrl="~/Images/iconEdit.png" ToolTip="Sửa" CommandName="cmdNameEdit" CommandArgument='<%# Container.DataItemIndex %>' />
                                <asp:ImageButton ID="imbGrvDelete" runat="server" ImageUrl="~/Images/iconDelete.png" ToolTip="Xóa" CommandName="cmdNameDelete" CommandArgument='<%# Container.DataItemIndex %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </div>
            <div id="divUpdate" runat="server" visible="false" style="padding: 10px;">
                <p><asp:Label ID="lblUpdate" runat="server" Font-Bold="true"></asp:Label></p>
                <table>
                    <tr><td>Mã ứng dụng</td><td><asp:TextBox ID="txbAppID" runat="server" Width="100px"></asp:TextBox></td></tr>
                    <tr><td>Diễn giải</td><td><asp:TextBox ID="txbDienGiai" runat="server" Width="400px"></asp:TextBox></td></tr>
                    <tr><td>Tên file</td><td><asp:TextBox ID="txbAppFileName" runat="server" Width="400px"></asp:TextBox></td></tr>
                </table>
                <asp:Button ID="btnInsert" runat="server" Text="Thêm" OnClick="btnInsert_Click" />
                <asp:Button ID="btnUpdate" runat="server" Text="Cập nhật" OnClick="btnUpdate_Click" />
                <asp:Button ID="btnBackFromUpdate" runat="server" Text="Quay lại" OnClick="btnBackFromUpdate_Click" />
            </div>
            <div id="divUpload" runat="server" visible="false" style="padding: 10px;">
                <p><b>TẢI FILE LÊN</b></p>
                <p>Mã ứng dụng: <asp:Label ID="lblAppID" runat="server"></asp:Label> &nbsp; Diễn giải: <asp:Label ID="lblDienGiai" runat="server"></asp:Label></p>
                <p><asp:FileUpload ID="FileUploadMain" runat="server" /></p>
                <asp:Button ID="btnUpLoad" runat="server" Text="Tải lên" OnClick="btnUpLoad_Click" />
                <asp:Button ID="btnBackFromUpload" runat="server" Text="Quay lại" OnClick="btnBackFromUpload_Click" />
            </div>
            <p><asp:Label ID="lblThongBao" runat="server" ForeColor="Red"></asp:Label></p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
