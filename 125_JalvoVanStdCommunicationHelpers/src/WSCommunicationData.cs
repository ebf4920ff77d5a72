/*
 * Carries no state; the Url getter and setter each throw a plain Exception, so any read of Url
 * fails.
 */
using System;

namespace JalvoVan.Std.Communication.Helpers
{
	class WSCommunicationData : ICommunicationData
	{

		#region ICommunicationData Members

		public string Url
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion
	}
}
