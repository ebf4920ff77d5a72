using com.quavanex.catjwsinfra.catjwsitools.frontend;
using Xunit;

namespace Enterprise.Tests.Part062
{
    /// <summary>The usage text of a frontend's spec.</summary>
    public class FrontendSpecTests
    {
        /// <summary>A frontend that names no valid options, so it takes any.</summary>
        private class AnyOptionSpec : FrontendSpec
        {
            public AnyOptionSpec() : base("Enterprise.Tests.Part062.AnyOptionFrontend")
            {
                _name = "any";
                _description = "Takes any option";
            }
        }

        [Fact]
        public void SpecWithoutValidOptionsDescribesItselfAsTakingAnyOption()
        {
            Assert.Equal("any : Takes any option\nThe frontend accepts any option", new AnyOptionSpec().getUserDescription());
        }
    }
}
