<%@ Page Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Std.MatrixIntegration.PriveZo.FilesViewer" %>
