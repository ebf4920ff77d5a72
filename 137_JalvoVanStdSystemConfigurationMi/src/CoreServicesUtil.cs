using System;
using System.ServiceProcess;
namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
  /// <summary>
  /// Provides CoreServices management functionality
  /// </summary>
  internal sealed class CoreServicesUtil
  {
    /// <summary>
    /// Service running state
    /// </summary>
    private bool isSystemConfigurationServiceRunOnStart;

    /// <summary>
    /// Keeps the instance of this singleton type
    /// </summary>
    private static CoreServicesUtil coreServicesUtil;

    /// <summary>
    /// Service existnace indicator
    /// </summary>
    private bool isSystemConfigurationServiceExists;

    /// <summary>
    /// Private constructor (hides default constructor)
    /// </summary>
    private CoreServicesUtil()
    {
      // check for existance of core services on the machine

      ServiceController[] services;

      // Mono offers no service control manager: there the service counts as absent.
      try { services = ServiceController.GetServices(); }
      catch (NotImplementedException) { services = new ServiceController[0]; }

      // Service names are compared case-insensitively because the service list may report a
      // different casing.
      foreach (ServiceController controller in services)
      {
        if (controller.ServiceName.ToLower() == Constants.SystemConfigurationServiceName.ToLower())
        {
          isSystemConfigurationServiceExists = true;

          // A stopped service leaves the run-on-start flag false; any other status, including
          // pending states, counts as running.
          if (controller.Status == ServiceControllerStatus.Stopped)
            break;

          isSystemConfigurationServiceRunOnStart = true;

          return;
        }
      }
    }

    /// <summary>
    /// Lazy singleton without locking; the service list is read only once, so later changes in
    /// service state are not reflected in the two flags.
    /// </summary>
    internal static CoreServicesUtil GetInstance()
    {
      if (coreServicesUtil == null)
        coreServicesUtil = new CoreServicesUtil();

      return coreServicesUtil;
    }

    internal bool IsSystemConfigurationServiceRunOnStart
    {
      get { return isSystemConfigurationServiceRunOnStart; }
    }

    internal bool IsSystemConfigurationServiceExists
    {
      get { return isSystemConfigurationServiceExists; }
    }
    internal void StartSystemConfigurationService()
    {
      ServiceController controller = new ServiceController(Constants.SystemConfigurationServiceName);

      // Only a fully stopped service is started; Start returns without waiting for the Running
      // state.
      if (controller.Status == ServiceControllerStatus.Stopped)
      {
        ApplicationUtil.SystemLogger.WriteLine(String.Format("Starting '{0}'...", Constants.SystemConfigurationServiceDisplayName));

        controller.Start();
      }
    }
    internal string SystemConfigurationServiceState
    {
      get
      {
        ServiceController controller = new ServiceController(Constants.SystemConfigurationServiceName);
        // The controller is created before this check, but its Status is read only when the
        // service was found at construction time.
        if (!isSystemConfigurationServiceExists)
          throw new Exception(String.Format("Unable to get state of '{0}' because it is not exist on the machine", Constants.SystemConfigurationServiceDisplayName));

        return controller.Status.ToString();
      }
    }
  }
}
