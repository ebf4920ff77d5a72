/*
 * Status values held in IGatewayRequest.Status; rsNew is zero, so it is the default.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("654B8DA8-1F2D-402e-9237-27E0C06980D8")]
	[ComVisible(true)]
	[Serializable]	
	public enum RequestStatusEnum
	{
		rsNew				= 0,
		rsInWork			= 1,
		rsSuccess			= 2,
		rsCanReproduce		= 3,
		rsFail				= 4,
		rsProcessed			= 5,
	}
}
