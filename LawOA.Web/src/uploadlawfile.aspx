<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.uploadlawfile" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>上传案件文档</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>上传案件文档</h1>
<form method="post" enctype="multipart/form-data" action="upload_ajax.ashx?action=upcasefile&amp;cid=<%= catid %>">
<p>文件 <input type="file" name="casefiles" required /></p>
<p><input type="submit" value="上传" /></p>
</form>
<p><a href="casedoc.aspx?cid=<%= catid %>">返回</a></p>
</body>
</html>
