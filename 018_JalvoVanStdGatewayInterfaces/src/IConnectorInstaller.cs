/*
 * COM-visible installer contract with connector entries passed through AddConnector, a Clear
 * method, and an Install method that receives an ISmSession.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("F2911E32-E788-4ed3-AED3-CCE21080279F")]
	[ComVisible(true)]
	public interface IConnectorInstaller
	{
		[DispId(1)] void Clear();
		[DispId(2)] void AddConnector(string strProgID, string strName, string strDescription, 
			string strTargetName,ConnectorDirectionEnum eConnectorDirection);
		[DispId(3)] void Install(ISmSession smSession);
	}
}
