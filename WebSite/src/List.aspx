<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="WebSite.List" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>글 목록</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DataList ID="DataList1" runat="server">
            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("Subject")) %> - <%# HttpUtility.HtmlEncode(Eval("Writer")) %></ItemTemplate>
        </asp:DataList>
        <a href="Write.aspx">글 쓰기</a>
    </form>
</body>
</html>
