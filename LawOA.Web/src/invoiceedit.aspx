<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.invoiceedit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>发票</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑开票申请" : "申请开票" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="invoiceedit.aspx?t=<%= paget %>&amp;action=save&amp;iid=<%= pageid %>">
<p>用途 <input type="text" name="purpose" value="<%= HttpUtility.HtmlEncode(pageInfo.purpose) %>" /></p>
<p>金额 <input type="text" name="moneycount" value="<%= pageInfo.moneycount %>" /> 元</p>
<p>类型 <select name="icate"><%= OutputInvoicCatOptions(pageInfo.icate) %></select></p>
<p>抬头 <input type="text" name="title" value="<%= HttpUtility.HtmlEncode(pageInfo.title) %>" /></p>
<p>纳税人识别号 <input type="text" name="taxpayernumber" value="<%= HttpUtility.HtmlEncode(pageInfo.taxpayernumber) %>" /></p>
<p>开户行 <input type="text" name="bankofdeposit" value="<%= HttpUtility.HtmlEncode(pageInfo.bankofdeposit) %>" /></p>
<p>账号 <input type="text" name="bankaccount" value="<%= HttpUtility.HtmlEncode(pageInfo.bankaccount) %>" /></p>
<p>地址 <input type="text" name="address" value="<%= HttpUtility.HtmlEncode(pageInfo.address) %>" /></p>
<p>电话 <input type="text" name="tel" value="<%= HttpUtility.HtmlEncode(pageInfo.tel) %>" /></p>
<p>备注 <textarea name="remark"><%= HttpUtility.HtmlEncode(pageInfo.remark) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
