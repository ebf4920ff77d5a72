// Data-exchange relation handlers of the PLM configuration (missing from the checkout): the handler
// types 072's adapter creates by name. Each treats the PLM classes its context lists under its type
// name and reads and writes their objects as STRealHandlers' PlmRelationHandler does.
using Jalvovan.Std.Foundation.DataExchangePackages.STRealHandlers;
using Jalvovan.Std.Foundation.DataExchangePackages.TransferClientServer;

namespace Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers
{
    /// <summary>
    /// Like every type below, it declares no members of its own. Its only constructor passes the
    /// context straight to PlmRelationHandler, so all reading and writing belongs to the base
    /// class, and the class itself adds only a distinct type name.
    /// </summary>
    public class ZENREBEXMain : PlmRelationHandler { public ZENREBEXMain(IContext context) : base(context) { } }
    public class AuthorizationHandler : PlmRelationHandler { public AuthorizationHandler(IContext context) : base(context) { } }
    public class FlowChartHandler : PlmRelationHandler { public FlowChartHandler(IContext context) : base(context) { } }
    public class OperationDependenciesHandler : PlmRelationHandler { public OperationDependenciesHandler(IContext context) : base(context) { } }
    /// <summary>
    /// Each of these types declares only a constructor that takes IContext, so none gets a
    /// parameterless constructor, and code that creates one by name has to pass a context.
    /// </summary>
    public class SequenceHandler : PlmRelationHandler { public SequenceHandler(IContext context) : base(context) { } }
    public class ScriptHandler : PlmRelationHandler { public ScriptHandler(IContext context) : base(context) { } }
    public class QueryHandler : PlmRelationHandler { public QueryHandler(IContext context) : base(context) { } }
    public class ProductViewsHandler : PlmRelationHandler { public ProductViewsHandler(IContext context) : base(context) { } }
    public class ProfileCardsHandler : PlmRelationHandler { public ProfileCardsHandler(IContext context) : base(context) { } }
    public class ITSHandler : PlmRelationHandler { public ITSHandler(IContext context) : base(context) { } }
    public class ProjectionHandler : PlmRelationHandler { public ProjectionHandler(IContext context) : base(context) { } }
    public class DlbDependenciesHandler : PlmRelationHandler { public DlbDependenciesHandler(IContext context) : base(context) { } }
    public class MenusHandler : PlmRelationHandler { public MenusHandler(IContext context) : base(context) { } }
    public class ClassDefaultsHandler : PlmRelationHandler { public ClassDefaultsHandler(IContext context) : base(context) { } }
    public class TdmOperationsHandler : PlmRelationHandler { public TdmOperationsHandler(IContext context) : base(context) { } }
    public class StateHandler : PlmRelationHandler { public StateHandler(IContext context) : base(context) { } }
    /// <summary>
    /// ConfigurationSettingsLoadHandler and ConfigurationSettingsSaveHandler further down are
    /// declared identically. Nothing here separates loading from saving, so any difference has to
    /// come from what the context lists under each type name.
    /// </summary>
    public class ConfigurationSettingsLoadHandler : PlmRelationHandler { public ConfigurationSettingsLoadHandler(IContext context) : base(context) { } }
    /// <summary>
    /// The Save handlers from here on pair by name with handlers above, for example MenusHandler
    /// with MenuSaveHandler and StateHandler with StateSaveHandler; FileTypeSaveHandler has no such
    /// pair. They are still separate types, so the context can list different classes for each.
    /// </summary>
    public class MenuSaveHandler : PlmRelationHandler { public MenuSaveHandler(IContext context) : base(context) { } }
    public class ProfileCardSaveHandler : PlmRelationHandler { public ProfileCardSaveHandler(IContext context) : base(context) { } }
    public class ClassDefaultsSaveHandler : PlmRelationHandler { public ClassDefaultsSaveHandler(IContext context) : base(context) { } }
    public class ProductViewsSaveHandler : PlmRelationHandler { public ProductViewsSaveHandler(IContext context) : base(context) { } }
    public class StateSaveHandler : PlmRelationHandler { public StateSaveHandler(IContext context) : base(context) { } }
    public class ConfigurationSettingsSaveHandler : PlmRelationHandler { public ConfigurationSettingsSaveHandler(IContext context) : base(context) { } }
    public class SequenceSaveHandler : PlmRelationHandler { public SequenceSaveHandler(IContext context) : base(context) { } }
    /// <summary>
    /// Every type here is public, non-abstract and non-sealed, so each can be created directly or
    /// derived from; another handler of the same kind needs only one more line of this form.
    /// </summary>
    public class FileTypeSaveHandler : PlmRelationHandler { public FileTypeSaveHandler(IContext context) : base(context) { } }
}
