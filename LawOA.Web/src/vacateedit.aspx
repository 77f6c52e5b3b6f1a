<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.vacateedit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>请假申请</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑请假申请" : "新增请假申请" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="vacateedit.aspx?t=<%= paget %>&amp;action=save&amp;vid=<%= pageid %>">
<p>请假类型 <select name="vcate"><%= OutputVacateCatOptions(pageInfo.vcate) %></select></p>
<p>开始日期 <input type="text" name="startdate" value="<%= pageInfo.startdate.ToString("yyyy-MM-dd") %>" />
<select name="startapm"><option value="am"<%= pageInfo.startapm == "am" ? " selected='selected'" : "" %>>上午</option><option value="pm"<%= pageInfo.startapm == "pm" ? " selected='selected'" : "" %>>下午</option></select></p>
<p>结束日期 <input type="text" name="enddate" value="<%= pageInfo.enddate.ToString("yyyy-MM-dd") %>" />
<select name="endapm"><option value="am"<%= pageInfo.endapm == "am" ? " selected='selected'" : "" %>>上午</option><option value="pm"<%= pageInfo.endapm == "pm" ? " selected='selected'" : "" %>>下午</option></select></p>
<p>天数 <input type="text" name="daynums" value="<%= HttpUtility.HtmlEncode(pageInfo.daynums) %>" /></p>
<p>事由 <textarea name="reason"><%= HttpUtility.HtmlEncode(pageInfo.reason) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
