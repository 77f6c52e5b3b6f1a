<%@ Page Language="C#" Inherits="LawOA.Core.DocTplBasePage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>律师见证委托合同</title></head>
<body>
<h1>律师见证委托合同</h1>
<form method="post" action="lsjzwt.aspx?action=save&amp;cid=<%= tplcid %>&amp;tplid=<%= tplid %>">
<p>甲方 <input name="甲方" value="<%= OpDictValue("甲方") %>" /></p>
<p>法定代表人 <input name="法定代表人" value="<%= OpDictValue("法定代表人") %>" /></p>
<p>地址 <input name="甲方地址" value="<%= OpDictValue("甲方地址") %>" /></p>
<p>联系电话 <input name="甲方电话" value="<%= OpDictValue("甲方电话") %>" /></p>
<p>乙方负责人 <input name="乙方负责人" value="<%= OpDictValue("乙方负责人") %>" /></p>
<p>职务 <input name="职务" value="<%= OpDictValue("职务") %>" /></p>
<p>案由 <input name="案由" value="<%= OpDictValue("案由") %>" /></p>
<p>见证事项 <input name="见证事项" value="<%= OpDictValue("见证事项") %>" /></p>
<p>见证目的 <input name="见证目的" value="<%= OpDictValue("见证目的") %>" /></p>
<p>承办律师 <input name="承办律师" value="<%= OpDictValue("承办律师") %>" /></p>
<p>指派律师 <input name="指派律师" value="<%= OpDictValue("指派律师") %>" /></p>
<p>服务费 <input name="服务费" value="<%= OpDictValue("服务费") %>" /></p>
<p>服务费小写 <input name="服务费小写" value="<%= OpDictValue("服务费小写") %>" /></p>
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
<p><input type="submit" value="保存" /></p>
</form>
<p><a href="../casedoc.aspx?cid=<%= tplcid %>">返回</a></p>
</body>
</html>
