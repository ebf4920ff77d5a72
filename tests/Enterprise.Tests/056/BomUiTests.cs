/*
 * Covers two pieces of BOM user-interface logic: finding a class's small icon in the configured
 * icon folder, and loading registered features only when the configuration allows it. The icon
 * test writes a real 16-pixel PNG into a fresh temporary folder and points the session's ICONS_DIR
 * setting at it. It then registers a session utility and defines one class whose icon file exists
 * and one whose file is absent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using Xunit;

namespace Enterprise.Tests.Part056
{
    /// <summary>056's BOM UI side on the PLM stand-in: class icons from the client's icon folder, features switched by the configuration.</summary>
    public class BomUiTests
    {
        /// <summary>
        /// Minimal configuration whose SupportKey the test flips between builds.
        /// </summary>
        class Keys : IConfigurationKeys { public bool SupportKey { get; set; } }

        /// <summary>
        /// Counts Load calls so the test can see whether Build loaded the feature.
        /// </summary>
        class Feature : IFeature { public int Loaded; public void Load() { Loaded++; } }

        [Fact]
        public void AClassIconComesFromTheIconFolderAndAMissingFileGivesNoIcon()
        {
            // A new GUID in the folder name keeps separate runs from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), "bom-icons-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var bitmap = new Bitmap(16, 16)) bitmap.Save(Path.Combine(folder, "part.png"));
            var session = new SmSessionClass();
            // The icon folder comes from this local directory setting. The utility is initialised
            // with the session and registered under SmUtil.SmSessionUtil before the icon factory
            // is built.
            session.ConfigObject.Values[@"$LOCAL\Directory Structure\ICONS_DIR"] = folder;
            var util = new SmSessionUtilClass();
            util.Init(session);
            session.Services["SmUtil.SmSessionUtil"] = util;
            session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass).SmallIconUrl = "part.png";
            session.MetaInfoObject.DefineClass(14, "Document", "DOC", ClassTypeEnum.ClassType_SuperClass).SmallIconUrl = "document.png";
            var types = new JalvoVanNodeTypeFactory(session.MetaInfo);
            var icons = new JalvoVanIconFactory(session);

            IIcon part = icons.GetClassIcon(types.GetNodeTypeByName("Part"));
            // The icon name is the full path inside the folder, and the icon loaded from it has
            // the saved width of 16.
            Assert.Equal(Path.Combine(folder, "part.png"), part.IconName);
            Assert.Equal(16, part.Icon.Width);
            // document.png was never written, so the factory is expected to return a NullIcon
            // rather than throw.
            Assert.IsType<NullIcon>(icons.GetClassIcon(types.GetNodeTypeByName("Document")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FeaturesAreLoadedOnlyWhenTheConfigurationSupportsThem()
        {
            var keys = new Keys();
            var feature = new Feature();
            var manager = new JalvoVanFeatureManager(keys);
            manager.Register(feature);
            manager.Build();
            // SupportKey starts false, so the first Build loads nothing. Once it is set, the
            // second Build loads the feature exactly once.
            Assert.Equal(0, feature.Loaded);
            keys.SupportKey = true;
            manager.Build();
            Assert.Equal(1, feature.Loaded);
        }
    }
}
