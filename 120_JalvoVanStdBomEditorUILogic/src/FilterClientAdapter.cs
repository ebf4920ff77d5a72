/*
 * Broadcasts a filter to registered clients, then asks a separate list of refreshable objects to
 * refresh, so one SetFilter call updates every dependent view. Receivers take part only if they
 * are added through the two Add methods before SetFilter runs.
 */
using System.Collections;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class FilterClientAdapter : IFilterClientAdapter, IFilterClient
    {
        private ArrayList filterClients;
        private ArrayList refreshableObjects;
        public FilterClientAdapter()
        {
            filterClients = new ArrayList();
            refreshableObjects = new ArrayList();
        }

        public void AddFilterClient(IFilterClient filterClient)
        {
            filterClients.Add(filterClient);
        }

        public void SetFilter(IFilter filter)
        {
            // Clients receive the filter in registration order, and a client added twice receives
            // it twice.
            foreach (IFilterClient filterClient in filterClients)
            {
                filterClient.SetFilter(filter);
            }
            Refresh();
		}

		private void Refresh()
		{
			foreach (IRefreshable refreshableObject in refreshableObjects)
			{
				refreshableObject.Refresh();
			}
		}

		public void AddRefreshableObject(IRefreshable refreshableObject)
		{
			refreshableObjects.Add(refreshableObject);
		}
    }
}
