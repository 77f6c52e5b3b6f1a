<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.vacatelist" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>请假管理</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>请假管理</h1>
<p><%= GetTopNavHtml() %></p>
<table border="1">
<tr><th>申请人</th><th>请假类型</th><th>开始</th><th>结束</th><th>天数</th><th>申请时间</th><th>状态</th><th>审批人</th><th>操作</th></tr>
<% foreach (var v in vacateList) { %>
<tr>
<td><%= HttpUtility.HtmlEncode(v.lawyername) %></td>
<td><%= HttpUtility.HtmlEncode(v.vcate) %></td>
<td><%= v.startdate.ToString("yyyy-MM-dd") %> <%= v.startapm == "am" ? "上午" : "下午" %></td>
<td><%= v.enddate.ToString("yyyy-MM-dd") %> <%= v.endapm == "am" ? "上午" : "下午" %></td>
<td><%= HttpUtility.HtmlEncode(v.daynums) %></td>
<td><%= v.pubdate.ToString("yyyy-MM-dd HH:mm") %></td>
<td><%= GetApprovedStatus(v.approved) %></td>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(v.approverid)) %></td>
<td><a href="vacateview.aspx?vid=<%= v.vid %>">查看</a>
<a href="vacateedit.aspx?t=edit&amp;vid=<%= v.vid %>">编辑</a>
<a href="vacatelist.aspx?t=del&amp;vid=<%= v.vid %>" onclick="return confirm('确定删除？');">删除</a>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %>
<a href="vacatelist.aspx?t=tgsp&amp;vid=<%= v.vid %>">通过</a>
<a href="vacateyesno.aspx?t=yes&amp;vid=<%= v.vid %>">审批通过</a>
<a href="vacateyesno.aspx?t=no&amp;vid=<%= v.vid %>">否决</a>
<% } %></td>
</tr>
<% } %>
</table>
<%= PagerHtml %>
</body>
</html>
