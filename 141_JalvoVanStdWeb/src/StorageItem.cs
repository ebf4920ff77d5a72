/*
 * Holds a Usid string and a Key string alongside an arbitrary Data object; the constructor sets
 * all three, and each property can replace its value later.
 */
namespace JalvoVan.Std.Web
{
	public class StorageItem
	{
	
		/// <summary>
		/// Arguments are stored unchecked, so a null passed here is returned unchanged by the
		/// matching getter.
		/// </summary>
		public StorageItem(string usid,string key,object data)
		{
			this.usid=usid;
			this.key=key;
			this.data=data;
		}

		private string usid;
		public string Usid
		{
			get
			{return usid;}
			set
			{usid=value;}
		}

		private string key;
		public string Key
		{
			get
			{return key;}
			set
			{key=value;}
		}

		private object data;
		public object Data
		{
			get
			{return data;}
			set
			{data=value;}
		}
	}
}
