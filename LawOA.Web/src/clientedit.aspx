<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.clientedit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>客户</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑客户" : "新增客户" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="clientedit.aspx?t=<%= paget %>&amp;action=save&amp;cid=<%= pageid %>">
<p>客户名称 <input type="text" name="clientname" value="<%= HttpUtility.HtmlEncode(pageInfo.clientname) %>" /></p>
<p>联系人 <input type="text" name="clientlinkman" value="<%= HttpUtility.HtmlEncode(pageInfo.clientlinkman) %>" /></p>
<p>联系人手机 <input type="text" name="mobilelinkman" value="<%= HttpUtility.HtmlEncode(pageInfo.mobilelinkman) %>" /></p>
<p>法定代表人 <input type="text" name="legalrepresentative" value="<%= HttpUtility.HtmlEncode(pageInfo.legalrepresentative) %>" /></p>
<p>法定代表人手机 <input type="text" name="mobilelegalrepresentative" value="<%= HttpUtility.HtmlEncode(pageInfo.mobilelegalrepresentative) %>" /></p>
<p>地址 <input type="text" name="address" value="<%= HttpUtility.HtmlEncode(pageInfo.address) %>" /></p>
<p>电话 <input type="text" name="tel" value="<%= HttpUtility.HtmlEncode(pageInfo.tel) %>" /></p>
<p>传真 <input type="text" name="fax" value="<%= HttpUtility.HtmlEncode(pageInfo.fax) %>" /></p>
<p>邮箱 <input type="text" name="email" value="<%= HttpUtility.HtmlEncode(pageInfo.email) %>" /></p>
<p>备注 <textarea name="remark"><%= HttpUtility.HtmlEncode(pageInfo.remark) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
