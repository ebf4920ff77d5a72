namespace com.quavanex.PPRNBbase.query.filter
{
	using java.util;
	using com.ms.vjsharp.cor;
	
	/// <summary> A search filter defines search criteria based on a mask, an operator.
	/// A filter is defined for text with a filter expression which is equivalent
	/// to a search by mask.
	/// 
	/// </summary>
	public class PPRTextFilterServices
	{
		private System.String[] _filterPatterns;
		private bool _mustStartWithFirstPattern;
		private bool _mustEndWithLastPattern;
		
		public PPRTextFilterServices():base()
		{
			// With no patterns set, matchFilter accepts every text.
			_filterPatterns = new System.String[0];
			_mustStartWithFirstPattern = false;
			_mustEndWithLastPattern = false;
		}
		
		/// <param name="filter">a string pattern used to find strings in a text
		/// </param>
		public virtual void  setFilter(System.String filter)
		{
			if (filter == null)
			{
				_filterPatterns = new System.String[0];
				return ;
			}
			
			// We need to parse the filter expression and build a list of
			// elementary filter, so, we use the java.util.Vector object to
			// retrieve the different tokens
			Vector tokens = new Vector();
			
			// First, we search the first '*' expression into the filter
			int index1 = - 1, index2 = - 1;
			_mustStartWithFirstPattern = false;
			
			// Each '*' ends a token. Example: "ab*cd*" gives tokens "ab" and "cd", with the start
			// anchored and the end not anchored. Consecutive stars produce empty tokens.
			while ((index2 = filter.IndexOf("*", (index1 + 1))) != - 1)
			{
				// the '*' expression
				if (index1 == - 1)
				{
					// It's the first '*' expression
					_mustStartWithFirstPattern = (index2 != 0);
				}
				// We add it to the list of tokens
				tokens.addElement(filter.Substring(index1 + 1, (index2) - (index1 + 1)));
				index1 = index2;
			}
			// If there is no '*', index1 is -1 and the whole filter becomes one token anchored at
			// the end.
			_mustEndWithLastPattern = (index1 != (filter.Length - 1));
			
			if (_mustEndWithLastPattern == true)
			{
				// We add the last token to the list of tokens
				tokens.addElement(filter.Substring(index1 + 1));
			}
			
			// We store the token list
			_filterPatterns = new System.String[tokens.size()];
			tokens.copyInto(_filterPatterns);
		}
		
		/// <param name="text">the text to search in
		/// </param>
		/// <returns> true if the text match the current filter.
		/// 
		/// </returns>
		public virtual bool matchFilter(System.String text)
		{
			bool ismatch = true;
			// A null text always matches.
			if ((_filterPatterns.Length > 0) && (text != null))
			{
				int index_current = - 1;
				int index_prev = 0;
				
				for (int i = 0; (i < _filterPatterns.Length) && (ismatch != false); i++)
				{
					// Tokens are searched in order, each one after the end of the previous, so
					// "a*b" rejects "ba".
					index_current = text.IndexOf(_filterPatterns[i], index_prev);
					if (index_current < 0)
					{
						ismatch = false;
						break;
					}
					if ((i == 0) && _mustStartWithFirstPattern)
					{
						ismatch = (index_current == 0);
					}
					if ((i == (_filterPatterns.Length - 1)) && _mustEndWithLastPattern)
					{
						// The end check uses the text's ending, so "a*b" against "abab" matches
						// because the text ends with "b" after the previous token.
						ismatch = ((text.Length - _filterPatterns[i].Length) >= index_prev) && text.EndsWith(_filterPatterns[i], System.StringComparison.Ordinal);
					}
					index_prev = index_current + _filterPatterns[i].Length;
				}
			}
			return ismatch;
		}
	}
}
