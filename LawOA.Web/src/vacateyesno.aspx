<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.vacateyesno" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>审批请假申请</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "no" ? "否决请假申请" : "通过请假申请" %></h1>
<% if (pageInfo != null) { %>
<p>申请人：<%= HttpUtility.HtmlEncode(pageInfo.lawyername) %></p>
<p>请假类型：<%= HttpUtility.HtmlEncode(pageInfo.vcate) %> <%= pageInfo.startdate.ToString("yyyy-MM-dd") %> - <%= pageInfo.enddate.ToString("yyyy-MM-dd") %> <%= HttpUtility.HtmlEncode(pageInfo.daynums) %></p>
<p>事由：<%= HttpUtility.HtmlEncode(pageInfo.reason) %></p>
<p>审批状态：<%= GetApprovedStatus(pageInfo.approved) %></p>
<form method="post" action="vacateyesno.aspx?t=<%= paget %>&amp;action=save&amp;vid=<%= pageid %>">
<p>审批意见 <textarea name="approvecomment"><%= HttpUtility.HtmlEncode(pageInfo.approvecomment) %></textarea></p>
<p><input type="submit" value="<%= paget == "no" ? "否决" : "通过" %>" /></p>
</form>
<% } %>
</body>
</html>
