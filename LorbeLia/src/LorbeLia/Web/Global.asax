<%@ Application Language="C#" Inherits="LorbeLia.Web.Global" %>
