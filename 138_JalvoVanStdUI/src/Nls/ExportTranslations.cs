using System.Collections.Specialized;

namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// Collection of export translations.
	/// </summary>
	public class ExportTranslations : NameObjectCollectionBase, IExportTranslations
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportTranslations"/> class that is empty, has the default initial capacity, and uses the default case-insensitive hash code provider and the default case-insensitive comparer.
		/// </summary>
		public ExportTranslations()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportTranslations"/> class that is empty, has the specified initial capacity, and uses the default case-insensitive hash code provider and the default case-insensitive comparer.
		/// </summary>
		/// <param name="capacity">The initial number of entries that the <see cref="ExportTranslations"/> can contain.</param>
		public ExportTranslations(int capacity) : base(capacity)
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds the specified message and message text into the control collection.
		/// </summary>
		/// <param name="messageId">MessageId that is used to identify the text.</param>
		/// <param name="messageText">Message text.</param>
		public void Add(string messageId, string messageText)
		{
			// BaseAdd does not replace an existing key: a duplicate ID adds a second entry, and
			// the string indexer returns only the first match.
			this.BaseAdd(messageId, messageText);
		}

		/// <summary>
		/// Removes the specified message from control collection.
		/// </summary>
		/// <param name="messageId">The MessageId of entry Value to remove.</param>
		public void Remove(string messageId)
		{
			this.BaseRemove(messageId);
		}

		/// <summary>
		/// Removes the specified message from control collection.
		/// </summary>
		/// <param name="index">The zero-based index of the entry to remove.</param>
		public void Remove(int index)
		{
			this.BaseRemoveAt(index);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets message text by MessageId.
		/// </summary>
		public string this[string messageId]
		{
			get
			{
				// Returns null when the ID is absent.
				return (string)this.BaseGet(messageId);
			}
			set
			{
				this.BaseSet(messageId, value);
			}
		}

		/// <summary>
		/// Gets or sets message text by index.
		/// </summary>
		public string this[int index]
		{
			get
			{
				return (string)this.BaseGet(index);
			}
			set
			{
				this.BaseSet(index, value);
			}
		}

		#endregion
	}
}
