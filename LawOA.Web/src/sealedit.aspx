<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.sealedit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用章申请</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑用章申请" : "新增用章申请" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="sealedit.aspx?t=<%= paget %>&amp;action=save&amp;sid=<%= pageid %>">
<p>标题 <input type="text" name="title" value="<%= HttpUtility.HtmlEncode(pageInfo.title) %>" /></p>
<p>印章类型 <select name="sealcate"><%= OutputSealCatOptions(pageInfo.sealcate) %></select></p>
<p>备注 <textarea name="remark"><%= HttpUtility.HtmlEncode(pageInfo.remark) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% if (paget == "edit") { %><p><a href="sealdoc.aspx?sid=<%= pageid %>">用印文件</a></p><% } %>
<% } %>
</body>
</html>
