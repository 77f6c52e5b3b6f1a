<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.announcementview" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>通知公告</title></head>
<body>
<%= OutputLeftMenu() %>
<% if (pageInfo != null) { %>
<h1><%= HttpUtility.HtmlEncode(pageInfo.title) %></h1>
<p>发布时间：<%= pageInfo.pubdate.ToString("yyyy-MM-dd HH:mm") %></p>
<div><%= pageInfo.content %></div>
<% } %>
<p><a href="announcementlist.aspx">返回</a></p>
</body>
</html>
