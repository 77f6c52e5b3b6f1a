<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.employeecontactedit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的通讯录信息</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>我的通讯录信息</h1>
<p>姓名：<%= HttpUtility.HtmlEncode(loginLawyer.username) %></p>
<form method="post" action="employeecontactedit.aspx?action=save">
<p>性别 <select name="sex">
<option value="男"<%= pageInfo.sex == "男" ? " selected='selected'" : "" %>>男</option>
<option value="女"<%= pageInfo.sex == "女" ? " selected='selected'" : "" %>>女</option>
</select></p>
<p>部门 <input type="text" name="department" value="<%= HttpUtility.HtmlEncode(pageInfo.department) %>" /></p>
<p>职务 <input type="text" name="position" value="<%= HttpUtility.HtmlEncode(pageInfo.position) %>" /></p>
<p>手机 <input type="text" name="mobilephone" value="<%= HttpUtility.HtmlEncode(pageInfo.mobilephone) %>" /></p>
<p>电话 <input type="text" name="telphone" value="<%= HttpUtility.HtmlEncode(pageInfo.telphone) %>" /></p>
<p>QQ <input type="text" name="qqnumber" value="<%= HttpUtility.HtmlEncode(pageInfo.qqnumber) %>" /></p>
<p>微信 <input type="text" name="wxnumber" value="<%= HttpUtility.HtmlEncode(pageInfo.wxnumber) %>" /></p>
<p>邮箱 <input type="text" name="email" value="<%= HttpUtility.HtmlEncode(pageInfo.email) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
