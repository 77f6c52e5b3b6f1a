<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseview_qt" %>
<!-- #include file="caseview.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>其他案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= V(pageInfo.brief) %></h1>
<p><a href="caseedit_qt.aspx?t=edit&amp;cid=<%= pageInfo.cid %>">编辑</a></p>
<table border="1">
<tr><th>案件编号</th><td><%= V(pageInfo.serialnumber) %></td></tr>
<tr><th>类别</th><td><%= V(GetCateName(pageInfo.catid)) %></td></tr>
<tr><th>主办律师</th><td><%= V(GetLawyerName(pageInfo.lawyerid)) %></td></tr>
<tr><th>协办律师</th><td><%= V(GetLawyerName(pageInfo.colawyerid)) %></td></tr>
<tr><th>委托人</th><td><%= V(pageInfo.clientid == -1 ? pageInfo.clientname : GetClientName(pageInfo.clientid)) %></td></tr>
<tr><th>状态</th><td><%= V(GetStateName(pageInfo.stateid)) %> <%= GetApprovedStatus(pageInfo.approved) %></td></tr>
<tr><th>对方当事人</th><td><%= V(pageInfo.opposingpartyname) %></td></tr>
<tr><th>收案日期</th><td><%= V(extInfo.dateshouan) %></td></tr>
<tr><th>归档日期</th><td><%= V(pageInfo.dateguidang) %></td></tr>
<tr><th>标的</th><td><%= V(extInfo.biaodie) %></td></tr>
<tr><th>律师费</th><td><%= V(extInfo.lvshifei) %></td></tr>
<tr><th>办案费</th><td><%= V(extInfo.bananfei) %></td></tr>
<tr><th>未收原因</th><td><%= V(extInfo.unpaidreason) %></td></tr>
<tr><th>备注</th><td><%= V(extInfo.remark) %></td></tr>
<tr><th>案情摘要</th><td><%= V(pageInfo.summary) %></td></tr>
</table>
</body>
</html>
