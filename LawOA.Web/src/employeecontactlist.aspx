<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.employeecontactlist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>内部通讯录</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>内部通讯录</h1>
<p><%= GetTopNavHtml() %></p>
<table border="1">
<tr><th>姓名</th><th>性别</th><th>部门</th><th>职务</th><th>手机</th><th>电话</th><th>QQ</th><th>微信</th><th>邮箱</th><th>更新时间</th></tr>
<% foreach (var ec in ecList) { %>
<tr>
<td><%= HttpUtility.HtmlEncode(GetLawyerName(ec.lawyerid)) %></td>
<td><%= HttpUtility.HtmlEncode(ec.sex) %></td>
<td><%= HttpUtility.HtmlEncode(ec.department) %></td>
<td><%= HttpUtility.HtmlEncode(ec.position) %></td>
<td><%= HttpUtility.HtmlEncode(ec.mobilephone) %></td>
<td><%= HttpUtility.HtmlEncode(ec.telphone) %></td>
<td><%= HttpUtility.HtmlEncode(ec.qqnumber) %></td>
<td><%= HttpUtility.HtmlEncode(ec.wxnumber) %></td>
<td><%= HttpUtility.HtmlEncode(ec.email) %></td>
<td><%= ec.updatedate.ToString("yyyy-MM-dd") %></td>
</tr>
<% } %>
</table>
<%= PagerHtml %>
</body>
</html>
