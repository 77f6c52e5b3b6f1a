<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.lawyerview" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>律师信息</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>律师信息</h1>
<% if (lawyerInfo != null) { %>
<table border="1">
<tr><th>用户名</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.username) %></td></tr>
<tr><th>级别</th><td><%= LawyerLevelView(lawyerInfo.userlevel) %></td></tr>
<tr><th>企业微信账号</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.qywxid) %></td></tr>
<tr><th>身份证号</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.idcardno) %></td></tr>
<tr><th>资格证号</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.qualificationid) %></td></tr>
<tr><th>执业证号</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.certifiedid) %></td></tr>
<tr><th>地址</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.address) %></td></tr>
<tr><th>电话</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.tel) %></td></tr>
<tr><th>手机</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.mobile) %></td></tr>
<tr><th>邮箱</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.email) %></td></tr>
<tr><th>入职时间</th><td><%= EchoDateTime(lawyerInfo.starttime, "yyyy-MM-dd") %></td></tr>
<tr><th>离职时间</th><td><%= EchoDateTime(lawyerInfo.endtime, "yyyy-MM-dd") %></td></tr>
<tr><th>状态</th><td><%= lawyerInfo.leavepost ? "离职" : "在职" %></td></tr>
<tr><th>简介</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.intro) %></td></tr>
<tr><th>备注</th><td><%= HttpUtility.HtmlEncode(lawyerInfo.remark) %></td></tr>
<tr><th>创建时间</th><td><%= lawyerInfo.createtime.ToString("yyyy-MM-dd HH:mm") %></td></tr>
<tr><th>最后登录</th><td><%= lawyerInfo.lastlogintime.ToString("yyyy-MM-dd HH:mm") %></td></tr>
</table>
<% } %>
</body>
</html>
