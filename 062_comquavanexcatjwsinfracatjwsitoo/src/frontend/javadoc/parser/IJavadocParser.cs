/*
 * ReInit points the parser at a new Reader, after which javadocComment parses one comment into the
 * given CommentResult.
 */
using global::java.io;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	[JavaInterface]
	public interface IJavadocParser
	{
		void ReInit(Reader reader);
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		void javadocComment(CommentResult result);
	}
}
