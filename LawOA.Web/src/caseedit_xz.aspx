<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseedit_xz" %>
<!-- #include file="caseedit.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>行政案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑" : "新增" %><%= HttpUtility.HtmlEncode(currentCate.catname) %>案件</h1>
<form method="post" enctype="multipart/form-data" action="caseedit_xz.aspx?t=<%= paget %>&amp;action=save&amp;cid=<%= pageid %>&amp;catid=<%= currentCate.cid %>">
<p>案由 <%= T("brief", pageInfo.brief) %></p>
<p>主办律师 <select name="lawyerid"><%= OutputLawyerOptions(pageInfo.lawyerid) %></select>
协办律师 <select name="colawyerid"><option value="-1">无</option><%= OutputLawyerOptions(pageInfo.colawyerid) %></select></p>
<p>委托人 <select name="clientid"><option value="-1">（填写）</option><%= OutputClientOptions(pageInfo.clientid) %></select> <%= T("clientname", pageInfo.clientname) %>
角色 <select name="clientrole"><%= OutputRoleOptions(extInfo.clientrole, currentCate.cid) %></select></p>
<p>对方当事人 <%= T("opposingpartyname", pageInfo.opposingpartyname) %> 联系人 <%= T("opposingpartylinkman", extInfo.opposingpartylinkman) %> 电话 <%= T("opposingpartylinktel", extInfo.opposingpartylinktel) %></p>
<p>状态 <select name="stateid"><%= OutputStateOptions(pageInfo.stateid, currentCate.cid) %></select> 法院案号 <%= T("fayuancaseno", extInfo.fayuancaseno) %></p>
<p>阶段 <% foreach (var s in new LawOA.Core.CaseStageFactory().GetList()) { if (s.catid == currentCate.cid || s.catid == -1) { %><label><input type="checkbox" name="stagedesc" value="<%= HttpUtility.HtmlEncode(s.stagename) %>"<%= ("," + extInfo.stagedesc + ",").Contains("," + s.stagename + ",") ? " checked=\"checked\"" : "" %> /><%= HttpUtility.HtmlEncode(s.stagename) %></label> <% } } %></p>
<p>阶段备注 <%= T("stageremark", extInfo.stageremark) %></p>
<p>收案日期 <%= D("dateshouan", extInfo.dateshouan) %> 立案日期 <%= D("datelian", extInfo.datelian) %></p>
<p>举证期限 <%= D("datejuzheng", extInfo.datejuzheng) %> 开庭日期 <%= D("datekaiting", extInfo.datekaiting) %></p>
<p>裁判日期 <%= D("datecaipan", extInfo.datecaipan) %> 结案日期 <%= D("datejiean", extInfo.datejiean) %> 归档日期 <%= D("dateguidang", pageInfo.dateguidang) %></p>
<p>领取判决书日期 <%= D("lingqupanjuedate", extInfo.lingqupanjuedate) %> 领取裁定书日期 <%= D("lingqucaidingdate", extInfo.lingqucaidingdate) %></p>
<p>冻结存款 <%= T("blockdeposits", extInfo.blockdeposits) %> <%= D("blockdepositsstartdate", extInfo.blockdepositsstartdate) %> 至 <%= D("blockdepositsenddate", extInfo.blockdepositsenddate) %></p>
<p>查封动产 <%= T("detainmovable", extInfo.detainmovable) %> <%= D("detainmovablestartdate", extInfo.detainmovablestartdate) %> 至 <%= D("detainmovableenddate", extInfo.detainmovableenddate) %></p>
<p>查封不动产 <%= T("detainrealty", extInfo.detainrealty) %> <%= D("detainrealtystartdate", extInfo.detainrealtystartdate) %> 至 <%= D("detainrealtyenddate", extInfo.detainrealtyenddate) %></p>
<p>查封不动产二 <%= T("detainrealty2", extInfo.detainrealty2) %> <%= D("detainrealty2startdate", extInfo.detainrealty2startdate) %> 至 <%= D("detainrealty2enddate", extInfo.detainrealty2enddate) %></p>
<p>标的 <%= T("biaodie", extInfo.biaodie) %> 律师费 <%= T("lvshifei", extInfo.lvshifei) %> 办案费 <%= T("bananfei", extInfo.bananfei) %> 未收原因 <%= T("unpaidreason", extInfo.unpaidreason) %></p>
<p>主办法官 <%= T("zhubanfaguan", extInfo.zhubanfaguan) %> 合议庭成员 <%= T("yitingchengyuan", extInfo.yitingchengyuan) %> 书记员 <%= T("shujiyuan", extInfo.shujiyuan) %></p>
<p>代理词 <input type="file" name="dailicifile" /> 起诉状 <input type="file" name="qisushufile" /> 其他文书 <input type="file" name="otherlawfile" /></p>
<p>案情摘要 <textarea name="summary"><%= HttpUtility.HtmlEncode(pageInfo.summary) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>

