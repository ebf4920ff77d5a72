/*
 * Watches each request at BeginRequest and passes multipart POST or PUT requests whose path
 * contains the configured upload URL to a new UploadHandler. It then ends the request with headers
 * and content cleared. The save directory is read per application name from the system
 * configuration service and cached in a static synchronized table shared by every module instance.
 */
using System;
using System.Web;
using System.Configuration;
using System.Collections;
using System.IO;
using System.Web.Security;

using JalvoVan.Std.FileStorageManager;

using JalvoVan.Std.FileStorageManager.Service;

using JalvoVan.Std.SessionManagement.Service.Client;

using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.SessionManagement.Service.Client.HttpModules
{
	public class UploadHttpModule : IHttpModule
	{
		private static Hashtable configurationData = Hashtable.Synchronized(new Hashtable());

		private const string UploadRequestUrlKey = "UploadHttpModule.UploadRequestUrl";

		private const string ApplicationNameKey = "ApplicationName";

		private const string ConfigurationSetUri = "jalvovan.std.fileStorageManager.config";

		private const string MultiPartString = "multipart/form-data";

		private const string EmbeddedScriptsApplicationName = "EmbeddedScripts";

		private const string UploadDirectoryKey = "uploadDirectory";

		/// <summary>
		/// An unset value yields empty, which turns interception off.
		/// </summary>
		private string UploadRequestUrl
		{
			get
			{
				string uploadRequestUrl = ConfigurationManager.AppSettings[UploadRequestUrlKey];
				if (uploadRequestUrl == null)
					uploadRequestUrl = String.Empty;
				return uploadRequestUrl;
			}
		}

		#region IHttpModule Members

		public void Init(HttpApplication app)
		{
			app.BeginRequest += new EventHandler(this.Application_BeginRequest);
		}
		#endregion

		public void Dispose()
		{
		}

		/// <summary>
		/// Retreives HttpWorkerRequest in integrated pipeline mode
		/// </summary>
		/// <returns></returns>
		private HttpWorkerRequest GetCurrentWorkerRequest()
		{
			// HttpContext implements IServiceProvider, which exposes the worker request behind the
			// current request.
			HttpContext context = HttpContext.Current;
			System.IServiceProvider provider = context;
			return (HttpWorkerRequest)provider.GetService(typeof(HttpWorkerRequest));
		}

		private void Application_BeginRequest(Object sender, EventArgs e)
		{
			HttpApplication application = sender as HttpApplication;
			string path = application.Context.Request.Url.LocalPath;

			// The match is a case-insensitive substring test anywhere in the local path.
			if ((path != null) && (this.UploadRequestUrl.Length > 0) && (path.ToLower().IndexOf(this.UploadRequestUrl.ToLower()) >= 0))
			{
				string requestMethod = application.Context.Request.HttpMethod.ToUpper();
				if ((requestMethod == "POST") || (requestMethod == "PUT"))
				{
					HttpWorkerRequest currentRequest = this.GetCurrentWorkerRequest();

					string contentLenString = currentRequest.GetKnownRequestHeader(HttpWorkerRequest.HeaderContentLength);
					// A present but non-numeric Content-Length gets 400 for any POST or PUT to
					// this URL, multipart or not.
					if (contentLenString != null)
					{
						try
						{
							long.Parse(contentLenString);
						}
						catch (Exception e1)
						{
							throw new HttpException(400, "Bad Request", e1);
						}
					}
					string contentTypeHeader = currentRequest.GetKnownRequestHeader(HttpWorkerRequest.HeaderContentType);
					if ((contentTypeHeader!=null)&&
						(contentTypeHeader.StartsWith(MultiPartString)))
					{
						// The handler needs the declared length to bound its reads and check the
						// total, so multipart without it gets 411.
						if (contentLenString == null)
							throw new HttpException(411, "Length Required"); 

						string applicationName = ConfigurationManager.AppSettings[ApplicationNameKey];
						if (applicationName == null)
							applicationName = EmbeddedScriptsApplicationName;

						string handlerSavePath = GetSavePath(applicationName);

						UploadHandler uploadHandler = new UploadHandler(handlerSavePath);
						uploadHandler.UploadFile(application.Context, currentRequest);

						// CompleteRequest skips the remaining pipeline events, and clearing
						// headers and content leaves an empty response.
						application.CompleteRequest();
						application.Response.ClearHeaders();
						application.Response.ClearContent();
					}
				}
			}
		}

		/// <summary>
		/// Loads uploadDirectory once per application name. A null result is stored as null, so the
		/// next call loads it again.
		/// </summary>
		private string GetSavePath(string applicationName)
		{
			string savePath = null;
			if ((applicationName != null) && (configurationData[applicationName] == null))
			{
				IConfiguration configuration = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create(null, null, applicationName);
				
				savePath = (string)configuration[ConfigurationSetUri, UploadDirectoryKey];
				
				configurationData[applicationName] = savePath;
				((IDisposable)configuration).Dispose();
			}
			return (string)configurationData[applicationName];
		}
	}
}
