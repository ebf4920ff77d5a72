/*
 * Contract for a disposable splash with a caption and an integer progress, which can be set
 * separately or together.
 */
using System;

namespace JalvoVan.Std.Common.CAB.JalvoVan.Interfaces
{
    public interface IJalvoVanSplash : IDisposable
    {
        void Show(string bimapName);
        void hide();
        string Caption { get; set; }
        int Progress { get; set; }
        void SetProgress(int value, string caption);

    }
}
