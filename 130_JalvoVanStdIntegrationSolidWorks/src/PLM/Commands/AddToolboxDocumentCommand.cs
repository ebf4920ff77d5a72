/*
 * Saves a part file chosen from outside as a standard part through the PLM save operation. If
 * SysConfig.UseOriginalFileNameAsDefault is false, Execute first copies the file into the PLM
 * service's default working directory. It then reuses the document if SolidWorks already has it
 * open, or otherwise opens it silently as a hidden part. The document is wrapped by
 * PLMDocumentFactory and passed to ISaveStandardPartOperation. A document opened here is closed
 * afterwards. The class is a lazily created singleton, and Target must be set before Execute runs.
 */
using JalvoVan.Std.Integration.Common;
using JalvoVan.Std.Integration.Common.Services;
using JalvoVan.Std.Integration.Foundation.Config;
using JalvoVan.Std.Integration.Framework;
using JalvoVan.Std.Integration.SolidWorks.CAD;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Windows.Forms;
using JalvoVan.Std.Integration.Framework.Services;
using JalvoVan.Std.Integration.SolidWorks.Services;
using JalvoVan.Std.Integration.SolidWorks.Services.Serialization;
using System.IO;
using SolidWorks.Interop.swdocumentmgr;

namespace JalvoVan.Std.Integration.SolidWorks.PLM.Commands
{
    class AddToolboxDocumentCommand : Command, IAddToolboxDocumentCommand
    {
        /// <summary>
        /// Created on the first read of Instance; the setter can replace it with any other
        /// implementation.
        /// </summary>
        private static IAddToolboxDocumentCommand instance;
        /// <summary>
        /// Full path of the part file; Execute may overwrite it with the copied path, so a later
        /// Execute on the same instance uses the copy.
        /// </summary>
        private string target;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddToolboxDocumentCommand"/> class.
        /// </summary>
        private AddToolboxDocumentCommand()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the instance
        /// </summary>
        /// <value>The instance</value>
        public static IAddToolboxDocumentCommand Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AddToolboxDocumentCommand();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Sets the target.
        /// </summary>
        /// <value>The target.</value>
        public string Target
        {
            set
            {
                this.target = value;
            }
        }

        
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>If operation succeeded</returns>
        public bool Execute()
        {
            if (this.target == null)
            {
                return false;
            }

            if (!SysConfig.UseOriginalFileNameAsDefault)
            {
                IPLMService plmservice = IntegrationFramework.Instance.ServiceProvider.Get<IPLMService>();
                string filename = Path.GetFileName(target);
                string lastDir = plmservice.DefaultWorkingDir;
                // Plain string comparison, so "C:\Work" and "C:\work" count as different
                // directories and trigger a copy.
                if (lastDir != Path.GetDirectoryName(target))
                {
                    // Overwrite is true, so a file of the same name already in the working
                    // directory is replaced.
                    File.Copy(target, Path.Combine(lastDir, filename), true);
                    target = Path.Combine(lastDir, filename);
                }
            }

            bool openfromoutside = false;
            // A document that is already open is reused and stays open afterwards.
            var swmodellderr = SWServices.SwApplic.GetOpenDocumentByName(target) as IModelDoc2;
            if (swmodellderr == null)
            {
                // Hides newly opened parts so the silent open shows no window; visibility is
                // restored on both later exit paths.
                SWServices.SwApplic.DocumentVisible(false, (int)swDocumentTypes_e.swDocPART);
                int errors = 0;
                int warning = 0;
                // Only a null result counts as failure; errors and warning are not inspected.
                swmodellderr = SWServices.SwApplic.OpenDoc6(target, (int)swDocumentTypes_e.swDocPART, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "Default", ref errors, ref warning);
                if (swmodellderr == null)
                {
                    SWServices.SwApplic.DocumentVisible(true, (int)swDocumentTypes_e.swDocPART);
                    return false;
                }
                // Marks that this command opened the document and must close it.
                openfromoutside = true;
            }

            IPLMDocumentFactory docFactory = new PLMDocumentFactory();
            var doc = docFactory.GetDocument(swmodellderr);

            var saveAsOperation = Framework.IntegrationFramework.Instance.ServiceProvider.Get<ISaveStandardPartOperation>();

            var success = ((IOperation<IIntegrationDocument>)saveAsOperation).Execute(doc);

            // Cleanup runs before the save result is returned, whether the save succeeded or not.
            if (openfromoutside)
            {
                swmodellderr.Quit();
                SWServices.SwApplic.DocumentVisible(true, (int)swDocumentTypes_e.swDocPART);
            }

            return success;
        }
    }
}
