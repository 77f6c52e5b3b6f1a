<%@ Page Language="C#" Inherits="LawOA.Core.DocTplBasePage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>刑事案件委托协议</title></head>
<body>
<h1>刑事案件委托协议</h1>
<form method="post" action="xswtxy.aspx?action=save&amp;cid=<%= tplcid %>&amp;tplid=<%= tplid %>">
<p>甲方 <input name="甲方" value="<%= OpDictValue("甲方") %>" /></p>
<p>身份证号码 <input name="身份证号码" value="<%= OpDictValue("身份证号码") %>" /></p>
<p>电话 <input name="甲方电话" value="<%= OpDictValue("甲方电话") %>" /></p>
<p>地址 <input name="甲方地址" value="<%= OpDictValue("甲方地址") %>" /></p>
<p>乙方负责人 <input name="乙方负责人" value="<%= OpDictValue("乙方负责人") %>" /></p>
<p>负责人职务 <input name="负责人职务" value="<%= OpDictValue("负责人职务") %>" /></p>
<p>被告人 <input name="被告人" value="<%= OpDictValue("被告人") %>" /></p>
<p>涉嫌罪名 <input name="涉嫌罪名" value="<%= OpDictValue("涉嫌罪名") %>" /></p>
<p>侦查机关 <input name="执法机关" value="<%= OpDictValue("执法机关") %>" /></p>
<p>案件阶段 <input name="案件阶段" value="<%= OpDictValue("案件阶段") %>" /></p>
<p>甲被关系 <input name="甲被关系" value="<%= OpDictValue("甲被关系") %>" /></p>
<p>指派律师 <input name="指派律师" value="<%= OpDictValue("指派律师") %>" /></p>
<p>案由 <input name="案由" value="<%= OpDictValue("案由") %>" /></p>
<p>委托阶段 <input name="委托阶段" value="<%= OpDictValue("委托阶段") %>" /></p>
<p>律师联系方式 <input name="律师联系方式" value="<%= OpDictValue("律师联系方式") %>" /></p>
<p>甲方联系人 <input name="甲方联系人" value="<%= OpDictValue("甲方联系人") %>" /></p>
<p>甲方联系人联系方式 <input name="甲方联系人联系方式" value="<%= OpDictValue("甲方联系人联系方式") %>" /></p>
<p>收费方式 <input name="收费方式" value="<%= OpDictValue("收费方式") %>" /></p>
<p>一次性律师费 <input name="一次性律师费" value="<%= OpDictValue("一次性律师费") %>" /></p>
<p>侦查阶段律师费 <input name="侦查阶段律师费" value="<%= OpDictValue("侦查阶段律师费") %>" /></p>
<p>审查起诉阶段律师费 <input name="审查起诉阶段律师费" value="<%= OpDictValue("审查起诉阶段律师费") %>" /></p>
<p>一审阶段律师费 <input name="一审阶段律师费" value="<%= OpDictValue("一审阶段律师费") %>" /></p>
<p>二审阶段律师费 <input name="二审阶段律师费" value="<%= OpDictValue("二审阶段律师费") %>" /></p>
<p>多少元每小时 <input name="多少元每小时" value="<%= OpDictValue("多少元每小时") %>" /></p>
<p>律师工作时间 <input name="律师工作时间" value="<%= OpDictValue("律师工作时间") %>" /></p>
<p>律师费 <input name="律师费" value="<%= OpDictValue("律师费") %>" /></p>
<p>第三方费用承担人 <input name="第三方费用承担人" value="<%= OpDictValue("第三方费用承担人") %>" /></p>
<p>工作费 <input name="工作费" value="<%= OpDictValue("工作费") %>" /></p>
<p>底部甲方 <input name="底部甲方" value="<%= OpDictValue("底部甲方") %>" /></p>
<p>底部甲方代表人 <input name="底部甲方代表人" value="<%= OpDictValue("底部甲方代表人") %>" /></p>
<p>甲方签约时间年 <input name="甲方签约时间年" value="<%= OpDictValue("甲方签约时间年") %>" /></p>
<p>甲方签约时间月 <input name="甲方签约时间月" value="<%= OpDictValue("甲方签约时间月") %>" /></p>
<p>甲方签约时间日 <input name="甲方签约时间日" value="<%= OpDictValue("甲方签约时间日") %>" /></p>
<p>底部乙方代表人 <input name="底部乙方代表人" value="<%= OpDictValue("底部乙方代表人") %>" /></p>
<p>乙方签约时间年 <input name="乙方签约时间年" value="<%= OpDictValue("乙方签约时间年") %>" /></p>
<p>乙方签约时间月 <input name="乙方签约时间月" value="<%= OpDictValue("乙方签约时间月") %>" /></p>
<p>乙方签约时间日 <input name="乙方签约时间日" value="<%= OpDictValue("乙方签约时间日") %>" /></p>
<p>签约地点 <input name="签约地点" value="<%= OpDictValue("签约地点") %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
<p><a href="../casedoc.aspx?cid=<%= tplcid %>">返回</a></p>
</body>
</html>
