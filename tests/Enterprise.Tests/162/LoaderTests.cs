/*
 * Checks that CATLoader.createInstance builds an object from an assembly file and a type name. The
 * servlet manager type comes back as an HTTP handler and the redirect type as an HTTP module. An
 * assembly file that does not exist raises FileNotFoundException.
 */
using System.IO;
using System.Web;
using com.quavanex.v5jsystem.v5jsyclrloader;
using Xunit;

namespace Enterprise.Tests.Part162
{
    public class LoaderTests
    {
        [Fact]
        public void LoaderMakesTheServletManagerAndRefusesUnknownFiles()
        {
            object handler = new CATLoader().createInstance("CATJSystem.dll", "com.quavanex.catjsystem.catjsydotnet.CATIISServletManager");
            Assert.IsAssignableFrom<IHttpHandler>(handler);
            Assert.IsAssignableFrom<IHttpModule>(new CATLoader().createInstance("CATJSystem.dll", "com.quavanex.catjsystem.catjsydotnet.CATIISServletRedirect"));
            Assert.Throws<FileNotFoundException>(() => new CATLoader().createInstance("NoSuch.dll", "X"));
        }
    }
}
