using JalvoVan.Std.Integration.Common;
using JalvoVan.Std.Integration.Framework.Services;

namespace JalvoVan.Std.Integration.Framework
{
    /// <summary>
    /// The integration framework of a CAD add-in: one instance, whose service provider hands the
    /// add-in's services (PLM service, operations ...) to the commands.
    /// </summary>
    public class IntegrationFramework : IFramework
    {
        private static IntegrationFramework instance;
        private readonly ServiceProvider serviceProvider = new ServiceProvider();

        private IntegrationFramework()
        {
        }

        public static IntegrationFramework Instance
        {
            get
            {
                if (instance == null)
                    instance = new IntegrationFramework();
                return instance;
            }
        }

        public IServices ServiceProvider
        {
            get { return serviceProvider; }
        }
    }
}
