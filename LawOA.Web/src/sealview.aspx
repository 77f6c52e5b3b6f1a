<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.sealview" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用章申请</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= HttpUtility.HtmlEncode(pageInfo.title) %></h1>
<p>印章类型：<%= HttpUtility.HtmlEncode(pageInfo.sealcate) %></p>
<p>申请人：<%= HttpUtility.HtmlEncode(GetLawyerName(pageInfo.applicantlawyerid)) %></p>
<p>申请时间：<%= pageInfo.createtime.ToString("yyyy-MM-dd HH:mm") %></p>
<p>备注：<%= HttpUtility.HtmlEncode(pageInfo.remark) %></p>
<p>审批状态：<%= GetApprovedStatus(pageInfo.approved) %></p>
<% if (pageInfo.approved > 0) { %>
<p>审批人：<%= HttpUtility.HtmlEncode(GetLawyerName(pageInfo.approverid)) %></p>
<p>审批时间：<%= pageInfo.approvedtime.ToString("yyyy-MM-dd HH:mm") %></p>
<p>审批意见：<%= HttpUtility.HtmlEncode(pageInfo.approvecomment) %></p>
<% } %>
<h2>用印文件</h2>
<ul>
<% if (sealfile != "") { %><li><a href="<%= sealfilepath %>"><%= HttpUtility.HtmlEncode(sealfile) %></a></li><% } %>
<% foreach (var f in sealfiles) { %>
<li><a href="<%= f.filepath %>"><%= HttpUtility.HtmlEncode(f.filename) %></a> <%= f.filesize %> <%= f.uploaddate.ToString("yyyy-MM-dd HH:mm") %></li>
<% } %>
</ul>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %>
<p><a href="sealyesno.aspx?t=yes&amp;sid=<%= pageInfo.sid %>">审批通过</a> <a href="sealyesno.aspx?t=no&amp;sid=<%= pageInfo.sid %>">否决</a></p>
<% } %>
<p><a href="sealdoc.aspx?sid=<%= pageInfo.sid %>">用印文件</a> <a href="seallist.aspx">返回</a></p>
</body>
</html>
