<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caselist" %>
<%@ Import Namespace="LawOA.Core" %>
<script runat="server">
static readonly string[] SearchFields = { "serialnumber", "lawyerid", "catid", "stateid", "clientname", "opposingpartyname", "dateshouanstart", "dateshouanend" };
string Th(string field, string title)
{
    string q = GetThUrl(field) + "&vt=" + Server.UrlEncode(GetRH("vt")) + "&t=" + Server.UrlEncode(GetRH("t"));
    if (GetRH("action") == "search")
    {
        foreach (string n in SearchFields) { q += "&" + n + "=" + Server.UrlEncode(GetRH(n)); }
    }
    return "<a href=\"caselist.aspx" + HttpUtility.HtmlAttributeEncode(q) + "\">" + title + "</a>";
}
string V(string n) { return HttpUtility.HtmlAttributeEncode(GetRH(n)); }
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>案件管理</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= GetRH("vt") == "so" ? "搜索案件" : GetRH("vt") == "sp" ? "审批案件" : "案件管理" %></h1>
<p><a href="casecatsel.aspx">新增案件</a></p>
<% if (GetRH("vt") == "so") { %>
<form method="get" action="caselist.aspx">
<input type="hidden" name="action" value="search" /><input type="hidden" name="vt" value="so" />
<p>案件编号 <input type="text" name="serialnumber" value="<%= V("serialnumber") %>" />
律师 <select name="lawyerid"><option value="-1">全部</option><%= OutputLawyerOptions(UtilHelper.StrToInt(GetRH("lawyerid"), -1)) %></select>
类别 <select name="catid"><option value="-1">全部</option><%= OutputCateOptions(UtilHelper.StrToInt(GetRH("catid"), -1)) %></select>
状态 <select name="stateid"><option value="-1">全部</option><%= OutputStateOptions(UtilHelper.StrToInt(GetRH("stateid"), -1), UtilHelper.StrToInt(GetRH("catid"), -1)) %></select></p>
<p>委托人 <input type="text" name="clientname" value="<%= V("clientname") %>" />
对方当事人 <input type="text" name="opposingpartyname" value="<%= V("opposingpartyname") %>" /></p>
<p>新增日期 <input type="text" name="dateshouanstart" value="<%= V("dateshouanstart") %>" /> 至 <input type="text" name="dateshouanend" value="<%= V("dateshouanend") %>" /> (yyyy-MM-dd)
<input type="submit" value="搜索" /></p>
</form>
<% } %>
<% if (GetRH("vt") == "sp") { %>
<p><a href="caselist.aspx?action=viewsp&amp;vt=sp&amp;t=dsp">待审批</a>
<a href="caselist.aspx?action=viewsp&amp;vt=sp&amp;t=brsp">本人已审批</a>
<a href="caselist.aspx?action=viewsp&amp;vt=sp&amp;t=qtrsp">他人已审批</a>
<a href="caselist.aspx?action=viewsp&amp;vt=sp&amp;t=brfp">本人否批</a>
<a href="caselist.aspx?action=viewsp&amp;vt=sp&amp;t=qtrfp">他人否批</a></p>
<% } %>
<table border="1">
<tr><th><%= Th("serialnumber", "案件编号") %></th><th><%= Th("brief", "案由") %></th><th><%= Th("catid", "类别") %></th><th>委托人</th><th>对方当事人</th><th><%= Th("lawyerid", "主办律师") %></th><th>协办律师</th><th><%= Th("stateid", "状态") %></th><th><%= Th("approved", "审批") %></th><th>审批意见</th><th><%= Th("createtime", "新增时间") %></th><th>操作</th></tr>
<% foreach (var c in lawCaseList) { string code = CaseCatFirstLetter(GetCateName(c.catid)); %>
<tr><td><%= HttpUtility.HtmlEncode(c.serialnumber) %></td>
<td><a href="caseview_<%= code %>.aspx?cid=<%= c.cid %>"><%= HttpUtility.HtmlEncode(c.brief) %></a></td>
<td><%= HttpUtility.HtmlEncode(GetCateName(c.catid)) %></td>
<td><%= HttpUtility.HtmlEncode(GetClientName(c)) %></td>
<td><%= HttpUtility.HtmlEncode(c.opposingpartyname) %></td>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(c.lawyerid)) %></td>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(c.colawyerid)) %></td>
<td><%= GetStateName(c.stateid) %></td>
<td><%= GetApprovedStatus(c.approved) %> <%= HttpUtility.HtmlEncode(GetLawyerName(c.approverid)) %></td>
<td><%= HttpUtility.HtmlEncode(c.approvecomment) %></td>
<td><%= c.createtime.ToString("yyyy-MM-dd HH:mm") %></td>
<td><a href="caseview_<%= code %>.aspx?cid=<%= c.cid %>">查看</a>
<a href="caseedit_<%= code %>.aspx?t=edit&amp;cid=<%= c.cid %>">编辑</a>
<a href="casedoc.aspx?cid=<%= c.cid %>">文档</a>
<% if (loginLawyer.userlevel >= UserLevelType.Partner) { %><a href="caseyesno.aspx?cid=<%= c.cid %>">审批</a><% } %>
<a href="caselist.aspx?action=del&amp;cid=<%= c.cid %>" onclick="return confirm('确定删除？');">删除</a></td></tr>
<% } %>
</table>
<div><%= PagerHtml %></div>
</body>
</html>
