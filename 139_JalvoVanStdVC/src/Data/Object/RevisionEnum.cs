/*
 * Choices for which revisions to select.
 */
namespace JalvoVan.Std.VC.Data.Object
{
    internal enum RevisionEnum
    {
        /// <summary>
        /// Zero, so a default RevisionEnum value means all revisions.
        /// </summary>
        AllRevisions = 0,
        Latest,
        Last
    };
}
