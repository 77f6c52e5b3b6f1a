<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.incomeexpenseedit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= ietype == 1 ? "收入" : "支出" %></title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑" : "新增" %><%= ietype == 1 ? "收入" : "支出" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="incomeexpenseedit.aspx?t=<%= paget %>&amp;action=save&amp;ietype=<%= ietype %>&amp;ieid=<%= pageid %>">
<p>类别 <select name="iecate"><%= OutputIeCateOptions(pageInfo.iecate, ietype) %></select></p>
<p>方式 <select name="iemode"><%= OutputIEModeOptions(pageInfo.iemode) %></select></p>
<p>金额 <input type="text" name="moneycount" value="<%= pageInfo.moneycount %>" /> 元</p>
<p>案件 <select name="caseid"><option value="0">无</option><%= OutputLawCaseOptions(pageInfo.caseid) %></select></p>
<p>客户 <select name="clientid"><option value="0">无</option><%= OutputClientOptions(pageInfo.clientid) %></select></p>
<p>备注 <textarea name="remark"><%= HttpUtility.HtmlEncode(pageInfo.remark) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
