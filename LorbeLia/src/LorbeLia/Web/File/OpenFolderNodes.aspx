<%@ Page Language="C#" Inherits="LorbeLia.Web.File.OpenFolderNodes" %>
