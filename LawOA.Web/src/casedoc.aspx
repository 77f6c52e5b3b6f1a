<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.casedoc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>案件文书</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>案件文书：<a href="caseview_<%= CaseCatFirstLetter(GetCateName(caseInfo.catid)) %>.aspx?cid=<%= caseInfo.cid %>"><%= HttpUtility.HtmlEncode(caseInfo.brief) %></a></h1>
<p><%= HttpUtility.HtmlEncode(caseInfo.serialnumber) %> <%= HttpUtility.HtmlEncode(GetCateName(caseInfo.catid)) %></p>
<% if (CheckIsAddEditDoc(caseInfo.stateid)) { %>
<h2>待填写范文</h2>
<ul>
<% foreach (var t in wttplList) { %><li><a href="doctpl/<%= t.tplfilename %>?cid=<%= caseInfo.cid %>&amp;tplid=<%= t.tplid %>"><%= HttpUtility.HtmlEncode(t.remark) %></a></li>
<% } %>
</ul>
<% } %>
<h2>已填写范文</h2>
<ul>
<% foreach (var t in yttplList) { %><li><a href="doctpl/<%= t.tplfilename %>?cid=<%= caseInfo.cid %>&amp;tplid=<%= t.tplid %>"><%= HttpUtility.HtmlEncode(t.remark) %></a></li>
<% } %>
</ul>
<h2>查看范文</h2>
<ul>
<% foreach (var t in viewtplList) { %><li><a href="doctpl/<%= t.tplfilename %>?cid=<%= caseInfo.cid %>&amp;tplid=<%= t.tplid %>"><%= HttpUtility.HtmlEncode(t.remark) %></a></li>
<% } %>
</ul>
<h2>案件文档</h2>
<% if (CheckIsAddEditDoc(caseInfo.stateid)) { %><p><a href="uploadlawfile.aspx?catid=<%= caseInfo.cid %>">上传文档</a></p><% } %>
<ul id="files"></ul>
<script>var initialPreviewConfig = [<%= initialPreviewConfig %>];</script>
<script src="filelist.js"></script>
</body>
</html>
