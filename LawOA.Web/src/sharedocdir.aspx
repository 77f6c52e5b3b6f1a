<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.sharedocdir" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>目录</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "修改目录" : "新建目录" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="sharedocdir.aspx?t=<%= paget %>&amp;action=save&amp;sdid=<%= pageid %>">
<p>目录名称 <input type="text" name="filename" value="<%= HttpUtility.HtmlEncode(pageInfo.filename) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
