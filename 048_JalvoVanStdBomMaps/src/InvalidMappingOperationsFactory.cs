/*
 * Reports an invalid save-as or rename operation through one shared IBomMessageDisplayer. The
 * factory creates each displayer the first time it is asked for and caches it, so later calls
 * return the same instance. Each displayer sends its Display calls to DisplayError with a fixed
 * BomMessage value: InvalidSaveAsOperation or InvalidRenameOperation.
 */
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
    public class InvalidMappingOperationsFactory : IInvalidMappingOperationsFactory
    {
    private IBomMessageDisplayer bomMessageDisplayer;
    /// <summary>
    /// Null until the first GetSaveAsDisplayer call, then reused for the life of the factory.
    /// </summary>
    private InvalidSaveAsOperationDisplayer invalidSaveAsOperationDisplayer = null;
    private InvalidRenameOperationDisplayer invalidRenameOperationDisplayer = null;

    public InvalidMappingOperationsFactory(IBomMessageDisplayer bomMessageDisplayer)
    {
      this.bomMessageDisplayer = bomMessageDisplayer;
    }

    public IGeneralMessageDisplayer GetSaveAsDisplayer()
    {
      // Both displayers share the IBomMessageDisplayer passed to the constructor.
      if (invalidSaveAsOperationDisplayer == null)
        invalidSaveAsOperationDisplayer = new InvalidSaveAsOperationDisplayer(bomMessageDisplayer);

      return invalidSaveAsOperationDisplayer;
    }

    public IGeneralMessageDisplayer GetRenameDisplayer()
    {
      if (invalidRenameOperationDisplayer == null)
        invalidRenameOperationDisplayer = new InvalidRenameOperationDisplayer(bomMessageDisplayer);

      return invalidRenameOperationDisplayer;
    }
  }

  public class InvalidRenameOperationDisplayer : IGeneralMessageDisplayer
  {
    IBomMessageDisplayer displayer = null;

    public InvalidRenameOperationDisplayer(IBomMessageDisplayer bommessageDisplayer)
    {
      this.displayer = bommessageDisplayer;
    }

    #region IGeneralMessageDisplayer Members

    public void Display()
    {
      // Passes null, not an empty array, as the parameter list.
      displayer.DisplayError(BomMessage.InvalidRenameOperation, null);
    }

    /// <summary>
    /// A call to Display() with no arguments binds to the overload above, because C# prefers it
    /// over the expanded params form.
    /// </summary>
    public void Display(params object[] parameters)
    {
      displayer.DisplayError(BomMessage.InvalidRenameOperation, parameters);
    }

    #endregion
  }

  public class InvalidSaveAsOperationDisplayer : IGeneralMessageDisplayer
  {
    IBomMessageDisplayer displayer = null;

    public InvalidSaveAsOperationDisplayer(IBomMessageDisplayer bommessageDisplayer)
    {
      this.displayer = bommessageDisplayer;
    }

    #region IGeneralMessageDisplayer Members

    public void Display()
    {
      displayer.DisplayError(BomMessage.InvalidSaveAsOperation, null);
    }

    public void Display(params object[] parameters)
    {
      displayer.DisplayError(BomMessage.InvalidSaveAsOperation, parameters);
    }

    #endregion

  }
}
