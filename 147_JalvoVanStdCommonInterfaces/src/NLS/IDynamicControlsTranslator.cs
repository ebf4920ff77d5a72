using System;

namespace JalvoVan.Std.Common.Interfaces.NLS
{
    /// <summary>
    /// Translates controls created at run time into the default language.
    /// </summary>
    public interface IDynamicControlsTranslator
    {
        void InitializeDefaultLanguage(string languageId);
        void RegisterTranslationProviderLogic(Type controlType, ITranslationProviderLogic translationProviderLogic);
        void Translate(object control);
    }

    /// <summary>
    /// Translates one control.
    /// </summary>
    public interface ITranslationProvider
    {
        void Translate(object control);
    }

    /// <summary>
    /// Translation logic of a control type, reading its texts through the control translator it is
    /// given; DrillDown tells whether child controls are translated too.
    /// </summary>
    public interface ITranslationProviderLogic
    {
        void Init(IControlTranslator controlTranslator);
        void Translate(object control);
        bool DrillDown { get; }
    }

    /// <summary>
    /// The translated caption and hint of a control, by its id.
    /// </summary>
    public interface IControlTranslator
    {
        string GetTranslatedText(string controlId);
        string GetTranslatedHint(string controlId);
    }
}
