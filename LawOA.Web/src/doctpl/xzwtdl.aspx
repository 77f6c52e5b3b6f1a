<%@ Page Language="C#" Inherits="LawOA.Core.DocTplBasePage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>行政诉讼委托代理合同</title></head>
<body>
<h1>行政诉讼委托代理合同</h1>
<form method="post" action="xzwtdl.aspx?action=save&amp;cid=<%= tplcid %>&amp;tplid=<%= tplid %>">
<p>甲方 <input name="甲方" value="<%= OpDictValue("甲方") %>" /></p>
<p>法定代表人 <input name="法定代表人" value="<%= OpDictValue("法定代表人") %>" /></p>
<p>身份证号 <input name="身份证号" value="<%= OpDictValue("身份证号") %>" /></p>
<p>地址 <input name="甲方地址" value="<%= OpDictValue("甲方地址") %>" /></p>
<p>邮编 <input name="邮编" value="<%= OpDictValue("邮编") %>" /></p>
<p>电话 <input name="甲方电话" value="<%= OpDictValue("甲方电话") %>" /></p>
<p>传真 <input name="甲方传真" value="<%= OpDictValue("甲方传真") %>" /></p>
<p>案由 <input name="案由" value="<%= OpDictValue("案由") %>" /></p>
<p>委托代理事项 <input name="委托代理事项" value="<%= OpDictValue("委托代理事项") %>" /></p>
<p>委托代理权限 <input name="委托代理权限" value="<%= OpDictValue("委托代理权限") %>" /></p>
<p>乙方指派律师 <input name="指派律师" value="<%= OpDictValue("指派律师") %>" /></p>
<p>代理费 <input name="代理费" value="<%= OpDictValue("代理费") %>" /></p>
<p>代理费小写 <input name="代理费小写" value="<%= OpDictValue("代理费小写") %>" /></p>
<p>多少天内支付 <input name="多少天内支付" value="<%= OpDictValue("多少天内支付") %>" /></p>
<p>逾期多少天 <input name="逾期多少天" value="<%= OpDictValue("逾期多少天") %>" /></p>
<p>底部甲方 <input name="底部甲方" value="<%= OpDictValue("底部甲方") %>" /></p>
<p>底部代表人 <input name="底部代表人" value="<%= OpDictValue("底部代表人") %>" /></p>
<p>承办律师 <input name="承办律师" value="<%= OpDictValue("承办律师") %>" /></p>
<p>签约时间年 <input name="签约时间年" value="<%= OpDictValue("签约时间年") %>" /></p>
<p>签约时间月 <input name="签约时间月" value="<%= OpDictValue("签约时间月") %>" /></p>
<p>签约时间日 <input name="签约时间日" value="<%= OpDictValue("签约时间日") %>" /></p>
<p>签约地点 <input name="签约地点" value="<%= OpDictValue("签约地点") %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<p><a href="../casedoc.aspx?cid=<%= tplcid %>">返回</a></p>
</body>
</html>
