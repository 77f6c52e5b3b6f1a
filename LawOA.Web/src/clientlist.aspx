<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.clientlist" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>客户管理</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>客户管理</h1>
<p><a href="clientedit.aspx?t=add">新增客户</a></p>
<form method="post" action="clientlist.aspx?t=search">
<p>客户名称 <input type="text" name="searchkw" value="<%= HttpUtility.HtmlEncode(RequestHelper.GetString("searchkw")) %>" /> <input type="submit" value="搜索" /></p>
</form>
<table border="1">
<tr><th><a href="clientlist.aspx<%= GetThUrl("cid") %>">编号</a></th><th><a href="clientlist.aspx<%= GetThUrl("clientname") %>">客户名称</a></th><th>联系人</th><th>联系人手机</th><th>电话</th><th>录入人</th><th><a href="clientlist.aspx<%= GetThUrl("createtime") %>">录入时间</a></th><th>操作</th></tr>
<% foreach (var c in clientList) { %>
<tr><td><%= c.cid %></td><td><a href="clientview.aspx?cid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.clientname) %></a></td><td><%= HttpUtility.HtmlEncode(c.clientlinkman) %></td><td><%= HttpUtility.HtmlEncode(c.mobilelinkman) %></td><td><%= HttpUtility.HtmlEncode(c.tel) %></td><td><%= HttpUtility.HtmlEncode(c.creator) %></td><td><%= c.createtime.ToString("yyyy-MM-dd") %></td>
<td><a href="clientedit.aspx?t=edit&amp;cid=<%= c.cid %>">编辑</a> <a href="clientlist.aspx?t=del&amp;cid=<%= c.cid %>" onclick="return confirm('确定删除？');">删除</a></td></tr>
<% } %>
</table>
<div><%= PagerHtml %></div>
</body>
</html>
