using System.ComponentModel.Design.Serialization;
using System.CodeDom;

using System.Windows.Forms;
using System.Web.UI;

namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// CodeDom Serializer used for serializing the design time changes to code.
	/// </summary>
	public class MultilanguageExtenderCodeDomSerializer : CodeDomSerializer
	{
		/// <summary>
		/// Deserializes the specified code dom into an object.
		/// </summary>
		/// <param name="manager"> The serialization manager.</param>
		/// <param name="codeObject">The CodeDom object that is source of deserialization.</param>
		/// <returns>The newly created object.</returns>
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			// Deserialization is delegated entirely to the serializer registered for Extender's
			// base type, since the extra key statements are ordinary method calls that the base
			// serializer can replay.
			CodeDomSerializer baseSerializer  = (CodeDomSerializer)manager.GetSerializer(typeof(Extender).BaseType, typeof(CodeDomSerializer));
			return baseSerializer.Deserialize(manager, codeObject);
		}

		/// <summary>
		/// Serializes the specified object into a CodeDom object.
		/// </summary>
		/// <param name="manager"> The serialization manager.</param>
		/// <param name="value">The existing object that should be serialized.</param>
		/// <returns>A CodeDom object representing the specified object.</returns>
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			Extender extender = (Extender)value;

			// create a serializer for the base class and let it do the work first.
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(Extender).BaseType, typeof(CodeDomSerializer));
			object codeObject = baseSerializer.Serialize(manager, value);

			// Add extra code to generate MultiLanguage code.

			CodeStatementCollection statements = (CodeStatementCollection)codeObject;
            statements.Add(new CodeCommentStatement("Initialize the MultiLang keys."));
			CodeStatement serializeToExpressionAssignStatement = null;
			foreach (CodeStatement statement in statements)
			{
				// The last assignment whose right side creates an object is taken as the
				// extender's own construction; its left side becomes the target of every
				// SetWebMultilanguageKey call.
				if (statement is CodeAssignStatement && ((CodeAssignStatement)statement).Right is CodeObjectCreateExpression)
				{
					serializeToExpressionAssignStatement = statement;
				}
			}

			// ControlsSource is assigned after the base statements so the extender already exists
			// when this runs.
			CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(this.SerializeToExpression(manager, value), "ControlsSource");
			CodeAssignStatement assignStatemnt = new CodeAssignStatement(propertyExpression, new CodeThisReferenceExpression());

			statements.Add(assignStatemnt);

			// Generate the code to set the translation keys.
			CodeMethodInvokeExpression methodInvoke;
			CodeFieldReferenceExpression field;
			CodePrimitiveExpression codeKey;
			CodeExpression[] codeExpressions;
			for (int i = 0; i < extender.Count; i++)
			{
				object control = null;
				string key = string.Empty;
				CodeMethodReferenceExpression method = null;
                
                
				extender.GetMultilanguageKey(i, out control, out key);
				
				field = null;
				// Only web controls get a method; any other control leaves method null and no
				// statement is emitted for it.
				if (control is System.Web.UI.Control)
				{
                    System.Web.UI.Control webControl = (System.Web.UI.Control)control;
					// This cast fails if no creating assignment was found in the base output.
					method = new CodeMethodReferenceExpression(((CodeAssignStatement)serializeToExpressionAssignStatement).Left, "SetWebMultilanguageKey");
					// The generated field name comes from the control's ID, so a control without
					// an ID produces an unusable field reference.
					field = new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), webControl.ID);
				}

				codeKey = new CodePrimitiveExpression(key);
				
				codeExpressions = new CodeExpression[2];
				
				// A Form is referenced as this instead of as a field.
				if (control is Form)
				{
					codeExpressions[0] = new CodeThisReferenceExpression();
				}
				else
				{
					codeExpressions[0] = field;
				}
				
				codeExpressions[1] = codeKey;
				
				if (method != null)
				{
					methodInvoke = new CodeMethodInvokeExpression(method, codeExpressions);

					statements.Add(methodInvoke);
				}
			}

			return codeObject;
		}
	}
}
