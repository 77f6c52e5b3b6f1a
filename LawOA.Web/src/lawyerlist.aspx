<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.layerlist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>律师管理</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>律师管理</h1>
<p><a href="lawyeredit.aspx?t=add">新增律师</a></p>
<form method="post" action="lawyerlist.aspx?t=search">
<p>姓名 <input type="text" name="searchkw" value="<%= HttpUtility.HtmlEncode(LawOA.Core.RequestHelper.GetString("searchkw")) %>" /> <input type="submit" value="搜索" /></p>
</form>
<table border="1">
<tr><th>编号</th><th>姓名</th><th>拼音码</th><th>级别</th><th>手机</th><th>状态</th><th>最后登录</th><th>操作</th></tr>
<% foreach (var l in lawyerList) { %>
<tr>
<td><%= l.lid %></td>
<td><a href="lawyerview.aspx?lid=<%= l.lid %>"><%= HttpUtility.HtmlEncode(l.username) %></a></td>
<td><%= GetSpellCode(l.username) %></td>
<td><%= LawyerLevelView(l.userlevel) %></td>
<td><%= HttpUtility.HtmlEncode(l.mobile) %></td>
<td><%= l.leavepost ? "离职" : "在职" %></td>
<td><%= l.lastlogintime.ToString("yyyy-MM-dd HH:mm") %></td>
<td><a href="lawyeredit.aspx?t=edit&amp;lid=<%= l.lid %>">编辑</a>
<a href="lawyerlist.aspx?t=resetpwd&amp;lid=<%= l.lid %>" onclick="return confirm('重置密码为888888？');">重置密码</a>
<a href="lawyerlist.aspx?t=del&amp;lid=<%= l.lid %>" onclick="return confirm('确定删除？');">删除</a></td>
</tr>
<% } %>
</table>
<%= PagerHtml %>
</body>
</html>
