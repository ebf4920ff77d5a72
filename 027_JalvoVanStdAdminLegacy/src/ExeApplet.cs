using System;
using System.Diagnostics;
using System.IO;

using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Admin.Legacy
{
	/// <summary>
	/// This class is intended to encapsulate the execution of exe applet in the JalvoVan Admin Console.
	/// </summary>
	public class ExeApplet : ILegacyTool
	{
		string fileName;
		ILegacyEvents events = null;

		/// <summary>
		/// Gets or sets absolute path of the exe file.
		/// </summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		/// <summary>
		/// Resolves fileName to a full path. A path that exists or is rooted is used as it stands.
		/// A missing relative path is combined with the application base directory, and that result
		/// overwrites fileName, so later calls start from the combined path.
		/// </summary>
		private string GetFileName()
		{
			if (File.Exists(fileName))
			{
				return Path.GetFullPath(fileName);
			}
			bool rooted = Path.IsPathRooted(fileName);
			if (rooted)
			{
				return Path.GetFullPath(fileName);
			}
			this.fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
			return Path.GetFullPath(fileName);
		}

		/// <summary>
		/// This method is used to set up the legacy tool settings.
		/// </summary>
		/// <param name="settings">ILegacyTool instance.</param>
		public void GetLegacySettings(ILegacySettings settings)
		{
			// A missing file throws here. Any exception raised while reading settings makes
			// GetLegacyInformation return null for this applet.
			string absoluteFileName = GetFileName();

			if (!File.Exists(absoluteFileName))
			{
				throw new Exception("File not found");
			}
			// Every exe tool is marked as needing admin rights, whatever the file is.
			settings.AdminPrivilegeRequired = true;
		}
		/// <summary>
		/// This method is used to start exe application.
		/// </summary>
		/// <param name="session">ISmSession instance</param>
		/// <param name="events">Events subscription</param>
		public void Show(ISmSession session, ILegacyEvents events)
		{
			this.events = events;
			Process proc = Process.Start(GetFileName());
			// Exited is raised only when EnableRaisingEvents is set. The handler ends the tool's
			// wait for its close through events.OnClose.
			proc.EnableRaisingEvents = true;
			proc.Exited += new EventHandler(proc_Exited);
		}

		void proc_Exited(object sender, EventArgs e)
		{
			if (events != null)
			{
				events.OnClose();
			}
		}

	}
}
