/*
 * Collects BomException errors and returns them as an array of strings.
 */
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IEvaluationReport
    {
        void AddError(BomException e);
        string[] GetErrors();
    }
}
