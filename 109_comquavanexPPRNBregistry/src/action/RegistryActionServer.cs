/*
 * Owns the action registry configuration. init builds a PPRRegistryManagerConfiguration and loads
 * its settings from the environment, and the getter hands it out. destroy clears it and drops the
 * reference, so the getter returns null before init and after destroy.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBregistry.action
{
    public class RegistryActionServer : CATServer
    {
        public PPRRegistryManagerConfiguration _registryConfiguration;
        
        public override void init(CATEnvironment iEnv)
        {
            _registryConfiguration = new PPRRegistryManagerConfiguration();
            _registryConfiguration.init(iEnv);
        }
        
        public virtual PPRRegistryManagerConfiguration getRegistryManagerConfiguration()
        {
            return _registryConfiguration;
        }
        
        public override void destroy()
        {
            _registryConfiguration.destroy();
            _registryConfiguration = null;
        }
        
        public RegistryActionServer():base()
        {
            _registryConfiguration = null;
        }
    }
	
}
