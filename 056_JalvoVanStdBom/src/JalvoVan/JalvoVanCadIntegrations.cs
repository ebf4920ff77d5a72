/*
 * Builds a map from session integration object ids to names at construction, keeping only
 * integrations whose INTEGRATION_NAME equals one of seven fixed CAD names. It then answers whether
 * a given integration id is one of them. The fixed name list must be filled before the session
 * loop runs, because the loop checks each session name against it.
 */
using System.Collections.Generic;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanCadIntegrations : IIntegrations
    {
        private const string _catiaIntegration = "CATIA";
        private const string _solidWorksIntegration = "SolidWorks";
        private const string _autoCadIntegration = "AutoCAD";
        private const string _proEngineerIntegration = "Pro/ENGINEER";
        private const string _inventorIntegration = "Inventor";
        private const string _solidEdgeIntegration = "SolidEdge";
        private const string _autodeskIntegration = "Autodesk Mechanical Desktop";

        private readonly List<string> integrationList;
        private readonly Dictionary<int, string> cadIntegrationNames;

        public JalvoVanCadIntegrations(ISmSession session)
        {
            integrationList = new List<string>();
            AddAllIntegrations();
            cadIntegrationNames = new Dictionary<int, string>();
            ISmObjects integrations = session.MetaInfo.SmIntegrations;
            
            // exclude managed System integration
            for (int i = 0; i < integrations.Count - 1; i++)
            {
                ISmObject integration = integrations[i];
                string integrationName = integration.get_Value("INTEGRATION_NAME").ToString();
                // Matching is exact and case-sensitive, because List.Contains uses default string
                // equality, so a session name differing only in case is not recorded.
                if (integrationList.Contains(integrationName))
                {
                    // Dictionary.Add throws ArgumentException if the session yields the same
                    // ObjectId twice among the matching integrations.
                    cadIntegrationNames.Add(integration.ObjectId, integrationName);
                }
            }
        }

        private void AddAllIntegrations()
        {
            integrationList.Add(_catiaIntegration);
            integrationList.Add(_solidWorksIntegration);
            integrationList.Add(_solidEdgeIntegration);
            integrationList.Add(_autoCadIntegration);
            integrationList.Add(_autodeskIntegration);
            integrationList.Add(_proEngineerIntegration);
            integrationList.Add(_inventorIntegration);
        }

        /// <summary>
        /// Returns true only for ids recorded by the constructor; any other id, including that of
        /// the last session integration the loop does not visit, gives false.
        /// </summary>
        public bool IsGivenIntegrationIDIsCADIntegration(int integrationManaged)
        {
            return cadIntegrationNames.ContainsKey(integrationManaged);
        }
    }
}
