/*
 * Turns the text of a javadoc comment into a CommentResult by passing it to a parser that is
 * created once on construction and reused for every parseComment call.
 */
using System;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	public partial class CommentModel
	{
		public CommentModel()
		{
			InitBlock();
		}
		private void  InitBlock()
		{
			_parser = new JavadocParser();
		}
		public static readonly com.quavanex.catjsystem.CATTrace _trace;
		public IJavadocParser _parser;
		public bool _debugMode;
		/// <summary> Returns a copy of this one.
		/// 
		/// </summary>
		/// <returns> Object
		/// </returns>
		/// <exception cref="CloneNotSupportedException"></exception>
		public new virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return ((CommentModel) base.MemberwiseClone());
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		public virtual CommentResult parseComment(string comment)
		{
			CommentResult result = new CommentResult();
			// ReInit points the reused parser at this comment's text, so it must run before
			// javadocComment reads from it.
			_parser.ReInit(new global::java.io.StringReader(comment));
			_parser.javadocComment(result);
			return result;
		}
	}
}
