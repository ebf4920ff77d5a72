/*
 * Parses a compiled interface with the Java front end while its source option points at a
 * temporary source tree, and checks that the model takes names and documentation from the source.
 * IOrders supplies the compiled signatures and their declared exceptions. Source holds the
 * matching Java text, written under a path ending in Fw/Mod.mj/src. The assertions expect the
 * namespace URI to end with Fw, Mod and the interface name.
 */
using System.IO;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.frontend.java;
using com.quavanex.catjwsinfra.catjwsitools.model;
using Xunit;

namespace Enterprise.Tests.Part062
{
    /// <summary>The compiled interface the source below describes.</summary>
    public interface IOrders
    {
        /// <summary>
        /// Declares for the compiled method the same exception that its Java source throws.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        string[] find(string pattern, int[] limits);
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        void clear(bool all);
    }

    /// <summary>The Java front end's parse with -src: the compiled interface's model named and documented from its source.</summary>
    public class InterfaceModelTests
    {
        /// <summary>
        /// The package and interface name match IOrders above, and the file is written under the
        /// matching package folders. Only find has a doc comment, so clear's documentation stays
        /// null.
        /// </summary>
        const string Source = @"package Enterprise.Tests.Part062;

import com.quavanex.catjwsinfra.CATServiceException;

/** Order queries. */
public interface IOrders {
    /**
     * Finds orders by pattern.
     * @param pattern the name pattern
     * @return the order ids
     */
    String[] find(String pattern, int[] limits) throws CATServiceException;

    void clear(boolean all) throws CATServiceException;
}
";

        [Fact]
        public void CompiledInterfaceGetsItsSourceNamesCommentsAndLocation()
        {
            // A random folder name is used for each run. The Fw and Mod.mj segments are the ones
            // the namespace URI is expected to reflect.
            string src = Path.Combine(Path.GetTempPath(), "062-" + Path.GetRandomFileName(), "Fw", "Mod.mj", "src");
            Directory.CreateDirectory(Path.Combine(src, "Enterprise", "Tests", "Part062"));
            File.WriteAllText(Path.Combine(src, "Enterprise", "Tests", "Part062", "IOrders.java"), Source);
            var frontend = new JavaFrontend(new JavaFrontendSpec());
            var options = new java.util.HashMap();
            options.put(JavaFrontendSpec.SRC_OPTION, src);
            frontend.setOptions(options);

            IModel model = frontend.parse(new[] { "Enterprise.Tests.Part062.IOrders" });

            IInterface iface = (IInterface)model.getInterfaces().iterator().next();
            Assert.Equal("urn:com:quavanex:Fw:Mod:IOrders", iface.getName().getNamespaceURI());
            Assert.Equal("Order queries.", iface.getDocumentation());
            IMethod find = null, clear = null;
            // The loop tells the two methods apart by local name instead of relying on their
            // order. Any name other than find is taken as clear.
            for (java.util.Iterator i = iface.getMethods().iterator(); i.hasNext(); )
            {
                IMethod m = (IMethod)i.next();
                if (m.getName().getLocalPart() == "find") find = m; else clear = m;
            }
            Assert.Equal("Finds orders by pattern.", find.getDocumentation());
            IParameter pattern = (IParameter)find.getParameters().get(0);
            Assert.Equal("pattern", pattern.getName().getLocalPart());
            Assert.Equal("the name pattern", pattern.getDocumentation());
            // limits has no @param tag but still takes its name from the source.
            Assert.Equal("limits", ((IParameter)find.getParameters().get(1)).getName().getLocalPart());
            Assert.Equal("the order ids", find.getReturnParameter().getDocumentation());
            Assert.Equal("all", ((IParameter)clear.getParameters().get(0)).getName().getLocalPart());
            // clear has no doc comment and returns void, so both its documentation and its return
            // parameter are null.
            Assert.Null(clear.getDocumentation());
            Assert.Null(clear.getReturnParameter());
        }
    }
}
