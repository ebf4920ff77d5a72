/*
 * Checks that BomCopyApplication refuses to copy without a BOM licence. It reuses the part-115
 * copy test's session, types, car and mapping, expects an InvalidLicenseException carrying
 * BomMessage.InvalidLicense, and then checks the part count is still 4.
 */
using JalvoVan.Std.Applications.Bom.Copy;
using JalvoVan.Std.Bom.Copy;
using JalvoVan.Std.Bom.Exceptions;
using Xunit;

namespace Enterprise.Tests.Part089
{
    public class BomCopyApplicationTests
    {
        [Fact]
        public void WithoutABomLicenceTheProgramCopiesNothing()
        {
            Enterprise.Tests.Part115.BomCopyTests source = new Enterprise.Tests.Part115.BomCopyTests();
            BomCopyApplication application = new BomCopyApplication(source.session, new ApplicationsContext(), source.types);
            EvaluationReport report = new EvaluationReport(null);

            InvalidLicenseException e = Assert.Throws<InvalidLicenseException>(() => application.Copy(source.car, source.mapping, source.uses, report));

            Assert.Equal(BomMessage.InvalidLicense, e.MessageId);
            Assert.Equal(4, source.Parts());
        }
    }
}
