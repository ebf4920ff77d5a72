using System;

using com.quavanex.catjsystem;
using com.quavanex.enovtranslationservices.utils;
using com.quavanex.enovtranslationservices.exceptions;
using com.quavanex.PPRNBbase;

namespace com.quavanex.enovtranslationservices.msg
{
	/// <summary>
	///  A request to convert a document with the Translation Services.
	/// </summary>
	/// <since>V5R15</since>
	public class ENOVTranslationRequest
	{
		private ENOVTranslationServicesParser TSParser;
		private SupportedFormat format;
		private String conversionType;

		private CATSession session;
		private sbyte[] results;

		private int requestType;
		private ResponseException exception;

		public ENOVTranslationRequest(ENOVTranslationServicesParser parser, String convType, CATSession session, SupportedFormat format)
		{
			this.TSParser = parser;
			this.conversionType = convType;
			this.session = session;

			// Null means the request has not failed. A ResponseException is only stored through
			// setException.
			exception = null;

			this.format = format;
		}

		public virtual String getConversionType()
		{
			return conversionType;
		}

		public virtual CATSession getSession()
		{
			return session;
		}

		public virtual ENOVTranslationServicesParser getTSParser()
		{
			return TSParser;
		}

		public virtual sbyte[] getResults()
		{
			return results;
		}

		public virtual void setResults(sbyte[] results)
		{
			this.results = results;
		}

		/// <summary>
		/// Overrides default toString method.
		/// </summary>
		public override String ToString()
		{
			if (TSParser != null)
				return "Request for " + TSParser.getId() + " ; converting to " + conversionType;
			return null;
		}

		/// <summary>Gets the type of the request.</summary>
		/// <returns> the type of the request
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual int getRequestType()
		{
			return requestType;
		}

		/// <summary>Sets the type of the request.</summary>
		/// <param name="requestType">the type of the request to set
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public virtual void setRequestType(int requestType)
		{
			this.requestType = requestType;
		}

		/// <summary>Gets the exception.</summary>
		/// <returns> the exception
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual ResponseException getException()
		{
			return exception;
		}

		/// <summary>Sets the exception.</summary>
		/// <param name="exception">the exception to set
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public virtual void setException(ResponseException exception)
		{
			this.exception = exception;
		}

		/// <summary>Gets the format.</summary>
		/// <returns> the format
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual SupportedFormat getFormat()
		{
			return format;
		}
	}
}
