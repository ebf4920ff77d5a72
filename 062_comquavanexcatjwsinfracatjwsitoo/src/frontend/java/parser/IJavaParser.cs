/*
 * ReInit points the parser at a new stream, and CompilationUnit then parses it into the given
 * ParserResult; ParserModel.parseClass calls them in that order.
 */
using global::java.io;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	[JavaInterface]
	public interface IJavaParser
	{
		void  ReInit(InputStream stream);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		void  CompilationUnit(ParserResult parserResult);
	}
}
