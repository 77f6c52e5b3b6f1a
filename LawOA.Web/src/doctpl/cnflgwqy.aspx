<%@ Page Language="C#" Inherits="LawOA.Core.DocTplBasePage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>常年法律顾问合同（企业）</title></head>
<body>
<h1>常年法律顾问合同（企业）</h1>
<form method="post" action="cnflgwqy.aspx?action=save&amp;cid=<%= tplcid %>&amp;tplid=<%= tplid %>">
<p>年份 <input name="发函年" value="<%= OpDictValue("发函年") %>" /></p>
<p>顾字第几号 <input name="第几号" value="<%= OpDictValue("第几号") %>" /></p>
<p>甲方 <input name="甲方" value="<%= OpDictValue("甲方") %>" /></p>
<p>法定代表人 <input name="法定代表人" value="<%= OpDictValue("法定代表人") %>" /></p>
<p>地址 <input name="甲方地址" value="<%= OpDictValue("甲方地址") %>" /></p>
<p>邮政编码 <input name="邮政编码" value="<%= OpDictValue("邮政编码") %>" /></p>
<p>电话 <input name="甲方电话" value="<%= OpDictValue("甲方电话") %>" /></p>
<p>传真 <input name="甲方传真" value="<%= OpDictValue("甲方传真") %>" /></p>
<p>乙方传真 <input name="乙方传真" value="<%= OpDictValue("乙方传真") %>" /></p>
<p>顾问手机 <input name="顾问手机" value="<%= OpDictValue("顾问手机") %>" /></p>
<p>顾问Email <input name="顾问Email" value="<%= OpDictValue("顾问Email") %>" /></p>
<p>顾问费 <input name="顾问费" value="<%= OpDictValue("顾问费") %>" /></p>
<p>顾问费小写 <input name="顾问费小写" value="<%= OpDictValue("顾问费小写") %>" /></p>
<p>多少天内支付 <input name="多少天内支付" value="<%= OpDictValue("多少天内支付") %>" /></p>
<p>甲方底部 <input name="甲方底部" value="<%= OpDictValue("甲方底部") %>" /></p>
<p>法定授权代表 <input name="法定授权代表" value="<%= OpDictValue("法定授权代表") %>" /></p>
<p>承办律师 <input name="委派律师" value="<%= OpDictValue("委派律师") %>" /></p>
<p>签约时间年 <input name="签约时间年" value="<%= OpDictValue("签约时间年") %>" /></p>
<p>签约时间月 <input name="签约时间月" value="<%= OpDictValue("签约时间月") %>" /></p>
<p>签约时间日 <input name="签约时间日" value="<%= OpDictValue("签约时间日") %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<p><a href="../casedoc.aspx?cid=<%= tplcid %>">返回</a></p>
</body>
</html>
