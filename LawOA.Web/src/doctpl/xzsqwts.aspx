<%@ Page Language="C#" Inherits="LawOA.Core.DocTplBasePage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>行政诉讼授权委托书</title></head>
<body>
<h1>行政诉讼授权委托书</h1>
<form method="post" action="xzsqwts.aspx?action=save&amp;cid=<%= tplcid %>&amp;tplid=<%= tplid %>">
<p>委托单位 <input name="委托人" value="<%= OpDictValue("委托人") %>" /></p>
<p>地址 <input name="甲方地址" value="<%= OpDictValue("甲方地址") %>" /></p>
<p>法定代表人 <input name="法定代表人" value="<%= OpDictValue("法定代表人") %>" /></p>
<p>案由 <input name="案由" value="<%= OpDictValue("案由") %>" /></p>
<p>代理人 <input name="指派律师" value="<%= OpDictValue("指派律师") %>" /></p>
<p>委托期限年 <input name="委托期限年" value="<%= OpDictValue("委托期限年") %>" /></p>
<p>委托期限月 <input name="委托期限月" value="<%= OpDictValue("委托期限月") %>" /></p>
<p>委托期限日 <input name="委托期限日" value="<%= OpDictValue("委托期限日") %>" /></p>
<p>委托期限止 <input name="委托期限止" value="<%= OpDictValue("委托期限止") %>" /></p>
<p>底部委托单位 <input name="底部委托单位" value="<%= OpDictValue("底部委托单位") %>" /></p>
<p>签约时间年 <input name="签约时间年" value="<%= OpDictValue("签约时间年") %>" /></p>
<p>签约时间月 <input name="签约时间月" value="<%= OpDictValue("签约时间月") %>" /></p>
<p>签约时间日 <input name="签约时间日" value="<%= OpDictValue("签约时间日") %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<p><a href="../casedoc.aspx?cid=<%= tplcid %>">返回</a></p>
</body>
</html>
