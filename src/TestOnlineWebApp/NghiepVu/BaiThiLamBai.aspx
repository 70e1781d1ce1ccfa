<%@ Page Title="Làm bài thi" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="TestOnlineWebApp.NghiepVu.BaiThiLamBai" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolderMain" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Timer ID="TimerMain" runat="server" Enabled="false" Interval="60000" OnTick="TimerMain_Tick" />
            <p>
                <b><asp:Label ID="lblThoiGianConLai" runat="server" /></b>
                <asp:Button ID="btnNopBai" runat="server" Text="Nộp bài" OnClick="btnNopBai_Click" />
                <asp:Button ID="btnKetQua" runat="server" Text="Xem kết quả" OnClick="btnKetQua_Click" />
            </p>
            <asp:UpdateProgress ID="updProgress" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
                <ProgressTemplate>Đang xử lý...</ProgressTemplate>
            </asp:UpdateProgress>
            <div id="divCauHoi" runat="server">
                <asp:GridView ID="grvCauHoi" runat="server" AutoGenerateColumns="false" OnRowCommand="grvCauHoi_RowCommand" CellPadding="4">
                    <Columns>
                        <asp:TemplateField HeaderText="Câu">
                            <ItemTemplate>
                                <asp:Label ID="lblGrvSoHieuCauHoi" runat="server" Text='<%# Eval("SoHieuCauHoi") %>' />
                                <asp:Label ID="lblGrvMaCauHoi" runat="server" Text='<%# Eval("MaCauHoi") %>' Visible="false" />
                                <asp:Label ID="lblGrvCoHinhAnhCauHoi" runat="server" Text='<%# Eval("CoHinhAnhCauHoi") %>' Visible="false" />
                                <asp:Label ID="lblGrvCoHinhAnhDapAn" runat="server" Text='<%# Eval("CoHinhAnhDapAn") %>' Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="NoiDungCauHoi" HeaderText="Nội dung câu hỏi" />
                        <asp:TemplateField HeaderText="Đã chọn">
                            <ItemTemplate>
                                <asp:Label ID="lblGrvDapAnThiSinh" runat="server" Text='<%# Eval("DapAnThiSinh") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:Button ID="btnGrvTraLoi" runat="server" Text="Trả lời" CommandName="cmdNameInfor" CommandArgument='<%# Container.DataItemIndex %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <p>Trang:
                    <asp:Repeater ID="rptPager" runat="server">
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkPage" runat="server" Text='<%# Eval("Text") %>' CommandArgument='<%# Eval("Value") %>'
                                Enabled='<%# Eval("Enabled") %>' OnClick="rptPager_PageChanged" />
                        </ItemTemplate>
                    </asp:Repeater>
                </p>
            </div>
            <div id="divTraLoi" runat="server" visible="false">
                <h3><asp:Label ID="lblSoHieuCauHoi" runat="server" /></h3>
                <p><asp:Label ID="lblNoiDungCauHoi" runat="server" /></p>
                <div id="divNhieuDapAnDung" runat="server"><i>Câu hỏi có thể có nhiều đáp án đúng.</i></div>
                <asp:GridView ID="grvTraLoi" runat="server" AutoGenerateColumns="false" ShowHeader="false" CellPadding="4">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:CheckBox ID="chkGrvDapAnThiSinh" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("DapAnThiSinh")) %>'
                                    OnCheckedChanged="chkGrvDapAnThiSinh_CheckedChanged" />
                                <asp:Label ID="lblGrvPhuongAn" runat="server" Text='<%# Eval("PhuongAn") %>' />.
                                <asp:Label ID="lblGrvMaDapAn" runat="server" Text='<%# Eval("MaDapAn") %>' Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="NoiDungDapAn" />
                    </Columns>
                </asp:GridView>
                <p>
                    <asp:Button ID="btnHinhAnhOpen" runat="server" Text="Xem hình ảnh" OnClick="btnHinhAnhOpen_Click" Visible="false" />
                    <asp:Button ID="btnHinhAnhClose" runat="server" Text="Ẩn hình ảnh" OnClick="btnHinhAnhClose_Click" Visible="false" />
                    <asp:Button ID="btnHienThiCauHoi" runat="server" Text="Quay lại danh sách câu hỏi" OnClick="btnHienThiCauHoi_Click" />
                </p>
                <div id="divHinhAnh" runat="server" visible="false">
                    <asp:DataList ID="DataListHinhAnh" runat="server" RepeatDirection="Horizontal">
                        <ItemTemplate>
                            <img alt="" src='data:image/png;base64,<%# Convert.ToBase64String((byte[])Eval("HinhAnh")) %>' /><br />
                            <%# Eval("GhiChu") %>
                        </ItemTemplate>
                    </asp:DataList>
                </div>
            </div>
            <div id="divThongTin" runat="server">
                <h3><asp:Label ID="lblTenKyThi" runat="server" /></h3>
                <p><asp:Label ID="lblTenDonViQuanLy" runat="server" /></p>
                <table>
                    <tr><td><asp:Label ID="lblHoTen" runat="server" /></td><td><asp:Label ID="lblPhongThi" runat="server" /></td>
                        <td><asp:Label ID="lblChucDanh" runat="server" /></td></tr>
                    <tr><td>Bắt đầu: <asp:Label ID="lblThoiGianBatDau" runat="server" /></td>
                        <td>Kết thúc: <asp:Label ID="lblThoiGianKetThuc" runat="server" /></td>
                        <td>Thời gian làm bài: <asp:Label ID="lblThoiGianLamBaiQuyDinh" runat="server" /></td></tr>
                    <tr><td>Tổng số câu hỏi: <asp:Label ID="lblTongSoCauHoi" runat="server" /></td>
                        <td>Đã trả lời: <asp:Label ID="lblDaTraLoi" runat="server" /></td>
                        <td>Chưa trả lời: <asp:Label ID="lblChuaTraLoi" runat="server" /></td></tr>
                </table>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
