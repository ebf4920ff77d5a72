namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    ///  Represent method delegate that handles refreshing data
    /// </summary>
    public delegate void NodeRetrieverChangedEventHandler();     
}
