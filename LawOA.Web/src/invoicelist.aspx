<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.invoicelist" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>发票管理</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>发票管理</h1>
<p><%= GetTopNavHtml() %></p>
<table border="1">
<tr><th>抬头</th><th>类型</th><th>金额</th><th>用途</th><th>律师</th><th>日期</th><th>开票</th><th>操作</th></tr>
<% foreach (var inv in invoList) { %>
<tr><td><a href="invoiceview.aspx?iid=<%= inv.iid %>"><%= HttpUtility.HtmlEncode(inv.title) %></a></td><td><%= HttpUtility.HtmlEncode(inv.icate) %></td>
<td><%= inv.moneycount %></td><td><%= HttpUtility.HtmlEncode(inv.purpose) %></td><td><%= HttpUtility.HtmlEncode(GetLawyerName(inv.lawyerid)) %></td>
<td><%= inv.pubdate.ToString("yyyy-MM-dd") %></td><td><%= GetOpenedInfo(inv) %></td>
<td><a href="invoiceedit.aspx?t=edit&amp;iid=<%= inv.iid %>">编辑</a>
<a href="invoicelist.aspx?t=del&amp;iid=<%= inv.iid %>">删除</a>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %><a href="invoicelist.aspx?t=kpok&amp;iid=<%= inv.iid %>">已开票</a>
<a href="invoicelist.aspx?t=kpno&amp;iid=<%= inv.iid %>">不开票</a><% } %></td></tr>
<% } %>
</table>
<p><%= PagerHtml %></p>
</body>
</html>
