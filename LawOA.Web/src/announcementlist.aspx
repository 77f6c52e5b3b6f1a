<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.AnnouncementList" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>通知公告</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>通知公告</h1>
<p><%= GetTopNavHtml() %></p>
<table border="1">
<tr><th>标题</th><th>发布人</th><th>发布时间</th><th>排序</th><% if (loginLawyer.userlevel >= UserLevelType.Partner) { %><th>操作</th><% } %></tr>
<% foreach (var a in announList) { %>
<tr><td><a href="announcementview.aspx?aid=<%= a.aid %>"><%= HttpUtility.HtmlEncode(a.title) %></a></td><td><%= HttpUtility.HtmlEncode(GetLawyerName(a.lawyerid)) %></td><td><%= a.pubdate.ToString("yyyy-MM-dd HH:mm") %></td><td><%= a.topnum %></td>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %><td><a href="announcementedit.aspx?t=edit&amp;aid=<%= a.aid %>">编辑</a> <a href="announcementlist.aspx?t=del&amp;aid=<%= a.aid %>" onclick="return confirm('确定删除？');">删除</a></td><% } %></tr>
<% } %>
</table>
<div><%= PagerHtml %></div>
</body>
</html>
