<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.modifypwd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>修改密码</h1>
<form method="post" action="modifypwd.aspx?action=modpwd">
<p>当前密码 <input type="password" name="currentpwd" /></p>
<p>新密码 <input type="password" name="newpwd" /></p>
<p>确认新密码 <input type="password" name="renewpwd" /></p>
<p><input type="submit" value="修改" /></p>
</form>
</body>
</html>
