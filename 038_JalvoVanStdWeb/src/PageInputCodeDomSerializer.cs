/*
 * Serializes PageInput components for the designer. Both directions hand the work to the
 * serializer registered for PageInput's base type. Serializing also appends a statement that sets
 * the component's Page property to the instance of the generated designer class (this).
 */
using System.CodeDom;

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using JalvoVan.Std.Web.UI;

namespace JalvoVan.Std.Web
{
	/// <summary>
	/// Summary description for PageInputCodeDomSerializer.
	/// </summary>
	internal class PageInputCodeDomSerializer : CodeDomSerializer
	{
		#region Public methods

		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(typeof(PageInput).BaseType, typeof(CodeDomSerializer));
			return serializer.Deserialize(manager, codeObject);
		}

		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(typeof(PageInput).BaseType, typeof(CodeDomSerializer));
			object codeObject = serializer.Serialize(manager, value);
			// Only a statement collection gets the extra assignment; any other result is returned
			// unchanged.
			if (codeObject is CodeStatementCollection)
			{	
				CodeStatementCollection statements = ((CodeStatementCollection)(codeObject));
			
				CodePropertyReferenceExpression propRef = new CodePropertyReferenceExpression(SerializeToExpression(manager, value), "Page");			
				// This produces a statement of the form <component expression>.Page = this; after
				// the base statements.
				CodeAssignStatement assignment = new CodeAssignStatement(propRef, new CodeThisReferenceExpression());
				statements.Add(assignment);
			}
			return codeObject;
		}

		#endregion
	}
}
