/*
 * An SmException that pairs a numeric error key with one fixed error namespace. Each constructor
 * passes on its parameters and inner exception.
 */
using System;
using JalvoVan.Std.ErrorHandling;

namespace JalvoVan.Std.Foundation.DataProvider.Interfaces
{

	internal class DataProviderException : SmException
	{
		private const String m_errorNamespace = "jalvovan.std.NLS.Errors.Common";

		/// <summary>
		/// The key becomes "e" plus its decimal digits: key 42 gives "e42", and -5 gives "e-5".
		/// </summary>
		public DataProviderException(int key) : base("e" + key,m_errorNamespace){}
		public DataProviderException(int key,Object[] parameters) : base("e" + key,m_errorNamespace,parameters){}
		public DataProviderException(int key,Exception innerExcpetion) : base("e" + key,m_errorNamespace,innerExcpetion){}
		/// <summary>
		/// The base call takes the inner exception before the parameters, the reverse of this
		/// constructor's order.
		/// </summary>
		public DataProviderException(int key , Object[] parameters ,Exception innerExcpetion) : base("e" + key,m_errorNamespace,innerExcpetion,parameters){}

	}
}
