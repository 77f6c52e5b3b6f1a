<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.sealdoc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用印文件</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>用印文件：<a href="sealview.aspx?sid=<%= sealInfo.sid %>"><%= HttpUtility.HtmlEncode(sealInfo.title) %></a></h1>
<form method="post" enctype="multipart/form-data" action="upload_ajax.ashx?action=upsealfile&amp;sid=<%= sealInfo.sid %>">
<p><input type="file" name="sealfiles" required /> <input type="submit" value="上传" /></p>
</form>
<ul id="files"></ul>
<script>var initialPreviewConfig = [<%= initialPreviewConfig %>];</script>
<script src="filelist.js"></script>
<p><a href="seallist.aspx">返回</a></p>
</body>
</html>
