using JalvoVan.Std.Integration.Common;
using JalvoVan.Std.Integration.Framework.Services;
using JalvoVan.Std.Integration.SolidWorks.PLM;
using JalvoVan.Std.Integration.SolidWorks.PLM.Commands;
using SolidWorks.Interop.sldworks;

namespace JalvoVan.Std.Integration.SolidWorks.Services
{
    /// <summary>The SolidWorks application the add-in runs in, set when it connects.</summary>
    public static class SWServices
    {
        public static ISldWorks SwApplic { get; set; }
    }

    /// <summary>Saves a document into the PLM as a standard (toolbox) part.</summary>
    public interface ISaveStandardPartOperation
    {
    }

    public class SaveStandardPartOperation : ISaveStandardPartOperation, IOperation<IIntegrationDocument>
    {
        public bool Execute(IIntegrationDocument subject)
        {
            ISaveCommand command = SaveCommandFactory.Instance.GetNewSaveCommand((IPLMDocument)subject);
            command.StandardPart = true;
            return command.Execute();
        }
    }
}
