/*
 * Declares node drag handler signatures and a listener that exposes events for drag and end-drag
 * requests, methods that initiate those requests, and methods that end or cancel dragging with a
 * tree list handler state.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public delegate void NodeDraggingEventHandler( );

    /// <summary>
    /// The listener declares no event of this type.
    /// </summary>
    public delegate void CancelNodeDraggingEventHandler( );

    public delegate void EndNodeDraggingEventHandler(object targetTreeViewNode);

    public interface INodeDragListener
    {
        event EndNodeDraggingEventHandler OnEndNodeDraggingRequest;

        event NodeDraggingEventHandler OnNodeDraggingRequest;

        void InitiateNodeDraggingRequest();

        void InitiateEndNodeDraggingRequest(object targetTreeViewNode);

        void EndNodeDragging(ITreeListHandlerState treeListHandlerState);

        void CancelNodeDragging(ITreeListHandlerState treeListHandlerState);
    }
}
