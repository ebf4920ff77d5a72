using System;
using System.ComponentModel;

namespace JalvoVan.Std.Foundation.Data
{
	/// <summary>
	/// An item in the recently used list.
	/// </summary>
	[Serializable]
	public class RecentlyUsedItem
	{
        private ObjectIdentifier objectDetails;
        private string description;
        private string dbIdentifier;
        private string imageUrl;

		/// <summary>
        /// Initiate an instance of the RecentlyUsedItem class
		/// </summary>
		public RecentlyUsedItem()
		{
            // Strings start empty rather than null so readers can use them without a null check.
            description = string.Empty;
            dbIdentifier = string.Empty;
            imageUrl = string.Empty;
            // Every new item has its own identifier object, so ObjectDetails is not null unless it
            // is set to null.
            objectDetails = new ObjectIdentifier();
        }

        /// <summary>
        /// An ObjectIdentifier instance that describes the object in the database
        /// </summary>
        public ObjectIdentifier ObjectDetails
        {
            get { return objectDetails; }
            set { objectDetails = value; }
        }

        /// <summary>
        /// The description of the recently used item
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The identifier of the database
        /// </summary>
        public string DBIdentifier
        {
            // Stored on its own and not compared with ObjectDetails, so the two may disagree.
            get { return dbIdentifier; }
            set { dbIdentifier = value; }
        }

        /// <summary>
        /// A URL for an image that represents the recently used item
        /// </summary>
        public string ImageUrl
        {
            get { return imageUrl; }
            set { imageUrl = value; }
        }
	}
}
