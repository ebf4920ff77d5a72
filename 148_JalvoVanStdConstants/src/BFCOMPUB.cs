namespace JalvoVan.Std.Constants.BFCOMPUB
{
    /// <summary>
    /// The database server kind of a PLM database (values as the PLM core reports them).
    /// </summary>
    public enum TDM_DBIdentification
    {
        TDM_DB_SQL_SERVER = 1,
        TDM_DB_MS_SQL_SERVER = 1,
        TDM_DB_ORACLE = 2
    }

    /// <summary>
    /// The buttons of a PLM message dialog.
    /// </summary>
    public enum TDM_MsgDlgBtn
    {
        mbYes,
        mbNo
    }

    /// <summary>
    /// The direction in which a link is followed from its first class.
    /// </summary>
    public enum TLinkDefinition
    {
        ldForward,
        ldBackward
    }
}
