<%@ WebService Language="C#" Class="JalvoVan.Std.MatrixIntegration.PriveZo.JalvoVanAdaplet, JalvoVan.Std.MatrixIntegration.PriveZo" %>
