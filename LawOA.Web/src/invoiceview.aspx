<%@ Page Language="C#" Inherits="LawOA.Web.lawoa.invoiceview" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>发票申请</title></head>
<body>
<%= OutputLeftMenu() %>
<h1>发票申请</h1>
<% if (pageInfo != null) { %>
<p>申请人：<%= HttpUtility.HtmlEncode(GetLawyerName(pageInfo.lawyerid)) %></p>
<p>用途：<%= HttpUtility.HtmlEncode(pageInfo.purpose) %></p>
<p>金额：<%= pageInfo.moneycount %> 元</p>
<p>类型：<%= HttpUtility.HtmlEncode(pageInfo.icate) %></p>
<p>抬头：<%= HttpUtility.HtmlEncode(pageInfo.title) %></p>
<p>纳税人识别号：<%= HttpUtility.HtmlEncode(pageInfo.taxpayernumber) %></p>
<p>开户行：<%= HttpUtility.HtmlEncode(pageInfo.bankofdeposit) %></p>
<p>账号：<%= HttpUtility.HtmlEncode(pageInfo.bankaccount) %></p>
<p>地址：<%= HttpUtility.HtmlEncode(pageInfo.address) %></p>
<p>电话：<%= HttpUtility.HtmlEncode(pageInfo.tel) %></p>
<p>备注：<%= HttpUtility.HtmlEncode(pageInfo.remark) %></p>
<p>申请时间：<%= pageInfo.pubdate.ToString("yyyy-MM-dd HH:mm") %></p>
<p>开票：<%= GetOpenedInfo(pageInfo) %></p>
<p><a href="invoiceedit.aspx?t=edit&amp;iid=<%= pageInfo.iid %>">编辑</a> <a href="invoicelist.aspx">返回列表</a></p>
<% } %>
</body>
</html>
