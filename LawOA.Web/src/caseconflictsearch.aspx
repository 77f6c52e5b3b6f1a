<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseconflictsearch" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>冲突检索</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>冲突检索</h1>
<form method="get" action="caseconflictsearch.aspx">
<input type="hidden" name="action" value="ctso" />
<p>对方当事人 <input type="text" name="ctopposingpartyname" value="<%= HttpUtility.HtmlAttributeEncode(RequestHelper.GetString("ctopposingpartyname")) %>" />
<input type="submit" value="检索" /></p>
</form>
<table border="1">
<tr><th><a href="caseconflictsearch.aspx<%= HttpUtility.HtmlAttributeEncode(GetThUrl("serialnumber")) %>">案件编号</a></th><th><a href="caseconflictsearch.aspx<%= HttpUtility.HtmlAttributeEncode(GetThUrl("brief")) %>">案由</a></th><th>类别</th><th>委托人</th><th>对方当事人</th><th>主办律师</th><th>状态</th><th><a href="caseconflictsearch.aspx<%= HttpUtility.HtmlAttributeEncode(GetThUrl("createtime")) %>">新增时间</a></th></tr>
<% foreach (var c in lawCaseList) { %>
<tr><td><%= HttpUtility.HtmlEncode(c.serialnumber) %></td>
<td><a href="caseview_<%= CaseCatFirstLetter(GetCateName(c.catid)) %>.aspx?cid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.brief) %></a></td>
<td><%= HttpUtility.HtmlEncode(GetCateName(c.catid)) %></td>
<td><%= HttpUtility.HtmlEncode(GetClientName(c)) %></td>
<td><%= HttpUtility.HtmlEncode(c.opposingpartyname) %></td>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(c.lawyerid)) %></td>
<td><%= HttpUtility.HtmlEncode(GetStateName(c.stateid)) %></td>
<td><%= c.createtime.ToString("yyyy-MM-dd HH:mm") %></td></tr>
<% } %>
</table>
<div><%= PagerHtml %></div>
</body>
</html>
