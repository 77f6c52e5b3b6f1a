<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseview_xs" %>
<!-- #include file="caseview.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>刑事案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= V(pageInfo.brief) %></h1>
<p><a href="caseedit_xs.aspx?t=edit&amp;cid=<%= pageInfo.cid %>">编辑</a></p>
<table border="1">
<tr><th>案件编号</th><td><%= V(pageInfo.serialnumber) %></td></tr>
<tr><th>类别</th><td><%= V(GetCateName(pageInfo.catid)) %></td></tr>
<tr><th>主办律师</th><td><%= V(GetLawyerName(pageInfo.lawyerid)) %></td></tr>
<tr><th>协办律师</th><td><%= V(GetLawyerName(pageInfo.colawyerid)) %></td></tr>
<tr><th>委托人</th><td><%= V(pageInfo.clientid == -1 ? pageInfo.clientname : GetClientName(pageInfo.clientid)) %></td></tr>
<tr><th>状态</th><td><%= V(GetStateName(pageInfo.stateid)) %> <%= GetApprovedStatus(pageInfo.approved) %></td></tr>
<tr><th>当事人角色</th><td><%= V(extInfo.clientrole) %></td></tr>
<tr><th>委托人（非当事人）</th><td><%= V(extInfo.weituoren) %> <%= V(extInfo.weituorenguanxi) %></td></tr>
<tr><th>对方当事人</th><td><%= V(pageInfo.opposingpartyname) %></td></tr>
<tr><th>公诉机关</th><td><%= V(extInfo.gongshuparty) %> <%= V(extInfo.gongshuman) %></td></tr>
<tr><th>法院案号</th><td><%= V(extInfo.fayuancaseno) %></td></tr>
<tr><th>法律援助机构</th><td><%= V(extInfo.flyzjigou) %></td></tr>
<tr><th>阶段</th><td><%= V(extInfo.stagedesc) %></td></tr>
<tr><th>收案日期</th><td><%= V(extInfo.dateshouan) %></td></tr>
<tr><th>开庭日期</th><td><%= V(extInfo.datekaiting) %></td></tr>
<tr><th>宣判日期</th><td><%= EchoXpdate(extInfo.datexuanpan, extInfo.stagedesc) %></td></tr>
<tr><th>结案日期</th><td><%= V(extInfo.datejiean) %></td></tr>
<tr><th>归档日期</th><td><%= V(pageInfo.dateguidang) %></td></tr>
<tr><th>律师费</th><td><%= V(extInfo.lvshifei) %></td></tr>
<tr><th>办案费</th><td><%= V(extInfo.bananfei) %></td></tr>
<tr><th>未收原因</th><td><%= V(extInfo.unpaidreason) %></td></tr>
<tr><th>主办法官</th><td><%= V(extInfo.zhubanfaguan) %></td></tr>
<tr><th>合议庭成员</th><td><%= V(extInfo.yitingchengyuan) %></td></tr>
<tr><th>书记员</th><td><%= V(extInfo.shujiyuan) %></td></tr>
<tr><th>案情摘要</th><td><%= V(pageInfo.summary) %></td></tr>
<tr><th>文书</th><td><%= F(extInfo.dabianzhuang) %><%= F(extInfo.falvyijianshu) %><%= F(extInfo.otherlawfile) %></td></tr>
</table>
</body>
</html>
