/*
 * COM-visible description of one connector setting: its category, name, description, string
 * default, object value and .NET type, plus read-only, hidden, disabled and DBParam flags, all
 * settable.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("3B4E39CA-4250-40ea-B54F-A30F1010E005")]
	[ComVisible(true)]
	public interface IConnectorAttribute
	{
		[DispId(1)] string Category{ get; set;}
		[DispId(2)] string Name{ get;set; }
		[DispId(3)] string DefaultValue{ get;set; }
		[DispId(4)] bool ReadOnly{ get;set; }
		[DispId(5)] Type Type{ get;set; }
		[DispId(6)] bool Hidden{ get;set; }
		[DispId(7)] string Description{ get;set; }
	    [DispId(8)] bool Disabled { get; set; }
	    [DispId(9)] bool DBParam { get; set; }
        [DispId(10)] Object Value { get;set; }
    }
}
