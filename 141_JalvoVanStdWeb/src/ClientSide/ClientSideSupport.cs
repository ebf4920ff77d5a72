/*
 * Builds the client script hooks of server controls. ClientSideSupport keeps the list of controls
 * that a control's scripts target and hands out Events and Properties objects that work on that
 * same list. Events writes script calls into the controls' inline event attributes. Properties
 * only returns JavaScript text, which reads from the first control's element and sets on every
 * control's element, found through document.getElementById and ClientID. Each helper object is
 * created on first access and reused after that; ControlClientSideSupport lets a control supply
 * its own through factories.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>Functions that relate to client side support (none are called yet).</summary>
	public interface IFunctions
	{
	}

	/// <summary>
	/// Client script support of one control: the controls its scripts act on, with the events and
	/// properties objects the specialised controls replace.
	/// </summary>
	public class ClientSideSupport : IClientSideSupport
	{
		protected Page page;
		protected Control control;
		/// <summary>
		/// Starts with the owning control. Events and Properties keep this same ArrayList
		/// reference, so controls added to it later are reached by them too.
		/// </summary>
		private ArrayList controls = new ArrayList();
		private Functions functions;
		private Properties properties;
		private Events events;
		private bool buildGenericScripts;

		public ClientSideSupport(Page page, Control control)
		{
			this.page = page;
			this.control = control;
			// The owning control is always first in the list, and Properties reads its values from
			// that first entry.
			controls.Add(control);
		}

		/// <summary>The controls whose client side attributes the scripts are added to.</summary>
		public ArrayList Controls
		{
			get { return controls; }
		}

		public virtual IFunctions Functions
		{
			// Created on first read and cached, so every caller shares one Functions object built
			// over the shared control list.
			get { return functions ?? (functions = new Functions(page, controls, this)); }
		}

		public virtual IProperties Properties
		{
			get { return properties ?? (properties = new Properties(page, this)); }
		}

		public virtual IEvents Events
		{
			get { return events ?? (events = new Events(page, this)); }
		}

		public bool BuildGenericScripts
		{
			get { return buildGenericScripts; }
			set { buildGenericScripts = value; }
		}

		/// <summary>
		/// Virtual, so a subclass can override this and return false.
		/// </summary>
		public virtual bool IsGenericScriptsAllowed
		{
			get { return true; }
		}
	}

	/// <summary>
	/// Client side events: each script is added to the inline handler of the controls
	/// (onclick, onfocus, onblur, onchange).
	/// </summary>
	public class Events : IEvents
	{
		protected Page page;
		protected ArrayList controls;
		protected ClientSideSupport parentClientSideSupport;

		public Events(Page page, ClientSideSupport parentClientSideSupport)
		{
			this.page = page;
			this.parentClientSideSupport = parentClientSideSupport;
			// Keeps the parent's list by reference rather than copying it.
			this.controls = parentClientSideSupport.Controls;
		}

		/// <summary>
		/// Every public method here passes addLast true, so each script is added after whatever the
		/// attribute already holds.
		/// </summary>
		public virtual void AddToCustomEvent(string eventName, string scriptName)
		{
			AddToEvent(controls, eventName, scriptName, true);
		}

		public virtual void AddToOnEnterEvent(string scriptName)
		{
			AddToEvent(controls, "onfocus", scriptName, true);
		}

		public virtual void AddToOnExitEvent(string scriptName)
		{
			AddToEvent(controls, "onblur", scriptName, true);
		}

		public virtual void AddToOnClickEvent(string scriptName)
		{
			AddToOnClickEvent(controls, scriptName, true);
		}

		public virtual void AddToOnChangeEvent(string scriptName)
		{
			AddToEvent(controls, "onchange", scriptName, true);
		}

		/// <summary>Adds the script to the onclick of the given controls: after what is there
		/// (addLast), or before it.</summary>
		protected void AddToOnClickEvent(ArrayList controls, string scriptName, bool addLast)
		{
			AddToEvent(controls, "onclick", scriptName, addLast);
		}

		/// <summary>
		/// Works over every control in the list. Only WebControl and HtmlControl expose an
		/// Attributes collection, so any other control is skipped.
		/// </summary>
		protected static void AddToEvent(ArrayList controls, string eventName, string scriptName, bool addLast)
		{
			foreach (Control control in controls)
			{
				AttributeCollection attributes = control is WebControl ? ((WebControl)control).Attributes
					: control is HtmlControl ? ((HtmlControl)control).Attributes : null;
				if (attributes == null)
				{
					continue;
				}
				// When appending, or when the attribute is still empty, the work goes to
				// Utilities.AddEventHandler; otherwise the script is put in front, so for an
				// onclick of "save()" and script "check()" the result is "check();save()".
				if (addLast || String.IsNullOrEmpty(attributes[eventName]))
				{
					if (control is WebControl)
						Utilities.AddEventHandler((WebControl)control, eventName, scriptName);
					else
						Utilities.AddEventHandler((HtmlControl)control, eventName, scriptName);
				}
				else
				{
					attributes[eventName] = scriptName + ";" + attributes[eventName];
				}
			}
		}
	}

	/// <summary>
	/// Client side properties: each method gives the script expression that reads or sets the
	/// property on the controls' elements.
	/// </summary>
	public class Properties : IProperties
	{
		protected Page page;
		protected ArrayList controls;
		protected ClientSideSupport parentClientSideSupport;

		/// <summary>
		/// Like Events, it shares the parent's control list.
		/// </summary>
		public Properties(Page page, ClientSideSupport parentClientSideSupport)
		{
			this.page = page;
			this.parentClientSideSupport = parentClientSideSupport;
			this.controls = parentClientSideSupport.Controls;
		}

		public virtual string GetListItemCollectionGetterFunctionName() { return GetListItemCollectionGetterFunctionName(controls); }
		public virtual string GetValueSetterFunctionName(string newValue) { return GetValueSetterFunctionName(controls, newValue); }
		public virtual string GetValueGetterFunctionName() { return GetValueGetterFunctionName(controls); }
		/// <summary>
		/// Text and value both map to the element's value property, so they read and write the same
		/// thing.
		/// </summary>
		public virtual string GetTextSetterFunctionName(string newText) { return Set(controls, "value", newText); }
		public virtual string GetTextGetterFunctionName() { return Get(controls, "value"); }
		public virtual string GetBackgroundSetterFunctionName(string newBackground) { return Set(controls, "style.backgroundColor", newBackground); }
		public virtual string GetBackgroundGetterFunctionName() { return Get(controls, "style.backgroundColor"); }
		public virtual string GetFontFamilySetterFunctionName(string newFontFamily) { return Set(controls, "style.fontFamily", newFontFamily); }
		public virtual string GetFontFamilyGetterFunctionName() { return Get(controls, "style.fontFamily"); }
		public virtual string GetIsDisabledFunctionName() { return Get(controls, "disabled"); }
		public virtual string GetDisabledSetterFunctionName(string isDisabled) { return Set(controls, "disabled", isDisabled); }
		public virtual string GetIsVisibleFunctionName() { return GetIsVisibleFunctionName(controls); }
		public virtual string GetVisibilitySetterFunctionName(string isVisible) { return GetVisibilitySetterFunctionName(controls, isVisible); }
		/// <summary>
		/// The selector variants use the same style.display expressions as the control itself.
		/// </summary>
		public virtual string GetIsSelectorVisibleFunctionName() { return GetIsVisibleFunctionName(controls); }
		public virtual string GetSelectorVisibilitySetterFunctionName(string isVisible) { return GetVisibilitySetterFunctionName(controls, isVisible); }

		protected string GetListItemCollectionGetterFunctionName(ArrayList controls) { return Get(controls, "options"); }
		protected string GetValueSetterFunctionName(ArrayList controls, string newValue) { return Set(controls, "value", newValue); }
		protected string GetValueGetterFunctionName(ArrayList controls) { return Get(controls, "value"); }
		/// <summary>
		/// For a control whose ClientID is c this gives
		/// "(document.getElementById('c').style.display!='none')", which is true for any display
		/// value except none.
		/// </summary>
		protected string GetIsVisibleFunctionName(ArrayList controls) { return "(" + Get(controls, "style.display") + "!='none')"; }
		protected string GetVisibilitySetterFunctionName(ArrayList controls, string isVisible)
		{
			// With isVisible "flag" this gives
			// "document.getElementById('c').style.display=(flag)?'':'none';", where an empty
			// string returns the element to its default display.
			return Set(controls, "style.display", "(" + isVisible + ")?'':'none'");
		}

		private static string Element(Control control)
		{
			// ClientID is read when the script is built, so the control must already be in the
			// page tree for the id to match the rendered element.
			return "document.getElementById('" + control.ClientID + "')";
		}

		/// <summary>The property of the first control's element.</summary>
		private static string Get(ArrayList controls, string property)
		{
			// Reads from the first control only; an empty list throws ArgumentOutOfRangeException.
			return Element((Control)controls[0]) + "." + property;
		}

		/// <summary>Statements setting the property on every control's element.</summary>
		private static string Set(ArrayList controls, string property, string value)
		{
			string script = String.Empty;
			foreach (Control control in controls)
			{
				// One statement per control: for controls a and b and property value, it gives
				// "document.getElementById('a').value=v;document.getElementById('b').value=v;".
				script += Element(control) + "." + property + "=" + value + ";";
			}
			return script;
		}
	}
}

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>Client side support of a control whose events and properties objects are its own.</summary>
	internal class ControlClientSideSupport : ClientSideSupport
	{
		/// <summary>
		/// Each factory is given this support object, so it can use its Controls list. A null
		/// factory falls back to the base class's own object.
		/// </summary>
		private Func<ClientSideSupport, IEvents> newEvents;
		private Func<ClientSideSupport, IProperties> newProperties;
		/// <summary>
		/// Kept apart from the base class's private caches so that the overridden properties cache
		/// their own result.
		/// </summary>
		private IEvents events;
		private IProperties properties;

		public ControlClientSideSupport(Page page, Control control, Func<ClientSideSupport, IEvents> newEvents, Func<ClientSideSupport, IProperties> newProperties)
			: base(page, control)
		{
			this.newEvents = newEvents;
			this.newProperties = newProperties;
		}

		public override IEvents Events
		{
			// The factory runs once, on the first read; when it is null, base.Events builds and
			// caches the default object instead.
			get { return events ?? (events = newEvents != null ? newEvents(this) : base.Events); }
		}

		public override IProperties Properties
		{
			get { return properties ?? (properties = newProperties != null ? newProperties(this) : base.Properties); }
		}
	}

	/// <summary>Properties of a date range picker: those of its edit control.</summary>
	public class DateRangePickerProperties : Properties
	{
		protected JalvoVan.Std.Web.UI.WebControls.DateRangePicker dateRangePicker;

		public DateRangePickerProperties(Page page, JalvoVan.Std.Web.UI.WebControls.DateRangePicker dateRangePicker, ArrayList controls, ClientSideSupport parentClientSideSupport)
			: base(page, parentClientSideSupport)
		{
			// Replaces the inherited list reference with a new list holding only the picker's edit
			// box, so these scripts no longer follow the parent's list. Reading
			// DateRangeEditControl makes the picker create its children first.
			this.controls = new ArrayList();
			this.controls.Add(dateRangePicker.DateRangeEditControl);
			this.dateRangePicker = dateRangePicker;
		}
	}
}
