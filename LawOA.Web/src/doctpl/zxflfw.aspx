<%@ Page Language="C#" Inherits="LawOA.Core.DocTplBasePage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专项法律服务协议</title></head>
<body>
<h1>专项法律服务协议</h1>
<form method="post" action="zxflfw.aspx?action=save&amp;cid=<%= tplcid %>&amp;tplid=<%= tplid %>">
<p>甲方 <input name="甲方" value="<%= OpDictValue("甲方") %>" /></p>
<p>法定代表人 <input name="法定代表人" value="<%= OpDictValue("法定代表人") %>" /></p>
<p>地址 <input name="甲方地址" value="<%= OpDictValue("甲方地址") %>" /></p>
<p>联系电话 <input name="甲方电话" value="<%= OpDictValue("甲方电话") %>" /></p>
<p>负责人 <input name="负责人" value="<%= OpDictValue("负责人") %>" /></p>
<p>职务 <input name="职务" value="<%= OpDictValue("职务") %>" /></p>
<p>案由 <input name="案由" value="<%= OpDictValue("案由") %>" /></p>
<p>指派律师 <input name="指派律师" value="<%= OpDictValue("指派律师") %>" /></p>
<p>律师费 <input name="律师费" value="<%= OpDictValue("律师费") %>" /></p>
<p>律师费小写 <input name="律师费小写" value="<%= OpDictValue("律师费小写") %>" /></p>
<p>底部甲方 <input name="底部甲方" value="<%= OpDictValue("底部甲方") %>" /></p>
<p>底部甲方法定代表人 <input name="底部甲方法定代表人" value="<%= OpDictValue("底部甲方法定代表人") %>" /></p>
<p>甲方签约时间年 <input name="甲方签约时间年" value="<%= OpDictValue("甲方签约时间年") %>" /></p>
<p>甲方签约时间月 <input name="甲方签约时间月" value="<%= OpDictValue("甲方签约时间月") %>" /></p>
<p>甲方签约时间日 <input name="甲方签约时间日" value="<%= OpDictValue("甲方签约时间日") %>" /></p>
<p>底部乙方 <input name="底部乙方" value="<%= OpDictValue("底部乙方") %>" /></p>
<p>底部乙方法定代表人 <input name="底部乙方法定代表人" value="<%= OpDictValue("底部乙方法定代表人") %>" /></p>
<p>乙方签约时间年 <input name="乙方签约时间年" value="<%= OpDictValue("乙方签约时间年") %>" /></p>
<p>乙方签约时间月 <input name="乙方签约时间月" value="<%= OpDictValue("乙方签约时间月") %>" /></p>
<p>乙方签约时间日 <input name="乙方签约时间日" value="<%= OpDictValue("乙方签约时间日") %>" /></p>
<p>目标公司名称 <input name="目标公司名称" value="<%= OpDictValue("目标公司名称") %>" /></p>
<p>住所地 <input name="住所地" value="<%= OpDictValue("住所地") %>" /></p>
<p>组织机构代码 <input name="组织机构代码" value="<%= OpDictValue("组织机构代码") %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<p><a href="../casedoc.aspx?cid=<%= tplcid %>">返回</a></p>
</body>
</html>
