<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.vacateview" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>请假申请</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>请假申请</h1>
<p>申请人：<%= HttpUtility.HtmlEncode(pageInfo.lawyername) %></p>
<p>请假类型：<%= HttpUtility.HtmlEncode(pageInfo.vcate) %></p>
<p>开始：<%= pageInfo.startdate.ToString("yyyy-MM-dd") %> <%= pageInfo.startapm == "am" ? "上午" : "下午" %></p>
<p>结束：<%= pageInfo.enddate.ToString("yyyy-MM-dd") %> <%= pageInfo.endapm == "am" ? "上午" : "下午" %></p>
<p>天数：<%= HttpUtility.HtmlEncode(pageInfo.daynums) %></p>
<p>事由：<%= HttpUtility.HtmlEncode(pageInfo.reason) %></p>
<p>申请时间：<%= pageInfo.pubdate.ToString("yyyy-MM-dd HH:mm") %></p>
<p>审批状态：<%= GetApprovedStatus(pageInfo.approved) %></p>
<% if (pageInfo.approved > 0) { %>
<p>审批人：<%= HttpUtility.HtmlEncode(GetLawyerName(pageInfo.approverid)) %></p>
<p>审批时间：<%= EchoDateTime(pageInfo.approvedtime, "yyyy-MM-dd HH:mm") %></p>
<p>审批意见：<%= HttpUtility.HtmlEncode(pageInfo.approvecomment) %></p>
<% } %>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %>
<p><a href="vacateyesno.aspx?t=yes&amp;vid=<%= pageInfo.vid %>">审批通过</a> <a href="vacateyesno.aspx?t=no&amp;vid=<%= pageInfo.vid %>">否决</a></p>
<% } %>
<p><a href="vacatelist.aspx">返回</a></p>
</body>
</html>
