namespace JalvoVan.Std.Bom.UI.Logic
{
    //---------------------------------------
    //Delegates
    //---------------------------------------
    /// <summary>
    /// A delegate which indicates an Execute() method is a button pressed type method.
    /// </summary>
    public delegate void ExecuteHandler();
}
