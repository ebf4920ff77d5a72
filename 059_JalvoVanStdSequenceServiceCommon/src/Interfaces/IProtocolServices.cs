using System.Collections.Generic;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
	//********************************************************************************
	// Manages a single sequence request - i.e. take a sequence signature and convert it
	// to values by a set of rules / expression.
	//********************************************************************************
	public interface IProtocolServices
	{
        /// <summary>
        /// Implementations must handle any string stored in the cache, because the file contents
        /// are loaded unchanged.
        /// </summary>
        bool IsValid(string expression);

		/// <summary>
		/// remainingExpression replaces the cached entry, so it must describe exactly the values
		/// that were not extracted.
		/// </summary>
		void ExtractValues(string expression, int quantity,	out List<string> extractedAsValues, 
							out string extractedAsExpression, out string remainingExpression);

		int GetCurrentQuantity(string expression);

        /// <summary>
        /// The result replaces the cached entry, so both inputs must be represented in it.
        /// </summary>
        string MergeExpressions(string expression1, string expression2);
	}
}
