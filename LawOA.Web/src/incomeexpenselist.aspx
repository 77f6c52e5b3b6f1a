<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.incomeexpenselist" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= ietype == 1 ? "收入管理" : "支出管理" %></title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= ietype == 1 ? "收入管理" : "支出管理" %></h1>
<p><%= GetTopNavHtml() %></p>
<table border="1">
<tr><th>类别</th><th>方式</th><th>金额</th><th>案件</th><th>客户</th><th>律师</th><th>日期</th><th>备注</th><th>确认</th><th>操作</th></tr>
<% foreach (var ie in ieList) { %>
<tr><td><%= HttpUtility.HtmlEncode(ie.iecate) %></td><td><%= HttpUtility.HtmlEncode(ie.iemode) %></td><td><%= ie.moneycount %></td>
<td><%= HttpUtility.HtmlEncode(GetLawCaseBrief(ie.caseid)) %></td><td><%= HttpUtility.HtmlEncode(GetClientName(ie.clientid)) %></td>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(ie.lawyerid)) %></td><td><%= ie.pubdate.ToString("yyyy-MM-dd") %></td>
<td><%= HttpUtility.HtmlEncode(ie.remark) %></td><td><%= GetVerifyInfo(ie) %></td>
<td><a href="incomeexpenseedit.aspx?t=edit&amp;ietype=<%= ietype %>&amp;ieid=<%= ie.ieid %>">编辑</a>
<a href="incomeexpenselist.aspx?t=del&amp;ietype=<%= ietype %>&amp;ieid=<%= ie.ieid %>">删除</a>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %><a href="incomeexpenselist.aspx?t=qrok&amp;ietype=<%= ietype %>&amp;ieid=<%= ie.ieid %>"><%= ietype == 1 ? "确认已到账" : "确认已支出" %></a>
<a href="incomeexpenselist.aspx?t=qrno&amp;ietype=<%= ietype %>&amp;ieid=<%= ie.ieid %>"><%= ietype == 1 ? "确认未到账" : "确认未支出" %></a><% } %></td></tr>
<% } %>
</table>
<p><%= PagerHtml %></p>
</body>
</html>
