<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.caseedit_lsfz" %>
<!-- #include file="caseedit.inc" -->
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专项法律服务</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑" : "新增" %><%= HttpUtility.HtmlEncode(currentCate.catname) %>案件</h1>
<form method="post" enctype="multipart/form-data" action="caseedit_lsfz.aspx?t=<%= paget %>&amp;action=save&amp;cid=<%= pageid %>&amp;catid=<%= currentCate.cid %>">
<p>案由 <%= T("brief", pageInfo.brief) %></p>
<p>主办律师 <select name="lawyerid"><%= OutputLawyerOptions(pageInfo.lawyerid) %></select>
协办律师 <select name="colawyerid"><option value="-1">无</option><%= OutputLawyerOptions(pageInfo.colawyerid) %></select></p>
<p>委托人 <select name="clientid"><option value="-1">（填写）</option><%= OutputClientOptions(pageInfo.clientid) %></select> <%= T("clientname", pageInfo.clientname) %> 联系人 <%= T("lianxiren", extInfo.lianxiren) %></p>
<p>状态 <select name="stateid"><%= OutputStateOptions(pageInfo.stateid, currentCate.cid) %></select></p>
<p>收案日期 <%= D("dateshouan", extInfo.dateshouan) %> 结案日期 <%= D("datejiean", extInfo.datejiean) %> 归档日期 <%= D("dateguidang", pageInfo.dateguidang) %></p>
<p>律师费 <%= T("lvshifei", extInfo.lvshifei) %> 办案费 <%= T("bananfei", extInfo.bananfei) %> 未收原因 <%= T("unpaidreason", extInfo.unpaidreason) %></p>
<p>主办法官 <%= T("zhubanfaguan", extInfo.zhubanfaguan) %> 合议庭成员 <%= T("yitingchengyuan", extInfo.yitingchengyuan) %> 书记员 <%= T("shujiyuan", extInfo.shujiyuan) %></p>
<p>备注文件 <input type="file" name="remarkfile" /></p>
<p>案情摘要 <textarea name="summary"><%= HttpUtility.HtmlEncode(pageInfo.summary) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
