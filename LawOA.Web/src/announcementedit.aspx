<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.announcementedit" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>通知公告</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑通知公告" : "发布通知公告" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="announcementedit.aspx?t=<%= paget %>&amp;action=save&amp;aid=<%= pageid %>">
<p>标题 <input type="text" name="title" value="<%= HttpUtility.HtmlEncode(pageInfo.title) %>" /></p>
<p>排序（小的在前） <input type="text" name="topnum" value="<%= pageInfo.topnum %>" /></p>
<p>内容 <textarea id="editorcontent" runat="server" rows="12" cols="80"></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
