/*
 * Defines a progress view contract with start, two integer-taking advance methods and close
 * operations.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IProgressIndicationUI
    {
        void StartProgressIndication();
        void Increment(int copy);
        void IncrementUntill(int copy);

        void CloseProgressIndication();
    }
}
