<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.sealyesno" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>审批用章申请</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "no" ? "否决用章申请" : paget == "yes" ? "通过用章申请" : "审批用章申请" %></h1>
<% if (pageInfo != null) { %>
<p>标题：<a href="sealview.aspx?sid=<%= pageInfo.sid %>"><%= HttpUtility.HtmlEncode(pageInfo.title) %></a></p>
<p>印章类型：<%= HttpUtility.HtmlEncode(pageInfo.sealcate) %></p>
<p>申请人：<%= HttpUtility.HtmlEncode(GetLawyerName(pageInfo.applicantlawyerid)) %></p>
<p>审批状态：<%= GetApprovedStatus(pageInfo.approved) %></p>
<% if (paget != "yes" && paget != "no") { %>
<p><a href="sealyesno.aspx?t=yes&amp;sid=<%= pageid %>">通过</a> <a href="sealyesno.aspx?t=no&amp;sid=<%= pageid %>">否决</a></p>
<% } else { %>
<form method="post" action="sealyesno.aspx?t=<%= paget %>&amp;action=save&amp;sid=<%= pageid %>">
<p>审批意见 <textarea name="approvecomment"><%= HttpUtility.HtmlEncode(pageInfo.approvecomment) %></textarea></p>
<p><input type="submit" value="<%= paget == "no" ? "否决" : "通过" %>" /></p>
</form>
<% } %>
<% } %>
</body>
</html>
