<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebSite._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>게시판</title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="List.aspx">글 목록</a> | <a href="Write.aspx">글 쓰기</a>
    </form>
</body>
</html>
