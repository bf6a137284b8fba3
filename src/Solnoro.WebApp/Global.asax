<%@ Application Codebehind="Global.asax.cs" Inherits="Solnoro.WebApp.MvcApplication" Language="C#" %>
