<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.seallist" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>印章管理</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>印章管理</h1>
<p><a href="sealedit.aspx?t=add">用章申请</a></p>
<p><%= GetTopNavHtml() %></p>
<% if (GetRH("c") == "sygl") { %>
<form method="post" action="seallist.aspx?c=sygl">
<p>律师 <select name="lawyerid"><option value="0">全部</option><%= OutputLawyerOptions(UtilHelper.StrToInt(GetRH("lawyerid"), 0)) %></select>
印章类型 <select name="cate"><option value="">全部</option><%= OutputSealCatOptions(GetRH("cate")) %></select>
<input type="submit" value="统计" /></p>
</form>
<% } %>
<table border="1">
<tr><th>标题</th><th>印章类型</th><th>申请人</th><th>申请时间</th><th>状态</th><th>审批人</th><th>操作</th></tr>
<% foreach (var s in sealList) { %>
<tr>
<td><a href="sealview.aspx?sid=<%= s.sid %>"><%= HttpUtility.HtmlEncode(s.title) %></a></td>
<td><%= HttpUtility.HtmlEncode(s.sealcate) %></td>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(s.applicantlawyerid)) %></td>
<td><%= s.createtime.ToString("yyyy-MM-dd HH:mm") %></td>
<td><%= GetApprovedStatus(s.approved) %></td>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(s.approverid)) %></td>
<td><a href="sealview.aspx?sid=<%= s.sid %>">查看</a>
<a href="sealdoc.aspx?sid=<%= s.sid %>">用印文件</a>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %>
<a href="seallist.aspx?t=tgsp&amp;sid=<%= s.sid %>">通过</a>
<a href="sealyesno.aspx?t=yes&amp;sid=<%= s.sid %>">审批通过</a>
<a href="sealyesno.aspx?t=no&amp;sid=<%= s.sid %>">否决</a>
<a href="seallist.aspx?t=del&amp;sid=<%= s.sid %>" onclick="return confirm('确定删除？');">删除</a>
<% } %></td>
</tr>
<% } %>
</table>
<%= PagerHtml %>
</body>
</html>
