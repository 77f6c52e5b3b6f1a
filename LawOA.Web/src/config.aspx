<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.config" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统设置</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>系统设置</h1>
<form method="post" action="config.aspx?action=save">
<p>公共登陆密钥 <input type="text" name="publickey" value="<%= HttpUtility.HtmlEncode(configInfo.PublicLoginKey) %>" /></p>
<p>系统名称 <input type="text" name="SysTitle" value="<%= HttpUtility.HtmlEncode(configInfo.SysTitle) %>" /></p>
<p>系统简称 <input type="text" name="SysShortTitle" value="<%= HttpUtility.HtmlEncode(configInfo.SysShortTitle) %>" /></p>
<p>登陆页标题 <input type="text" name="LoginTitle" value="<%= HttpUtility.HtmlEncode(configInfo.LoginTitle) %>" /></p>
<p>案件编号前缀 <input type="text" name="CaseSNPrestr" value="<%= HttpUtility.HtmlEncode(configInfo.CaseSNPrestr) %>" /></p>
<p>发送消息安全码 <input type="text" name="SendMsgSafeCode" value="<%= HttpUtility.HtmlEncode(configInfo.SendMsgSafeCode) %>" /></p>
<p>选择年份自 <input type="text" name="StartSelectYear" value="<%= configInfo.StartSelectYear %>" /> 至 <input type="text" name="EndSelectYear" value="<%= configInfo.EndSelectYear %>" /></p>
<p>用章类型 <input type="text" name="SealCate" value="<%= HttpUtility.HtmlEncode(configInfo.SealCate) %>" /></p>
<p>请假类型 <input type="text" name="VacateCate" value="<%= HttpUtility.HtmlEncode(configInfo.VacateCate) %>" /></p>
<p>发票类型 <input type="text" name="InvoicCate" value="<%= HttpUtility.HtmlEncode(configInfo.InvoicCate) %>" /></p>
<p>收入类型 <input type="text" name="IncomeCate" value="<%= HttpUtility.HtmlEncode(configInfo.IncomeCate) %>" /></p>
<p>支出类型 <input type="text" name="ExpenseCate" value="<%= HttpUtility.HtmlEncode(configInfo.ExpenseCate) %>" /></p>
<p>收支方式 <input type="text" name="IEModeCate" value="<%= HttpUtility.HtmlEncode(configInfo.IEModeCate) %>" /></p>
<p>类型之间以 | 分隔</p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
