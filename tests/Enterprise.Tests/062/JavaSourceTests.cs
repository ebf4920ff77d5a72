/*
 * Runs the Java front end's source parser and its Javadoc comment parser directly on Java text
 * written to a temporary source tree. Write creates a fresh folder ending in Fw/Mod.mj/src, puts
 * the file in the demo/stock package folder and returns the src path. Frontend then builds a front
 * end whose source option points there. The parser result is queried by member signature strings,
 * and a member's raw doc comment is then handed to the comment parser, so the two parsers are used
 * in that order.
 */
using System.IO;
using com.quavanex.catjwsinfra.catjwsitools.frontend.java;
using com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser;
using com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser;
using Xunit;

namespace Enterprise.Tests.Part062
{
    /// <summary>The Java front end with -src: sources read by the JavaCC parser, doc comments by the Javadoc parser.</summary>
    public class JavaSourceTests
    {
        /// <summary>
        /// The sample covers much of the grammar: a constant with an arithmetic initializer, a
        /// tagged interface comment, a method comment with several tags, and a final parameter. A
        /// second class adds array initializers, a static block, constructor chaining, a loop with
        /// break, casts, a class literal and try/catch/finally.
        /// </summary>
        const string Service = @"package demo.stock;

import com.quavanex.catjwsinfra.CATServiceException;
import java.util.*;

/**
 * Stock queries.
 * @CAA2Level L1
 * @GUID 0a1b2c3d-0001-0002-0304-05060708090a
 */
public interface IStock {
    /** Part count kept in the cache. */
    int CACHE = 10 * (2 + 1);

    /**
     * Finds parts by pattern.
     * Searches every warehouse.
     * @param pattern the name pattern
     * @param limits  per-site limits
     * @return the part ids
     * @throws CATServiceException when the search fails
     * @since V5R18
     */
    String[] find(String pattern, int[] limits) throws CATServiceException;

    // no doc comment
    void clear(final boolean all) throws CATServiceException;
}

class StockHolder {
    /** The stock id. */
    public int _Id = new int[] { 1, 2, }.length, other;
    static { int x = (int) 2L; }
    StockHolder() { this(1); }
    StockHolder(int v) {
        _Id = v * (2 + v);
        for (int i = 0; i < 3; i++) { if (i > 1) break; else _Id += i; }
        String s = ""x"" + (char) 'y' + StockHolder.class.getName();
        try { Object o = (Object) s; } catch (RuntimeException e) { throw e; } finally { }
    }
}
";

        /// <summary>
        /// Each call uses a new random root, so tests never see one another's files.
        /// </summary>
        static string Write(string source, string file)
        {
            string root = Path.Combine(Path.GetTempPath(), "062-" + Path.GetRandomFileName());
            string src = Path.Combine(root, "Fw", "Mod.mj", "src");
            Directory.CreateDirectory(Path.Combine(src, "demo", "stock"));
            File.WriteAllText(Path.Combine(src, "demo", "stock", file), source);
            return src;
        }

        static JavaFrontend Frontend(string src)
        {
            var frontend = new JavaFrontend(new JavaFrontendSpec());
            var options = new java.util.HashMap();
            options.put(JavaFrontendSpec.SRC_OPTION, src);
            frontend.setOptions(options);
            return frontend;
        }

        [Fact]
        public void InterfaceSourceGivesParameterNamesCommentsAndLocation()
        {
            var frontend = Frontend(Write(Service, "IStock.java"));
            ParserResult parsed = frontend._javaParser.parseClass("demo.stock.IStock");

            // getV5Location is expected to return the two names above src: Fw, and Mod without its
            // .mj suffix.
            Assert.Equal(new[] { "Fw", "Mod" }, JavaFrontend.getV5Location(parsed.getFile()));
            // Methods are looked up by their full reflection-style signature: modifiers, qualified
            // type names and the throws clause.
            string find = "public abstract java.lang.String[] demo.stock.IStock.find(java.lang.String,int[]) throws com.quavanex.catjwsinfra.CATServiceException";
            Assert.Equal("[pattern, limits]", parsed.getParameterNames(find).ToString());
            Assert.Equal("[all]", parsed.getParameterNames("public abstract void demo.stock.IStock.clear(boolean) throws com.quavanex.catjwsinfra.CATServiceException").ToString());
            // clear has only a line comment, which is not kept as a doc comment.
            Assert.Null(parsed.getComment("public abstract void demo.stock.IStock.clear(boolean) throws com.quavanex.catjwsinfra.CATServiceException"));
            // Fields are keyed by qualified name without a signature, and the comment comes back
            // raw with its delimiters.
            Assert.Equal("/** Part count kept in the cache. */", parsed.getComment("demo.stock.IStock.CACHE"));

            CommentResult method = JavaFrontend._commentParser.parseComment(parsed.getComment(find));
            // The two description lines are joined with one space. @param, @return (under the key
            // return) and @throws go into maps, and an unknown tag such as @since is kept whole in
            // a list.
            Assert.Equal("Finds parts by pattern. Searches every warehouse.", method.getDescription());
            Assert.Equal("the name pattern", method.getParametersDescription().get("pattern"));
            Assert.Equal("per-site limits", method.getParametersDescription().get("limits"));
            Assert.Equal("the part ids", method.getParametersDescription().get("return"));
            Assert.Equal("when the search fails", method.getExceptionsDescription().get("CATServiceException"));
            Assert.Equal("[@since V5R18]", method.getOtherComments().ToString());

            CommentResult iface = JavaFrontend._commentParser.parseComment(parsed.getComment("demo.stock.IStock"));
            Assert.Equal("Stock queries.", iface.getDescription());
            // The @CAA2Level value L1 is read as the number 1, and the @GUID tag is returned
            // through getIid.
            Assert.Equal(1, iface.getCaaLevel());
            Assert.Equal("0a1b2c3d-0001-0002-0304-05060708090a", iface.getIid().ToString());
        }

        [Fact]
        public void ClassBodiesAreParsedWithTheStatementGrammar()
        {
            var frontend = Frontend(Write(Service, "IStock.java"));
            ParserResult parsed = frontend._javaParser.parseClass("demo.stock.IStock");
            // StockHolder is declared in IStock.java, so parsing IStock also records its members.
            // Both fields of the single declaration get the same comment.
            Assert.Equal("/** The stock id. */", parsed.getComment("demo.stock.StockHolder._Id"));
            Assert.Equal("/** The stock id. */", parsed.getComment("demo.stock.StockHolder.other"));
        }

        [Fact]
        public void SyntaxErrorIsReportedWithItsPosition()
        {
            var frontend = Frontend(Write("package demo.stock;\npublic interface IBad {\n  int m(int a int b);\n}\n", "IBad.java"));
            var e = Assert.Throws<JavaParseException>(() => frontend._javaParser.parseClass("demo.stock.IBad"));
            Assert.Equal("Encountered \"int\" at line 3, column 15. Was expecting: \")\"", e.getMessage());
        }

        [Fact]
        public void TagWithoutItsNameIsAJavadocParseError()
        {
            var comments = new CommentModel();
            // A @param tag with no name fails in the Javadoc grammar with a ParseException
            // mentioning the expected <WORD> token. The same parameter documented twice parses but
            // is refused with IllegalArgumentException.
            var e = Assert.Throws<ParseException>(() => comments.parseComment("/**\n * Finds.\n * @param\n */"));
            Assert.Contains("<WORD>", e.getMessage());
            Assert.Throws<java.lang.IllegalArgumentException>(() => comments.parseComment("/** x\n * @param a one\n * @param a two\n */"));
        }
    }
}
