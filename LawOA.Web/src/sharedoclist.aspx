<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.sharedoclist" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>共享文档</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>共享文档</h1>
<p><%= GetTopNavHtml() %></p>
<% if (psdid >= 0) { %><p><a href="sharedoclist.aspx?sdid=<%= psdid %>">返回上级目录</a></p><% } %>
<table border="1">
<tr><th>名称</th><th>大小</th><th>上传时间</th><th>操作</th></tr>
<% foreach (var d in docList) { %>
<tr><% if (d.isdir) { %><td>[目录] <a href="sharedoclist.aspx?sdid=<%= d.sdid %>"><%= HttpUtility.HtmlEncode(d.filename) %></a></td><td></td><% } else { %><td><a href="<%= d.filepath %>"><%= HttpUtility.HtmlEncode(d.filename) %></a></td><td><%= DisplayFileSize(d.filesize) %></td><% } %><td><%= d.createdate.ToString("yyyy-MM-dd HH:mm") %></td>
<td><% if (d.isdir && loginLawyer.userlevel >= UserLevelType.Partner) { %><a href="sharedocdir.aspx?t=edit&amp;sdid=<%= d.sdid %>">改名</a> <% } %><% if (loginLawyer.userlevel >= UserLevelType.Partner || (!d.isdir && d.lawyerid == loginLawyer.lid)) { %><a href="sharedoclist.aspx?t=del&amp;sdid=<%= d.sdid %>" onclick="return confirm('确定删除？');">删除</a><% } %></td></tr>
<% } %>
</table>
</body>
</html>
