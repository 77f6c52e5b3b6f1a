<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.index" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(OAConfig.SysTitle) %> 系统首页</title></head>
<body>
<%= OutputLeftMenu() %>
<p>当前用户：<%= HttpUtility.HtmlEncode(loginLawyer.username) %> <a href="logout.aspx">退出</a></p>
<%
    var noApprovedCases = pageInfo.NoApprovedCaseList;
    var noGuidangCases = pageInfo.NoGuidangCaseList;
    var noApprovedSeals = pageInfo.NoApprovedSealList;
    var flgwCases = pageInfo.FlgwRemindList;
%>
<h2>统计</h2>
<ul>
<li>全部案件：<%= pageInfo.TotalCaseCount %></li>
<li>当年案件：<%= pageInfo.YearCaseCount %></li>
<li>全部客户：<%= pageInfo.TotalClientCount %></li>
<li>当年新增客户：<%= pageInfo.YearClientCount %></li>
<li>未审批案件：<%= pageInfo.NoApprovedCaseCount %></li>
<li>未归档案件：<%= pageInfo.NoGuidangCaseCount %></li>
<li>未审批用章申请：<%= pageInfo.NoApprovedSealCount %></li>
<li>未审批请假申请：<%= pageInfo.NoApprovedVacateCount %></li>
<li>未开票申请：<%= pageInfo.NoApprovedInvoiceCount %></li>
<li>即将到期的法律顾问：<%= pageInfo.FlgwRemindCount %></li>
</ul>
<h2>消息提醒</h2>
<ul>
<% foreach (var rd in pageInfo.RemindList) { %>
<li><%= rd.RemindMsg %> <% if (rd.ViewUrl != "") { %><a href="<%= rd.ViewUrl %>">查看</a><% } else { %><a href="caseview_<%= CaseCatFirstLetter(GetCateName(rd.catid)) %>.aspx?cid=<%= rd.cid %>">查看</a><% } %></li>
<% } %>
</ul>
<h2>未审批案件</h2>
<ul>
<% foreach (var c in noApprovedCases) { %>
<li><%= HttpUtility.HtmlEncode(c.serialnumber) %> <a href="caseview_<%= CaseCatFirstLetter(GetCateName(c.catid)) %>.aspx?cid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.brief) %></a> <%= HttpUtility.HtmlEncode(GetLawyerName(c.lawyerid)) %> <a href="caseyesno.aspx?cid=<%= c.cid %>">审批</a></li>
<% } %>
</ul>
<h2>未归档案件</h2>
<ul>
<% foreach (var c in noGuidangCases) { %>
<li><a href="caseview_<%= CaseCatFirstLetter(GetCateName(c.catid)) %>.aspx?cid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.brief) %></a></li>
<% } %>
</ul>
<h2>未审批用章申请</h2>
<ul>
<% foreach (var s in noApprovedSeals) { %>
<li><a href="sealview.aspx?sid=<%= s.sid %>"><%= HttpUtility.HtmlEncode(s.title) %></a> <a href="sealyesno.aspx?sid=<%= s.sid %>">审批</a></li>
<% } %>
</ul>
<h2>即将到期的法律顾问</h2>
<ul>
<% foreach (var c in flgwCases) { %>
<li><a href="caseview_flgw.aspx?cid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.brief) %></a> 到期：<%= pageInfo.GetFlgwEnddate(c) %></li>
<% } %>
</ul>
<h2>最新公告</h2>
<ul>
<% foreach (var a in pageInfo.LatestAnnouncementList) { %>
<li><a href="announcementview.aspx?aid=<%= a.aid %>"><%= HttpUtility.HtmlEncode(a.title) %></a> <%= a.pubdate.ToString("yyyy-MM-dd") %></li>
<% } %>
</ul>
</body>
</html>
