/*
 * Filters nodes by a list of attribute conditions: Evaluate passes only when every condition holds
 * for the node, and passes any node when no list was given. Each condition looks up the named
 * attribute's definition and value on the node. It converts the condition's value to the runtime
 * type of the node's value and compares with Equal, NotEqual, Greater or Smaller. For equality,
 * strings may use a leading or trailing '*' wildcard. Clone copies the condition list when it is
 * cloneable and shares it otherwise.
 */
#region Using

using System;
using System.Collections;
using System.Globalization;

using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
	public class MappingAttributesCondition : IMappingCondition, ICloneable
	{
		private IAttributesConditions attributesConditions;

		public MappingAttributesCondition ( IAttributesConditions attributesConditions )
		{
			this.attributesConditions = attributesConditions;
		}

		public MappingAttributesCondition ( ) : this ( null )
		{
		}

		public bool Evaluate ( INode node )
		{
			if ( attributesConditions == null )
			{
				return true;
			}
			else
			{
				return Valid( node , attributesConditions );
			}
		}

		private static bool Valid ( INode node , IAttributesConditions conditions )
		{
			foreach ( IAttributesCondition condition in conditions )
			{
				if ( Valid( node , condition ) == false )
				{
					return false;
				}
			}
			return true;
		}

		private static bool Valid ( INode node , IAttributesCondition condition )
		{
			// Stays false for a missing attribute definition and for any operator other than the
			// four handled below.
			bool valid = false;

			IAttributeDefinition attributeDefinition = node.NodeType.AttributeDefinitions[ condition.AttributeName ];
			object otherValue = node.Attributes[ condition.AttributeName ];

			if ( attributeDefinition != null && otherValue != null )
			{
				bool isDateTime = otherValue is DateTime;

				Type type = otherValue.GetType();
				// Convert.ChangeType uses the current culture, so a condition value of "12"
				// becomes the int 12 when the node holds an int, and the comparison is then
				// numeric.
				object conditionValue = Convert.ChangeType( condition.ConditionalValue , type );

				if ( condition.Operator == ConditionOperator.Equal ||
				     condition.Operator == ConditionOperator.NotEqual )
				{
					if ( attributeDefinition.AttributeType.Type == AttributeTypeEnum.String &&
					     conditionValue != null &&
					     conditionValue.ToString().IndexOf( '*' ) >= 0 )
					{
						valid = CompareStringsWithWildCard( conditionValue.ToString() , otherValue.ToString() );
					}
					else
					{
						if ( isDateTime == false )
						{
							valid = otherValue.Equals( conditionValue );
						}
						else
						{
							DateTime otherDateTime = (DateTime)otherValue;
							// Only the culture-formatted date part is compared, so two values on
							// the same day at 09:00 and 17:00 count as equal.
							valid = otherDateTime.ToShortDateString().Equals( ( (DateTime)conditionValue ).ToShortDateString() );
						}
					}

					if ( condition.Operator == ConditionOperator.NotEqual )
					{
						valid = !valid;
					}
				}
				else if ( condition.Operator == ConditionOperator.Greater )
				{
					// This comparer orders strings by the current culture's rules; other values
					// are compared through their IComparable implementation.
					IComparer comparer = new Comparer( CultureInfo.CurrentCulture );

					if ( isDateTime == false )
					{
						valid = comparer.Compare( otherValue , conditionValue ) > 0;
					}
					else
					{
						// Dates are ordered by their date part, so the time of day is ignored.
						valid = comparer.Compare( ( (DateTime) otherValue ).Date , ( (DateTime)conditionValue ).Date ) > 0;						
					}				
				}
				else if ( condition.Operator == ConditionOperator.Smaller )
				{
					IComparer comparer = new Comparer( CultureInfo.CurrentCulture );
					
					if ( isDateTime == false )
					{
						valid = comparer.Compare( otherValue , conditionValue ) < 0;
					}
					else
					{
						valid = comparer.Compare( ( (DateTime) otherValue ).Date , ( (DateTime)conditionValue ).Date ) < 0;						
					}					
				}
			}
			else if ( attributeDefinition != null )
			{
				if ( condition.Operator == ConditionOperator.Equal ||
				     condition.Operator == ConditionOperator.NotEqual )
				{
					// With no stored value, Equal holds only when the condition value is null too,
					// and NotEqual is its inverse; Greater and Smaller stay false.
					valid = condition.ConditionalValue == null;
				}
				if ( condition.Operator == ConditionOperator.NotEqual )
				{
					valid = !valid;
				}

			}

			return valid;
		}

		private static bool CompareStringsWithWildCard ( string wildCardedString , string otherString )
		{
			bool valid = false;
			string str;

			// Only one wildcard end is honoured: "ab*" tests StartsWith("ab"), "*ab" tests
			// EndsWith("ab"), and "a*b" gives false. "*ab*" trims only the trailing star and tests
			// StartsWith("*ab").
			if ( wildCardedString.EndsWith( "*" ) )
			{
				str = wildCardedString.TrimEnd( '*' );
				valid = otherString.StartsWith( str );
			}
			else if ( wildCardedString.StartsWith( "*" ) )
			{
				str = wildCardedString.TrimStart( '*' );
				valid = otherString.EndsWith( str );
			}

			return valid;
		}

		#region IMappingCondition Members

		public IAttributesConditions AttributesConditions
		{
			get
			{
				return attributesConditions;
			}
		}

		#endregion

		#region ICloneable Members

		public object Clone ( )
		{
			IAttributesConditions newAttributesConditions;

			if ( attributesConditions is ICloneable )
			{
				IAttributesConditions attributesConditionsCloned = (IAttributesConditions)((ICloneable)attributesConditions).Clone();
				newAttributesConditions = attributesConditionsCloned;
			}
			else
			{
				newAttributesConditions = attributesConditions;
			}

			return new MappingAttributesCondition( newAttributesConditions );
		}

		#endregion
	}
}
