<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseedit_qt" %>
<!-- #include file="caseedit.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>其他案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑" : "新增" %><%= HttpUtility.HtmlEncode(currentCate.catname) %>案件</h1>
<form method="post" action="caseedit_qt.aspx?t=<%= paget %>&amp;action=save&amp;cid=<%= pageid %>&amp;catid=<%= currentCate.cid %>">
<p>案由 <%= T("brief", pageInfo.brief) %></p>
<p>主办律师 <select name="lawyerid"><%= OutputLawyerOptions(pageInfo.lawyerid) %></select>
协办律师 <select name="colawyerid"><option value="-1">无</option><%= OutputLawyerOptions(pageInfo.colawyerid) %></select></p>
<p>委托人 <select name="clientid"><option value="-1">无</option><%= OutputClientOptions(pageInfo.clientid) %></select></p>
<p>对方当事人 <%= T("opposingpartyname", pageInfo.opposingpartyname) %></p>
<p>状态 <select name="stateid"><%= OutputStateOptions(pageInfo.stateid, currentCate.cid) %></select></p>
<p>收案日期 <%= D("dateshouan", extInfo.dateshouan) %> 归档日期 <%= D("dateguidang", pageInfo.dateguidang) %></p>
<p>标的 <%= T("biaodie", extInfo.biaodie) %> 律师费 <%= T("lvshifei", extInfo.lvshifei) %> 办案费 <%= T("bananfei", extInfo.bananfei) %> 未收原因 <%= T("unpaidreason", extInfo.unpaidreason) %></p>
<p>备注 <%= T("remark", extInfo.remark) %></p>
<p>案情摘要 <textarea name="summary"><%= HttpUtility.HtmlEncode(pageInfo.summary) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
