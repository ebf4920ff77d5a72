using System;
using System.Windows.Forms;
using JalvoVan.Std.Common.Interfaces.NLS;
using DynamicControlsTranslator = JalvoVan.Std.UI.Nls.DynamicControlsTranslator;
using ITranslationProvider = JalvoVan.Std.UI.Nls.ITranslationProvider;

namespace JalvoVan.Std.Common.JalvoVan.NLS
{
    /// <summary>
    /// Adapts the shared dynamic controls translator to the IDynamicControlsTranslator interface,
    /// fixing the NLS namespaces searched for control resources.
    /// </summary>
    public class JalvoVanDynamicControlsTranslator : IDynamicControlsTranslator
    {
        private readonly DynamicControlsTranslator dynamicControlsTranslator;

        /// <summary>
        /// This constant specify a namespace where NlsMessage xml document is looged in.
        /// </summary>
        /// <remarks>
        /// This namespace is USER DIRECTIVE!!
        /// for that resone it is been set as private constant and is not configurable.
        /// The cons of this restriction is that every NLS user must follow this path rule on it's local project.
        /// eg: JalvoVan.Std.NLS.Controls.Task.TaskEditorForm.resx
        /// (so this namespace is the root for the control namespace that is not mane base onely by the control but and the project
        /// that this control is part of).
        /// </remarks>
        private const string bomControlsNamespaceBase = "JalvoVan.Std.NLS.Controls.SmartBOM";

        /// <summary>
        /// This constant specify the default JalvoVan namespace for NLS that hold common controls!
        /// </summary>
        /// <remarks>
        /// This namespace is USER DIRECTIVE!!
        /// for that resone it is been set as private constant and is not configurable.
        /// The cons of this restriction is that every NLS user must follow this path rule on it's local project.
        /// eg: JalvoVan.Std.NLS.Controls.ToolBar.xxx.resx
        /// (so this namespace is the root for the control namespace that is not mane base onely by the control but and the project
        /// that this control is part of).
        /// </remarks>
        private const string commonControlsNamespace = "JalvoVan.Std.NLS.Controls";

        /// <summary>
        /// Each instance owns its own translator, but language and provider registration below go
        /// through static members shared by all instances.
        /// </summary>
        public JalvoVanDynamicControlsTranslator()
        {
            dynamicControlsTranslator = new DynamicControlsTranslator();
            // Common controls are added before the BOM namespace, so the search order follows this
            // sequence.
            dynamicControlsTranslator.NlsNamespaces.Add(commonControlsNamespace);
            dynamicControlsTranslator.NlsNamespaces.Add(bomControlsNamespaceBase);
        }

        public void InitializeDefaultLanguage(string languageId)
        {
            // Static call: the default language is set process-wide, not only for this instance.
            DynamicControlsTranslator.InitializeDefaultLanguage(languageId);
        }

        /// <summary>
        /// Wraps pluggable logic in a provider and links the two both ways: the provider calls the
        /// logic, and the logic reads translated text back through the provider.
        /// </summary>
        public void RegisterTranslationProviderLogic(Type controlType, ITranslationProviderLogic translationProviderLogic)
        {
            var translationProvider = new JalvovanTranslationProvider();
            translationProvider.Init(translationProviderLogic);
            // The same object serves as both provider and IControlTranslator, so the logic always
            // receives the provider that owns it.
            var controlTranslator = (IControlTranslator)translationProvider;
            translationProviderLogic.Init(controlTranslator);
            // Registration is static, so it applies to every control of this type in all
            // translator instances.
            DynamicControlsTranslator.RegisterTranslationProvider(controlType, translationProvider);
        }

        public void RegisterTranslationProvider(Type controlType, ITranslationProvider translationProvider)
        {
            DynamicControlsTranslator.RegisterTranslationProvider(controlType, translationProvider);
        }

        public void Translate(object control)
        {
            // Non-Control objects are ignored without error, since the shared translator only
            // accepts Windows Forms controls.
            if (control is Control)
            {
                dynamicControlsTranslator.Translate((Control)control);
            }
        }
    }
}
