/*
 * Implements IExceptionFactory by wrapping each overload's arguments in a new
 * DataProviderException. Code outside this assembly can reach that internal type only as a plain
 * Exception.
 */
using System;
using Jalvovan.Std.Foundation.DataProvider;

namespace JalvoVan.Std.Foundation.DataProvider.Interfaces
{
	public class DataProviderExceptionFactory : IExceptionFactory
	{
		#region IExceptionFactory Members

		public Exception CreateException(int key)
		{
			return new DataProviderException(key);
		}

		/// <summary>
		/// A call with only a key binds to the one-argument overload, not to this one with an empty
		/// array.
		/// </summary>
		public Exception CreateException(int key, params object[] parameters)
		{
			return new DataProviderException(key,parameters);
		}

		public Exception CreateException(int key, Exception innerExcpetion)
		{
			return new DataProviderException(key,innerExcpetion);
		}

		public Exception CreateException(int key, object[] parameters, Exception innerExcpetion)
		{
			return new DataProviderException(key,parameters,innerExcpetion);
		}

		#endregion
	}
}
