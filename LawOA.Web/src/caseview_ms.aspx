<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseview_ms" %>
<!-- #include file="caseview.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>民事案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= V(pageInfo.brief) %></h1>
<p><a href="caseedit_ms.aspx?t=edit&amp;cid=<%= pageInfo.cid %>">编辑</a></p>
<table border="1">
<tr><th>案件编号</th><td><%= V(pageInfo.serialnumber) %></td></tr>
<tr><th>类别</th><td><%= V(GetCateName(pageInfo.catid)) %></td></tr>
<tr><th>主办律师</th><td><%= V(GetLawyerName(pageInfo.lawyerid)) %></td></tr>
<tr><th>协办律师</th><td><%= V(GetLawyerName(pageInfo.colawyerid)) %></td></tr>
<tr><th>委托人</th><td><%= V(pageInfo.clientid == -1 ? pageInfo.clientname : GetClientName(pageInfo.clientid)) %></td></tr>
<tr><th>状态</th><td><%= V(GetStateName(pageInfo.stateid)) %> <%= GetApprovedStatus(pageInfo.approved) %></td></tr>
<tr><th>当事人角色</th><td><%= V(extInfo.clientrole) %></td></tr>
<tr><th>对方当事人</th><td><%= V(pageInfo.opposingpartyname) %></td></tr>
<tr><th>对方联系人</th><td><%= V(extInfo.opposingpartylinkman) %> <%= V(extInfo.opposingpartylinktel) %></td></tr>
<tr><th>阶段</th><td><%= V(OpStagedesc(extInfo)) %></td></tr>
<tr><th>阶段备注</th><td><%= V(extInfo.stageremark) %></td></tr>
<tr><th>收案日期</th><td><%= V(extInfo.dateshouan) %></td></tr>
<tr><th>立案日期</th><td><%= V(extInfo.datelian) %></td></tr>
<tr><th>举证期限</th><td><%= V(extInfo.datejuzheng) %></td></tr>
<tr><th>开庭日期</th><td><%= V(extInfo.datekaiting) %></td></tr>
<tr><th>裁判日期</th><td><%= V(extInfo.datecaipan) %></td></tr>
<tr><th>领取判决书日期</th><td><%= EchoLqpjdate(extInfo.lingqupanjuedate, extInfo.stagedesc) %></td></tr>
<tr><th>领取裁定书日期</th><td><%= EchoLqcddate(extInfo.lingqucaidingdate, extInfo.stagedesc) %></td></tr>
<tr><th>结案日期</th><td><%= V(extInfo.datejiean) %></td></tr>
<tr><th>归档日期</th><td><%= V(pageInfo.dateguidang) %></td></tr>
<tr><th>冻结存款</th><td><%= V(extInfo.blockdeposits) %> <%= V(extInfo.blockdepositsstartdate) %> 至 <%= V(extInfo.blockdepositsenddate) %></td></tr>
<tr><th>查封动产</th><td><%= V(extInfo.detainmovable) %> <%= V(extInfo.detainmovablestartdate) %> 至 <%= V(extInfo.detainmovableenddate) %></td></tr>
<tr><th>查封不动产</th><td><%= V(extInfo.detainrealty) %> <%= V(extInfo.detainrealtystartdate) %> 至 <%= V(extInfo.detainrealtyenddate) %></td></tr>
<tr><th>收费方式</th><td><%= extInfo.modeofpayment == 1 ? "风险代理" : "普通收费" %> <%= V(extInfo.fxdllsfjfbz) %></td></tr>
<tr><th>标的</th><td><%= V(extInfo.biaodie) %></td></tr>
<tr><th>律师费</th><td><%= V(extInfo.lvshifei) %></td></tr>
<tr><th>办案费</th><td><%= V(extInfo.bananfei) %></td></tr>
<tr><th>未收原因</th><td><%= V(extInfo.unpaidreason) %></td></tr>
<tr><th>主办法官</th><td><%= V(extInfo.zhubanfaguan) %></td></tr>
<tr><th>合议庭成员</th><td><%= V(extInfo.yitingchengyuan) %></td></tr>
<tr><th>书记员</th><td><%= V(extInfo.shujiyuan) %></td></tr>
<tr><th>案情摘要</th><td><%= V(pageInfo.summary) %></td></tr>
<tr><th>文书</th><td><%= F(extInfo.dailicifile) %><%= F(extInfo.qisushufile) %><%= F(extInfo.otherlawfile) %></td></tr>
</table>
</body>
</html>
