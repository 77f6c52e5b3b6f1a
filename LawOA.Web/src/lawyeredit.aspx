<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.layeredit" %>
<%@ Import Namespace="LawOA.Core" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>律师</title></head>
<body>
<%= OutputLeftMenu() %>
<h1><%= paget == "edit" ? "编辑律师" : "新增律师" %></h1>
<% if (pageInfo != null) { %>
<form method="post" action="lawyeredit.aspx?t=<%= paget %>&amp;action=save&amp;lid=<%= pageid %>">
<p>用户名 <input type="text" name="username" value="<%= HttpUtility.HtmlEncode(pageInfo.username) %>" /></p>
<p>密码 <input type="password" name="userpassword" /></p>
<p>级别 <select name="userlevel">
<option value="3"<%= pageInfo.userlevel == UserLevelType.Lawyer ? " selected='selected'" : "" %>><%= LawyerLevelView(UserLevelType.Lawyer) %></option>
<option value="10"<%= pageInfo.userlevel == UserLevelType.Partner ? " selected='selected'" : "" %>><%= LawyerLevelView(UserLevelType.Partner) %></option>
<% if (pageInfo.userlevel == UserLevelType.Administrater) { %><option value="99" selected="selected"><%= LawyerLevelView(UserLevelType.Administrater) %></option><% } %>
</select></p>
<p>企业微信账号 <input type="text" name="qywxid" value="<%= HttpUtility.HtmlEncode(pageInfo.qywxid) %>" /></p>
<p>身份证号 <input type="text" name="idcardno" value="<%= HttpUtility.HtmlEncode(pageInfo.idcardno) %>" /></p>
<p>资格证号 <input type="text" name="qualificationid" value="<%= HttpUtility.HtmlEncode(pageInfo.qualificationid) %>" /></p>
<p>执业证号 <input type="text" name="certifiedid" value="<%= HttpUtility.HtmlEncode(pageInfo.certifiedid) %>" /></p>
<p>地址 <input type="text" name="address" value="<%= HttpUtility.HtmlEncode(pageInfo.address) %>" /></p>
<p>电话 <input type="text" name="tel" value="<%= HttpUtility.HtmlEncode(pageInfo.tel) %>" /></p>
<p>手机 <input type="text" name="mobile" value="<%= HttpUtility.HtmlEncode(pageInfo.mobile) %>" /></p>
<p>邮箱 <input type="text" name="email" value="<%= HttpUtility.HtmlEncode(pageInfo.email) %>" /></p>
<p>入职时间 <input type="text" name="starttime" value="<%= EchoDateTime(pageInfo.starttime, "yyyy-MM-dd") %>" /></p>
<p>离职时间 <input type="text" name="endtime" value="<%= EchoDateTime(pageInfo.endtime, "yyyy-MM-dd") %>" /></p>
<p>离职 <select name="leavepost">
<option value="false"<%= pageInfo.leavepost ? "" : " selected='selected'" %>>在职</option>
<option value="true"<%= pageInfo.leavepost ? " selected='selected'" : "" %>>离职</option>
</select></p>
<p>简介 <textarea name="intro"><%= HttpUtility.HtmlEncode(pageInfo.intro) %></textarea></p>
<p>备注 <textarea name="remark"><%= HttpUtility.HtmlEncode(pageInfo.remark) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
<% } %>
</body>
</html>
