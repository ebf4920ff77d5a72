/*
 * Runs the ZENREBEX SolidWorks add-in against SldWorksClass and a PLM session created by Host. The
 * tests check the menus it registers, the description it asks for on a new part, and how a drawing
 * view takes over properties of the part it shows. Each test connects the add-in before it creates
 * any document.
 */
using JalvoVan.Solutions.ZENREBEX.SolidWorks;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SolidWorksHost;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace Enterprise.Tests.Part024
{
    public class ZenrebexAddInTests
    {
        private readonly SldWorksClass sw = new SldWorksClass();
        private readonly SmSessionClass session = Host.CreatePlmSession();

        /// <summary>
        /// Queues the answers for the input boxes the add-in shows, then creates a part. MAT is
        /// added at file scope and WEIGHT in the Default configuration, so both property scopes can
        /// be checked after copying.
        /// </summary>
        private IModelDoc2 NewPart(params string[] answers)
        {
            Host.AnswerInputBox(answers);
            IModelDoc2 part = (IModelDoc2)sw.NewDocument("part.prtdot", 0, 0, 0);
            part.AddCustomInfo3("", "MAT", 30, "Steel");
            part.AddCustomInfo3("Default", "WEIGHT", 30, "1.2 kg");
            return part;
        }

        [Fact]
        public void NewPartGetsItsDescriptionAndADrawingViewCopiesTheMappedProperties()
        {
            ZENREBEXSolidWorks addin = Host.ConnectZenrebex(sw, session, 7);
            // Connecting adds twelve menu entries; each one is kept as a string of fields joined
            // by "|".
            Assert.Equal(12, sw.Menus.Count);
            Assert.Contains("0|Create Cube@ZENREBEX-SolidWorks|MenuCallback", sw.Menus);

            // The typed answer becomes both the title and the Description property.
            IModelDoc2 part = NewPart("Bracket");
            Assert.Equal("Bracket", part.GetTitle());
            Assert.Equal("Bracket", part.get_CustomInfo2("", "Description"));

            IModelDoc2 drawing = (IModelDoc2)sw.NewDocument("drawing.drwdot", 0, 0, 0);
            ((IDrawingDoc)drawing).CreateDrawViewFromModelView3("Bracket", "*Front", 0, 0, 0);
            // Adding a view of Bracket copies Description, takes MAT over as Material and the
            // configuration's WEIGHT as Weight.
            Assert.Equal("Bracket", drawing.get_CustomInfo2("", "Description"));
            Assert.Equal("Steel", drawing.get_CustomInfo2("", "Material"));
            Assert.Equal("1.2 kg", drawing.get_CustomInfo2("", "Weight"));

            addin.DisconnectFromSW();
            // Disconnecting removes every menu entry.
            Assert.Empty(sw.Menus);
        }

        [Fact]
        public void AnEmptyDescriptionIsAskedAgain()
        {
            Host.ConnectZenrebex(sw, session, 7);
            // The first, empty answer is not taken and the box is shown again; the second answer,
            // "Shaft", is used.
            IModelDoc2 part = NewPart("", "Shaft");
            Assert.Equal("Shaft", part.GetTitle());
            Assert.Equal("Shaft", part.get_CustomInfo2("", "Description"));
        }

        [Fact]
        public void ADrawingWithADescriptionKeepsItsProperties()
        {
            Host.ConnectZenrebex(sw, session, 7);
            NewPart("Bracket");
            IModelDoc2 drawing = (IModelDoc2)sw.NewDocument("drawing.drwdot", 0, 0, 0);
            drawing.AddCustomInfo3("", "Description", 30, "Assembly drawing");
            ((IDrawingDoc)drawing).CreateDrawViewFromModelView3("Bracket", "*Front", 0, 0, 0);
            // A drawing that already has a Description keeps it, and no Material is copied either,
            // so Material reads as an empty string.
            Assert.Equal("Assembly drawing", drawing.get_CustomInfo2("", "Description"));
            Assert.Equal("", drawing.get_CustomInfo2("", "Material"));
        }
    }
}
