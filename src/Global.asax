<%@ Application Codebehind="Global.asax.cs" Inherits="eSalesPro.MvcApplication" Language="C#" %>
