<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseedit_zx" %>
<!-- #include file="caseedit.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>执行案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑" : "新增" %><%= HttpUtility.HtmlEncode(currentCate.catname) %>案件</h1>
<form method="post" action="caseedit_zx.aspx?t=<%= paget %>&amp;action=save&amp;cid=<%= pageid %>&amp;catid=<%= currentCate.cid %>">
<p>案由 <%= T("brief", pageInfo.brief) %></p>
<p>主办律师 <select name="lawyerid"><%= OutputLawyerOptions(pageInfo.lawyerid) %></select>
协办律师 <select name="colawyerid"><option value="-1">无</option><%= OutputLawyerOptions(pageInfo.colawyerid) %></select></p>
<p>委托人 <select name="clientid"><option value="-1">无</option><%= OutputClientOptions(pageInfo.clientid) %></select> 角色 <select name="clientrole"><%= OutputRoleOptions(extInfo.clientrole, currentCate.cid) %></select></p>
<p>对方当事人 <%= T("opposingpartyname", pageInfo.opposingpartyname) %> 联系人 <%= T("opposingpartylinkman", extInfo.opposingpartylinkman) %> 电话 <%= T("opposingpartylinktel", extInfo.opposingpartylinktel) %></p>
<p>状态 <select name="stateid"><%= OutputStateOptions(pageInfo.stateid, currentCate.cid) %></select> 法院案号 <%= T("fayuancaseno", extInfo.fayuancaseno) %></p>
<p>收案日期 <%= D("dateshouan", extInfo.dateshouan) %> 立案日期 <%= D("datelian", extInfo.datelian) %> 听证日期 <%= D("datetingzheng", extInfo.datetingzheng) %></p>
<p>结案日期 <%= D("datejiean", extInfo.datejiean) %> 归档日期 <%= D("dateguidang", pageInfo.dateguidang) %></p>
<p>冻结存款 <%= T("blockdeposits", extInfo.blockdeposits) %> <%= D("blockdepositsstartdate", extInfo.blockdepositsstartdate) %> 至 <%= D("blockdepositsenddate", extInfo.blockdepositsenddate) %></p>
<p>查封动产 <%= T("detainmovable", extInfo.detainmovable) %> <%= D("detainmovablestartdate", extInfo.detainmovablestartdate) %> 至 <%= D("detainmovableenddate", extInfo.detainmovableenddate) %></p>
<p>查封不动产 <%= T("detainrealty", extInfo.detainrealty) %> <%= D("detainrealtystartdate", extInfo.detainrealtystartdate) %> 至 <%= D("detainrealtyenddate", extInfo.detainrealtyenddate) %></p>
<p>收费方式 <select name="modeofpayment"><option value="0">普通收费</option><option value="1"<%= extInfo.modeofpayment == 1 ? " selected=\"selected\"" : "" %>>风险代理</option></select> 风险代理律师费计费标准 <%= T("fxdllsfjfbz", extInfo.fxdllsfjfbz) %></p>
<p>标的 <%= T("biaodie", extInfo.biaodie) %> 律师费 <%= T("lvshifei", extInfo.lvshifei) %> 办案费 <%= T("bananfei", extInfo.bananfei) %> 未收原因 <%= T("unpaidreason", extInfo.unpaidreason) %></p>
<p>主办法官 <%= T("zhubanfaguan", extInfo.zhubanfaguan) %> 合议庭成员 <%= T("yitingchengyuan", extInfo.yitingchengyuan) %> 书记员 <%= T("shujiyuan", extInfo.shujiyuan) %></p>
<p>备注 <%= T("remark", extInfo.remark) %></p>
<p>案情摘要 <textarea name="summary"><%= HttpUtility.HtmlEncode(pageInfo.summary) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
