<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.SessionManagement.Authentication.Modules.SignIn" %>
<html>
<head><title>Sign in</title></head>
<body>
  <form id="form1" runat="server">
    <table>
      <tr><td>Database</td><td><asp:TextBox id="dataBase" runat="server" /></td></tr>
      <tr><td>User</td><td><asp:TextBox id="userName" runat="server" /></td></tr>
      <tr><td>Password</td><td><asp:TextBox id="password" runat="server" TextMode="Password" /></td></tr>
      <tr><td></td><td><asp:Button id="signIn" runat="server" Text="Sign in" /></td></tr>
    </table>
    <asp:Label id="message" runat="server" />
  </form>
</body>
</html>
