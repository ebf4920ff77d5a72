using System;
using System.Collections.Generic;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.Utility;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;

namespace JalvoVan.Std.Admin.Common
{
	/// <summary>
	/// Interface for JalvoVan Admin Console applets.
	/// </summary>
	public interface IAdminApplets : IEnumerable<IAdminApplet>
	{
		/// <summary>
		/// Add Admin Console applet.
		/// </summary>
		/// <param name="applet">The instance of the applet</param>
		void Add(IAdminApplet applet);

        /// <summary>
        /// Raised as applets join or close, letting views track the collection.
        /// </summary>
        event EventHandler<DataEventArgs<IAdminApplet>> OnAppletAdded;
        event EventHandler<DataEventArgs<IAdminApplet>> OnAppletClosed;
        void InitializeApplets();
        /// <summary>
        /// Returns whether every applet agreed to close.
        /// </summary>
        bool RequestCloseAll();
        /// <summary>
        /// The bool selects whether applets are asked first, through RequestClose, before closing.
        /// </summary>
        bool CloseAllApplets(bool request);
        bool CloseAllApplets();
        void Load(WorkItem parentWorkItem);
        void AddLoader(IAdminAppletsLoader loader);
        /// <summary>
        /// Looks up the category whose ID matches categoryID.
        /// </summary>
        IAppletCategory GetCategory(int categoryID);
        int Count { get; }
    }
}
