<%@ WebHandler Language="C#" Class="LawOA.Web.sendmsgtask" %>
