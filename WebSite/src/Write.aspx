<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Write.aspx.cs" Inherits="WebSite.Write" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>글 쓰기</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>제목 <asp:TextBox ID="subject" runat="server" /></p>
        <p>작성자 <asp:TextBox ID="writer" runat="server" /></p>
        <p>이메일 <asp:TextBox ID="email" runat="server" /></p>
        <p>비밀번호 <asp:TextBox ID="password" runat="server" TextMode="Password" /></p>
        <p><asp:TextBox ID="content" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></p>
        <asp:Button ID="writeAgree" runat="server" Text="글쓰기" OnClick="writeAgree_Click" />
        <asp:Button ID="cancel" runat="server" Text="취소" OnClick="cancel_Click" />
    </form>
</body>
</html>
