<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseyesno" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>审批案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>审批案件</h1>
<% if (pageInfo != null) { string code = CaseCatFirstLetter(GetCateName(pageInfo.catid)); %>
<table border="1">
<tr><th>案件编号</th><td><%= HttpUtility.HtmlEncode(pageInfo.serialnumber) %></td></tr>
<tr><th>案由</th><td><a href="caseview_<%= code %>.aspx?cid=<%= pageInfo.cid %>"><%= HttpUtility.HtmlEncode(pageInfo.brief) %></a></td></tr>
<tr><th>类别</th><td><%= HttpUtility.HtmlEncode(GetCateName(pageInfo.catid)) %></td></tr>
<tr><th>主办律师</th><td><%= HttpUtility.HtmlEncode(GetLawyerName(pageInfo.lawyerid)) %></td></tr>
<tr><th>委托人</th><td><%= HttpUtility.HtmlEncode(pageInfo.clientid <= 0 ? pageInfo.clientname : GetClientName(pageInfo.clientid)) %></td></tr>
<tr><th>对方当事人</th><td><%= HttpUtility.HtmlEncode(pageInfo.opposingpartyname) %></td></tr>
<tr><th>状态</th><td><%= HttpUtility.HtmlEncode(GetStateName(pageInfo.stateid)) %> <%= GetApprovedStatus(pageInfo.approved) %></td></tr>
<tr><th>审批意见</th><td><%= HttpUtility.HtmlEncode(pageInfo.approvecomment) %></td></tr>
</table>
<p><a href="caseyesno.aspx?action=tgsp&amp;cid=<%= pageInfo.cid %>">通过审批</a>
<a href="caseyesno.aspx?action=del&amp;cid=<%= pageInfo.cid %>" onclick="return confirm('确定删除？');">删除</a></p>
<form method="post" action="caseyesno.aspx?action=savefp&amp;cid=<%= pageInfo.cid %>">
<p>否批意见 <textarea name="approvecomment"><%= HttpUtility.HtmlEncode(pageInfo.approvecomment) %></textarea></p>
<p><input type="submit" value="否批" /></p>
</form>
<% } %>
</body>
</html>
