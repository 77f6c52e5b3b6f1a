<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(OAConfig.LoginTitle) %> 登录</title></head>
<body>
<h1><%= HttpUtility.HtmlEncode(OAConfig.LoginTitle) %></h1>
<form method="post" action="login.aspx?action=login">
<p>用户名 <input type="text" name="username" /></p>
<p>密码 <input type="password" name="userpassword" /></p>
<p>公共密钥 <input type="password" name="PublicLoginKey" /></p>
<p><input type="submit" value="登录" /></p>
</form>
</body>
</html>
