/*
 * Event data pairing the name of a selected instance with an IDataManagerTreeService reference;
 * both are stored as given, null included, and can only be read afterwards.
 */
using System;
using JalvoVan.Std.Integration.Common.Services;

namespace JalvoVan.Std.Integration.Common
{
    public class InstanceSelectedArgs : EventArgs
    {
        private IDataManagerTreeService dmtService;
        private string instanceName;

        public InstanceSelectedArgs(string instanceName, IDataManagerTreeService dmtService)
        {
            this.instanceName = instanceName;
            this.dmtService = dmtService;
        }

        public IDataManagerTreeService DMTService
        {
            get { return dmtService; }
        }

        public string InstanceName
        {
            get { return instanceName; }
        }
    }
}
