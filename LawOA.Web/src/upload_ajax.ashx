<%@ WebHandler Language="C#" Class="LawOA.Web.lawoa.upload_ajax" %>
