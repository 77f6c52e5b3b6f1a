<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.casecatsel" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>新增案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>选择案件类别</h1>
<ul>
<% foreach (var c in cates) { %>
<li><a href="caseedit_<%= CaseCatFirstLetter(c.catname) %>.aspx?t=add&amp;catid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.catname) %></a></li>
<% } %>
</ul>
</body>
</html>
