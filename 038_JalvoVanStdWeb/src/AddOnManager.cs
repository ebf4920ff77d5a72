using System;
using System.Collections;
using System.Web;
using System.Xml;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Web.External;
using Keys = JalvoVan.Std.Web.Internal.Constants.External;

namespace JalvoVan.Std.Web
{
	/// <summary>
	/// The add-ons of the host applications, as the externalApplication configuration names them
	/// (externalApplications/externalApplication, attributes name and typeName); the pages have the
	/// host application's add-on update each scenario. The host application and its view parameter come with the page's request (ap.HAN, ap.HAVP).
	/// </summary>
	public class AddOnManager : IAddOnManager, IAddOnManagerInternal
	{
		public const string HostApplicationNameParameter = "ap.HAN";
		public const string HostApplicationViewParameterName = "ap.HAVP";

		private readonly Hashtable addOns = new Hashtable();
		private readonly ArrayList ordered = new ArrayList();
		private string customCallbackScript = String.Empty;

		public AddOnManager()
		{
			XmlNode applications = Configuration.GetInstance()[Keys.NamespaceUri, Keys.ExternalApplications] as XmlNode;
			if (applications == null) return;
			foreach (XmlNode node in applications.ChildNodes)
			{
				XmlElement application = node as XmlElement;
				if (application == null || application.LocalName != Keys.ExternalApplication) continue;
				IAddOn addOn = (IAddOn)Activator.CreateInstance(Type.GetType(application.GetAttribute(Keys.AddOnTypeName), true));
				addOns[application.GetAttribute(Keys.AddOnName)] = addOn;
				ordered.Add(addOn);
			}
		}

		/// <summary>The add-ons in the order the configuration names them.</summary>
		public IAddOn[] AddOns
		{
			get { return (IAddOn[])ordered.ToArray(typeof(IAddOn)); }
		}

		private static string RequestValue(string name)
		{
			HttpContext context = HttpContext.Current;
			return context == null ? null : context.Request[name];
		}

		public string HostApplicationName
		{
			get { return RequestValue(HostApplicationNameParameter); }
		}

		public string HostApplicationViewParameter
		{
			get { return RequestValue(HostApplicationViewParameterName); }
		}

		/// <summary>The host application's own callback script (see Callback); empty for the browser's default.</summary>
		public string CustomCallbackScript
		{
			get { return customCallbackScript; }
			set { customCallbackScript = value ?? String.Empty; }
		}

		/// <summary>The add-on of the host application the pages run for, or null.</summary>
		public IAddOn GetHostApplicationAddOn()
		{
			string name = HostApplicationName;
			return name == null ? null : (IAddOn)addOns[name];
		}

		/// <summary>Lets the host application's add-on (if any) update the scenario's view.</summary>
		public void UpdateView(ScenarioType type, object data)
		{
			IAddOn addOn = GetHostApplicationAddOn();
			if (addOn != null) addOn.UpdateView(type, data);
		}

		/// <summary>Lets the host application's add-on (if any) update the scenario's commands.</summary>
		public void UpdateCommands(ScenarioType type, object data)
		{
			IAddOn addOn = GetHostApplicationAddOn();
			if (addOn != null) addOn.UpdateCommands(type, data);
		}

		/// <summary>The URL with the parameters and the host application's name and view parameter.</summary>
		public string GenerateNavigateUrl(string url, PageParametersCollection parameters)
		{
			PageParametersCollection all = new PageParametersCollection();
			if (HostApplicationName != null) all[HostApplicationNameParameter] = HostApplicationName;
			if (HostApplicationViewParameter != null) all[HostApplicationViewParameterName] = HostApplicationViewParameter;
			if (parameters != null) foreach (string name in parameters.AllKeys) all[name] = parameters[name];
			return all.AppendTo(url);
		}

		public string GenerateNavigateUrl(string url, PageParametersCollection parameters, bool isPopup)
		{
			return GenerateNavigateUrl(url, parameters);
		}
	}
}
