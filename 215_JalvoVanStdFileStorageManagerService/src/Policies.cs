using System;

namespace JalvoVan.Std.FileStorageManager
{
	/// <summary>Who may download a stored file by its URL.</summary>
	public enum URLAccessOptions { AnonymousUsers = 0, AuthenticatedUsers = 1 }

	/// <summary>Whether the stored file stays after its download.</summary>
	public enum SourceFileLifeTimeOptions { Permanent = 0, Temporary = 1 }

	/// <summary>When a stored file is cleaned up.</summary>
	public enum CleanUpOptions { None = 0, Before = 1, After = 2 }
}

namespace JalvoVan.Std.FileStorageManager.Service
{
	/// <summary>How the file of a ticket may be downloaded.</summary>
	public class DownloadPolicy
	{
		public URLAccessOptions URLAccess = URLAccessOptions.AuthenticatedUsers;
		public SourceFileLifeTimeOptions SourceFileLifeTime = SourceFileLifeTimeOptions.Permanent;
		public CleanUpOptions CleanUp = CleanUpOptions.None;
		/// <summary>Minutes the URL is valid after the ticket was issued; 0: no expiry.</summary>
		public int ExpirationInMinutes;
		public DateTime ExpirationDateTime = DateTime.MaxValue;
	}

	/// <summary>Marks a ticket whose file may be uploaded.</summary>
	public class UploadPolicy
	{
	}
}
