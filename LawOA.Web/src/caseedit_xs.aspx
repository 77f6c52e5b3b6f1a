<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseedit_xs" %>
<!-- #include file="caseedit.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>刑事案件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑" : "新增" %><%= HttpUtility.HtmlEncode(currentCate.catname) %>案件</h1>
<form method="post" enctype="multipart/form-data" action="caseedit_xs.aspx?t=<%= paget %>&amp;action=save&amp;cid=<%= pageid %>&amp;catid=<%= currentCate.cid %>">
<p>案由 <%= T("brief", pageInfo.brief) %></p>
<p>主办律师 <select name="lawyerid"><%= OutputLawyerOptions(pageInfo.lawyerid) %></select>
协办律师 <select name="colawyerid"><option value="-1">无</option><%= OutputLawyerOptions(pageInfo.colawyerid) %></select></p>
<p>委托人 <select name="clientid"><option value="-1">（填写）</option><%= OutputClientOptions(pageInfo.clientid) %></select> <%= T("clientname", pageInfo.clientname) %> 角色 <select name="clientrole"><%= OutputRoleOptions(extInfo.clientrole, currentCate.cid) %></select></p>
<p>委托人（非当事人） <%= T("weituoren", extInfo.weituoren) %> 与当事人关系 <%= T("weituorenguanxi", extInfo.weituorenguanxi) %></p>
<p>对方当事人 <%= T("opposingpartyname", pageInfo.opposingpartyname) %> 公诉机关 <%= T("gongshuparty", extInfo.gongshuparty) %> 公诉人 <%= T("gongshuman", extInfo.gongshuman) %></p>
<p>状态 <select name="stateid"><%= OutputStateOptions(pageInfo.stateid, currentCate.cid) %></select> 法院案号 <%= T("fayuancaseno", extInfo.fayuancaseno) %> 法律援助机构 <%= T("flyzjigou", extInfo.flyzjigou) %></p>
<p>阶段 <% foreach (var s in new LawOA.Core.CaseStageFactory().GetList()) { if (s.catid == currentCate.cid || s.catid == -1) { %><label><input type="checkbox" name="stagedesc" value="<%= HttpUtility.HtmlEncode(s.stagename) %>"<%= ("," + extInfo.stagedesc + ",").Contains("," + s.stagename + ",") ? " checked=\"checked\"" : "" %> /><%= HttpUtility.HtmlEncode(s.stagename) %></label> <% } } %></p>
<p>收案日期 <%= D("dateshouan", extInfo.dateshouan) %> 开庭日期 <%= D("datekaiting", extInfo.datekaiting) %> 宣判日期 <%= D("datexuanpan", extInfo.datexuanpan) %></p>
<p>结案日期 <%= D("datejiean", extInfo.datejiean) %> 归档日期 <%= D("dateguidang", pageInfo.dateguidang) %></p>
<p>律师费 <%= T("lvshifei", extInfo.lvshifei) %> 办案费 <%= T("bananfei", extInfo.bananfei) %> 未收原因 <%= T("unpaidreason", extInfo.unpaidreason) %></p>
<p>主办法官 <%= T("zhubanfaguan", extInfo.zhubanfaguan) %> 合议庭成员 <%= T("yitingchengyuan", extInfo.yitingchengyuan) %> 书记员 <%= T("shujiyuan", extInfo.shujiyuan) %></p>
<p>答辩状 <input type="file" name="dabianzhuang" /> 法律意见书 <input type="file" name="falvyijianshu" /> 其他文书 <input type="file" name="otherlawfile" /></p>
<p>案情摘要 <textarea name="summary"><%= HttpUtility.HtmlEncode(pageInfo.summary) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
