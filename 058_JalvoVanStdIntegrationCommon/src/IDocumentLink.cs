/*
 * Adds behavior, quantity, reverse and descending flags and a modification time to a link.
 */
using System;

namespace JalvoVan.Std.Integration.Common
{
    public interface IDocumentLink : ILink
    {
        string Behavior { get; set; }
        int Quantity { get; set; }
        bool IsReverse { get; set; }
        bool IsDescending { get; set; }
        DateTime ModificationTime { get; set; }
    }
}
