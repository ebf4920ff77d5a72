namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI {
    
    
    public enum Settings {
        PropertiesState,
        PropertiesLocation,
        ToolboxState,
        ToolboxLocation,
    }
}
