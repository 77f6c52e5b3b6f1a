<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.welcome" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(OAConfig.SysTitle) %> 系统首页</title></head>
<body>
<%= OutputLeftMenu() %>
<p>当前用户：<%= HttpUtility.HtmlEncode(loginLawyer.username) %> <a href="logout.aspx">退出</a></p>
<h2>消息提醒</h2>
<ul>
<% foreach (var rd in pageInfo.RemindList) { %>
<li><%= rd.RemindMsg %> <% if (rd.ViewUrl != "") { %><a href="<%= rd.ViewUrl %>">查看</a><% } else { %><a href="caseview_<%= CaseCatFirstLetter(GetCateName(rd.catid)) %>.aspx?cid=<%= rd.cid %>">查看</a><% } %></li>
<% } %>
</ul>
<h2>我的未审批案件</h2>
<ul>
<% foreach (var c in pageInfo.NoApprovedCaseList) { %>
<li><%= HttpUtility.HtmlEncode(c.serialnumber) %> <a href="caseview_<%= CaseCatFirstLetter(GetCateName(c.catid)) %>.aspx?cid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.brief) %></a></li>
<% } %>
</ul>
<h2>我的未审批用章申请</h2>
<ul>
<% foreach (var s in pageInfo.NoApprovedSealList) { %>
<li><a href="sealview.aspx?sid=<%= s.sid %>"><%= HttpUtility.HtmlEncode(s.title) %></a></li>
<% } %>
</ul>
<h2>最近系统公告</h2>
<ul>
<% foreach (var a in pageInfo.LatestAnnouncementList) { %>
<li><a href="announcementview.aspx?aid=<%= a.aid %>"><%= HttpUtility.HtmlEncode(a.title) %></a> <%= a.pubdate.ToString("yyyy-MM-dd") %></li>
<% } %>
</ul>
</body>
</html>
