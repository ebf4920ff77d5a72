/*
 * Collects features and loads them all at once when the configuration flag is on. Build loads only
 * the features registered before it runs, and loads none if SupportKey is false.
 */
using System.Collections;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanFeatureManager : IFeatureManager
    {
        private IConfigurationKeys configurationKeys;
        public static string configurationManagementUri = "jalvovan.std.configurationManagement.config";
        public static string copyToolEnhancementKey = "copyToolEnhancement";
        public static string bomEditorEnhancementKey = "bomEditorEnhancement";
        private ArrayList listFeatures = new ArrayList();

        public JalvoVanFeatureManager(IConfigurationKeys configurationKeys)
        {
            this.configurationKeys = configurationKeys;
        }
        public void Build()
        {
            if (configurationKeys.SupportKey)
            {
                foreach (IFeature feature in listFeatures)
                {
                    feature.Load();
                }    
            }
        }

        public void Register(IFeature feature)
        {
            // Duplicates are kept, so a feature registered twice is loaded twice; UnRegister
            // removes only the first occurrence.
            listFeatures.Add(feature);
        }

        public void UnRegister(IFeature feature)
        {
            listFeatures.Remove(feature);
        }
    }
}
