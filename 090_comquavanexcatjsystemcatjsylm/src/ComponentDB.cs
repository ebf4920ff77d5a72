/*
 * Reads the catalogue in two passes. The first pass stores PRD lines as products, keyed by name
 * and listed in file order, and holds back every other line. The second pass attaches each held
 * line to its product, so link lines may come before the PRD line they name. Frameworks and
 * options are created on first mention and reused after that. Licensed products authorise
 * themselves only once all links are set. The getters and dump read these tables after init.
 */
using System;
using System.IO;

namespace com.quavanex.catjsystem.catjsylm
{
	/// <summary>
	/// The catalogue of licensed components, read from the instantiated DB file (iICPath), one entry
	/// a line, fields separated by blanks ('#' starts a comment):
	///   PRD  product id visible(0|1) description...
	///   AUTH product authorizedProduct      FW product framework level
	///   OPT  product option                 WB product workbench
	/// A product is licensed when the licence server reports its id; each licensed product then
	/// authorises itself and what it carries.
	/// </summary>
	public class ComponentDB
	{
		private string _icPath;
		private bool _trace;
		private java.util.Hashtable _products = new java.util.Hashtable();
		private java.util.Hashtable _frameworks = new java.util.Hashtable();
		private java.util.Hashtable _options = new java.util.Hashtable();
		private java.util.Vector _productList = new java.util.Vector();

		public ComponentDB(string iICPath, bool iTrace)
		{
			_icPath = iICPath;
			_trace = iTrace;
		}

		/// <summary>Reads the catalogue; iLicenses are the product ids the licence server granted.</summary>
		public virtual void init(int[] iLicenses)
		{
			// A missing path or file raises CATLMException instead of giving an empty catalogue.
			if (_icPath == null || !File.Exists(_icPath))
				throw new CATLMException("Instantiated DB file not found: " + _icPath);
			java.util.Vector links = new java.util.Vector();
			foreach (string raw in File.ReadAllLines(_icPath))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				// Splitting on blanks and tabs and dropping empty entries turns "PRD P1 7 1 Main
				// part" into name P1, id 7, visible, description "Main part". The product is
				// licensed when 7 is in iLicenses.
				string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				// A PRD line with only three fields is held back like a link line and fails in the
				// second pass, either as an unknown product or through the switch default.
				if (f[0] == "PRD" && f.Length >= 4)
				{
					// A non-numeric id throws FormatException from int.Parse, not CATLMException.
					int id = int.Parse(f[2]);
					string desc = f.Length > 4 ? string.Join(" ", f, 4, f.Length - 4) : "";
					CATLMProduct p = new CATLMProduct(f[1], desc, id, Array.IndexOf(iLicenses, id) >= 0, f[3] == "1");
					// A repeated product name replaces the table entry, but both products stay in
					// _productList.
					_products.put(f[1], p);
					_productList.addElement(p);
				}
				else if (f.Length >= 3)
					links.addElement(f);
				else
					throw new CATLMException("Bad catalogue line: " + line);
			}
			for (int i = 0; i < links.size(); i++)
			{
				string[] f = (string[])links.elementAt(i);
				CATLMProduct p = getProduct(f[1]);
				if (p == null)
					throw new CATLMException("Unknown product " + f[1]);
				switch (f[0])
				{
					case "AUTH": p.setAuthorizes(new Component[] { getProduct(f[2]) }); break;
					// The level defaults to 1. "FW P1 Core" gives level 1 and "FW P1 Core 3" gives
					// level 3.
					case "FW": p.setFrameworks(new Framework[] { framework(f[2]) }, new int[] { f.Length > 3 ? int.Parse(f[3]) : 1 }); break;
					case "OPT": p.setOptions(new Component[] { option(f[2]) }); break;
					// An existing product of that name is used if there is one; otherwise a new
					// Workbench is made on each line, with no table behind it.
					case "WB": p.setWorkbenches(new Component[] { getProduct(f[2]) ?? (Component)new Workbench(f[2]) }); break;
					default: throw new CATLMException("Bad catalogue entry " + f[0]);
				}
			}
			for (int i = 0; i < _productList.size(); i++)
			{
				CATLMProduct p = (CATLMProduct)_productList.elementAt(i);
				if (p.isLicensed())
					p.authorizeBy(p);
			}
			if (_trace)
				CATLM.traceln("Catalogue " + _icPath + ": " + _productList.size() + " products");
		}

		/// <summary>
		/// Get-or-create, so products that name the same framework share one Framework object.
		/// </summary>
		private Framework framework(string iName)
		{
			Framework f = getFramework(iName);
			if (f == null)
				_frameworks.put(iName, f = new Framework(iName));
			return f;
		}

		private Option option(string iName)
		{
			Option o = getOption(iName);
			if (o == null)
				_options.put(iName, o = new Option(iName));
			return o;
		}

		public virtual CATLMProduct getProduct(string iName)
		{
			return (CATLMProduct)_products.get(iName);
		}

		public virtual Framework getFramework(string iName)
		{
			return (Framework)_frameworks.get(iName);
		}

		public virtual Option getOption(string iName)
		{
			return (Option)_options.get(iName);
		}

		public virtual CATLMProduct[] getProductArray()
		{
			// Gives a new array in file order, so changing it leaves the catalogue's list
			// unchanged.
			CATLMProduct[] a = new CATLMProduct[_productList.size()];
			_productList.copyInto(a);
			return a;
		}

		public virtual void dump(int iObjectType)
		{
			// iObjectType is a bit mask, so DUMP_PRODUCTS | DUMP_OPTIONS dumps both kinds.
			// Frameworks and options come out in hashtable order, not file order.
			if ((iObjectType & CATLM.DUMP_PRODUCTS) != 0)
				for (int i = 0; i < _productList.size(); i++)
					((CATLMProduct)_productList.elementAt(i)).dump();
			if ((iObjectType & CATLM.DUMP_FRAMEWORKS) != 0)
				for (java.util.Enumeration e = _frameworks.elements(); e.hasMoreElements(); )
					((Component)e.nextElement()).dump();
			if ((iObjectType & CATLM.DUMP_OPTIONS) != 0)
				for (java.util.Enumeration e = _options.elements(); e.hasMoreElements(); )
					((Component)e.nextElement()).dump();
		}
	}
}
