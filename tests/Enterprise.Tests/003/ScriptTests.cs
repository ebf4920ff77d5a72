/*
 * Runs scripts through CATScriptInterpretor and checks the result. The run helper feeds a script's
 * text in as a byte stream, with a Recorder instance as the provider of instance functions and
 * Statics as the provider of static ones, so each call a script makes shows up in Recorder.calls.
 * The tests cover argument conversion, scripts produced by CATScriptWriter replaying their
 * arguments, the error code and position a failing script reports, and how text with a tilde is
 * encoded and decoded.
 */
using com.quavanex.catjsystem.catjsyscriptengine;
using Xunit;

namespace Enterprise.Tests.Part003
{
    public class ScriptTests
    {
        public class Recorder
        {
            public java.util.Vector calls = new java.util.Vector();
            public java.lang.Integer add(int a, int b) { return new java.lang.Integer(a + b); }
            public void record(string what, int n) { calls.addElement(what + ":" + n); }
            public void record(string what) { calls.addElement(what); }
        }

        public class Statics
        {
            public static string defun_twice(string s) { return s + s; }
        }

        private static void run(string script, Recorder r)
        {
            CATScriptInterpretor interpretor = new CATScriptInterpretor(new java.io.ByteArrayInputStream(com.ms.vjsharp.lang.StringImpl.getBytes(script)));
            interpretor.addFunctionsProvider(r);
            interpretor.addStaticFunctionsProvider(java.lang.Class.FromType(typeof(Statics)));
            interpretor.run();
        }

        [Fact]
        public void ScriptCallsProvidersWithVariablesAndConversions()
        {
            Recorder r = new Recorder();
            // Here add(1, 2) sets x to 3. Then x + "4" reaches record(string, int) as 7, so the
            // "4" is added as a number, while twice("ab") + x joins text and gives abab3. The test
            // expects the script name twice to reach Statics.defun_twice, and the comment line and
            // braces to add no calls.
            run("// sum\nvar x = add(1, 2);\n{ record(\"sum\", x + \"4\"); }\nrecord(twice(\"ab\") + x);\n", r);
            Assert.Equal(2, r.calls.size());
            Assert.Equal("sum:7", r.calls.elementAt(0));
            Assert.Equal("abab3", r.calls.elementAt(1));
        }

        [Fact]
        public void WrittenScriptReplaysTheSameArguments()
        {
            java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
            CATScriptWriter writer = new CATScriptWriter(output);
            writer.writeComment("replay");
            // The text holds quotes, parentheses, a newline, an equals sign and braces, so it can
            // replay unchanged only if the writer escapes each of them; the Integer 5 must arrive
            // as the int argument.
            writer.writeFunction("record", new object[] { "a \"quoted\" (text)\n= {x}", new java.lang.Integer(5) });
            writer.close();
            Recorder r = new Recorder();
            run(output.ToString(), r);
            Assert.Equal("a \"quoted\" (text)\n= {x}:5", r.calls.elementAt(0));
        }

        [Fact]
        public void ErrorsGiveCodeLineAndColumn()
        {
            CATScriptError e = Assert.Throws<CATScriptError>(() => run("record(\"a\");\nnothere(1);\n", new Recorder()));
            Assert.Equal(CATScriptError.RC_FUNCTION_NOT_FOUND, e.getCode());
            // Lines count from 1, and getScriptLine gives the failing line's text without its
            // newline.
            Assert.Equal(2, e.getLine());
            Assert.Equal("nothere(1);", e.getScriptLine());
            // Declaring y twice and reading an undeclared variable both report a syntax error, not
            // a missing function.
            e = Assert.Throws<CATScriptError>(() => run("var y = 1;\nvar y = 2;", new Recorder()));
            Assert.Equal(CATScriptError.RC_SYNTAX_ERROR, e.getCode());
            e = Assert.Throws<CATScriptError>(() => run("record(undefinedVar);", new Recorder()));
            Assert.Equal(CATScriptError.RC_SYNTAX_ERROR, e.getCode());
        }

        [Fact]
        public void StringLeftOpenAtEndOfScriptIsASyntaxError()
        {
            CATScriptError e = Assert.Throws<CATScriptError>(() => run("record(\"unfinished", new Recorder()));
            Assert.Equal(CATScriptError.RC_SYNTAX_ERROR, e.getCode());
        }

        [Fact]
        public void DecodingKeepsATildeThatEndsTheText()
        {
            Assert.Equal("approx. 50~", CATScriptWriter.decodeString("approx. 50~"));
        }

        [Fact]
        public void EncodedTextWithATildeDecodesToTheSameText()
        {
            Assert.Equal("report~new.txt", CATScriptWriter.decodeString(CATScriptWriter.encodeString("report~new.txt")));
        }
    }
}
