namespace com.quavanex.PPRNBbase.query
{
	using java.util;
	using com.ms.vjsharp.cor;
	
	/// <summary> MISC services about PPRCriteria</summary>
	public class PPRCriteriaServices
	{
		public static Hashtable getAttributeValues(PPRCriteria criteria)
		{
			// An empty table comes back for a null criteria, so callers never have to check for
			// null.
			Hashtable attr2value = new Hashtable();
			if (criteria != null)
			{
				int n = criteria.getNumConditions();
				PPRCriteriaCondition condition = null;
				System.String attr = null;
				System.String oper = null;
				for (int i = 0; i < n; i++)
				{
					condition = criteria.getConditionAt(i);
					if (condition != null)
					{
						attr = condition.getAttributeName();
						oper = condition.getOperand();
						// One entry is kept per attribute: when several conditions share an
						// attribute, the last one wins, and conditions with a null name or operand
						// are dropped.
						if (attr != null && oper != null)
							attr2value.put(attr, oper);
					}
				}
			}
			return attr2value;
		}
		
		public static void addPPRCriteriaConditions(PPRCriteria criteria, Hashtable attr2value)
		{
			// Every entry becomes an equality condition.
			addPPRCriteriaConditions(criteria, attr2value, "=");
		}
		
		public static void addPPRCriteriaConditions(PPRCriteria criteria, Hashtable attr2value, System.String @operator)
		{
			PPRCriteriaCondition cond = null;
			System.String attr = null;
			System.String operand = null;
			// Conditions are added in hashtable enumeration order, which is not insertion order. A
			// non-null table requires a non-null criteria.
			if (attr2value != null)
			{
				Enumeration keys = attr2value.keys();
				while (keys.hasMoreElements())
				{
					attr = (System.String) keys.nextElement();
					operand = convertAttributeValueToString(attr2value.get(attr));
					cond = new PPRCriteriaCondition(attr, @operator, operand);
					criteria.addCondition(cond);
				}
			}
		}
		
		public static System.String convertAttributeValueToString(System.Object value)
		{
			
			// Conversion de la valeur.
			System.String valueString = null;

			// Null becomes an empty string, and anything that is not a string becomes its ToString
			// text. Example: Integer 5 gives "5".
			if (value == null)
				valueString = "";
			else
				if (value is System.String)
				valueString = (System.String) value;
			else
				// on encode la valeur de l'attribut en utilisant ToString
				valueString = ""+value;

			return valueString;
		}
		
		// Does criteria define a filter or a keyword search ?
		public static bool existsCondition(PPRCriteria criteria)
		{
			
			bool exists = false;
			if (criteria != null)
			{
				// Is criteria a simple search or an advanced search ?
				int searchType = criteria.getSearchType();
				// Search type 1 is the keyword search, which counts as defined when any search
				// string is set, even an empty one.
				if (searchType == 1)
				{
					exists = (criteria.getSearchString() != null);
				}
				else
				{
					exists = (criteria.getNumConditions() > 0);
				}
			}
			return exists;
		}
		
		// Copy from criteria into newCriteria the context
		// of search: the context is defined as the first PPRCriteriaContext
		// of the first PPRCriteria; useful if we wants to keep the
		// PPRCriteriaContext across the application.
		public static void  copyFirstContext(PPRCriteria criteria, PPRCriteria newCriteria)
		{
			
			// From criteria, copy the first PPRCriteriaContext found in.
			PPRCriteriaContext context = (criteria != null && criteria.getNumContexts() != 0) ? criteria.getContextAt(0) : null;
			PPRCriteriaContext newContext = null;
			if (context != null)
			{
				// Set the copied PPRCriteriaContext into newCriteria.
				newContext = new PPRCriteriaContext(context.getRoot());
				if (newCriteria != null)
				{
					// This appends to the contexts of newCriteria and does not replace them, so
					// calling it again adds a second context.
					newCriteria.addContext(newContext);
				}
			}
		}
		
		
		// Copy from criteria into newCriteria the content
		// of search: the content is defined as a PPRCriteriaCondition
		// list; useful if we wants to keep the content of PPRCriteria
		// across the application.
		public static void  copyConditions(PPRCriteria criteria, PPRCriteria newCriteria)
		{
			if (criteria != null)
			{
				if (newCriteria != null)
				{
					// Is criteria a simple search or an advanced search ?
					int searchType = criteria.getSearchType();
					// For a keyword search only the search string is copied; the existing
					// conditions of newCriteria stay untouched.
					if (searchType == 1)
					{
						newCriteria.setSearchString(criteria.getSearchString());
					}
					else
					{
						int n = criteria.getNumConditions();
						// For other search types the conditions of the target are replaced, not
						// merged, and each copy is a new condition object.
						newCriteria.removeAllConditions();
						// From criteria, copy Conditions found in.
						PPRCriteriaCondition condition = null;
						for (int i = 0; i < n; i++)
						{
							condition = criteria.getConditionAt(i);
							if (condition != null)
							{
								newCriteria.addCondition(new PPRCriteriaCondition(condition.getAttributeName(), condition.getOperator(), condition.getOperand()));
							}
						}
					}
				}
			}
		}
	}
}
