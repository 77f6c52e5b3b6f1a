<%@ WebHandler Language="C#" Class="LawOA.Web.sendwxmsgtask" %>
