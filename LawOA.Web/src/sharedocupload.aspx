<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.sharedocupload" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>上传文件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>上传文件</h1>
<form method="post" enctype="multipart/form-data" action="upload_ajax.ashx?action=updoc&amp;sdid=<%= sdid %>">
<p>文件 <input type="file" name="docfiles" required /></p>
<p><input type="submit" value="上传" /></p>
</form>
<p><a href="sharedoclist.aspx?sdid=<%= sdid %>">返回</a></p>
</body>
</html>
