<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.clientview" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>客户</title></head>
<body>
<%= OutputLeftMenu() %>
<% if (clientInfo != null) { %>
<h1><%= HttpUtility.HtmlEncode(clientInfo.clientname) %></h1>
<p>联系人：<%= HttpUtility.HtmlEncode(clientInfo.clientlinkman) %></p>
<p>联系人手机：<%= HttpUtility.HtmlEncode(clientInfo.mobilelinkman) %></p>
<p>法定代表人：<%= HttpUtility.HtmlEncode(clientInfo.legalrepresentative) %></p>
<p>法定代表人手机：<%= HttpUtility.HtmlEncode(clientInfo.mobilelegalrepresentative) %></p>
<p>地址：<%= HttpUtility.HtmlEncode(clientInfo.address) %></p>
<p>电话：<%= HttpUtility.HtmlEncode(clientInfo.tel) %></p>
<p>传真：<%= HttpUtility.HtmlEncode(clientInfo.fax) %></p>
<p>邮箱：<%= HttpUtility.HtmlEncode(clientInfo.email) %></p>
<p>录入人：<%= HttpUtility.HtmlEncode(clientInfo.creator) %> <%= clientInfo.createtime.ToString("yyyy-MM-dd HH:mm") %></p>
<p>备注：<%= HttpUtility.HtmlEncode(clientInfo.remark) %></p>
<p><a href="clientedit.aspx?t=edit&amp;cid=<%= clientInfo.cid %>">编辑</a> <a href="clientlist.aspx">返回</a></p>
<% } %>
</body>
</html>
