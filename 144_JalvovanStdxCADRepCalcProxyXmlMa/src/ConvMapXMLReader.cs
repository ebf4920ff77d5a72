using System;
using System.Collections.Generic;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.xCAD.RepCalcProxy.Interfaces;
using System.Xml.Schema;
using System.Xml.XPath;

namespace Jalvovan.Std.xCAD.RepCalcProxy.XmlMapper
{
	/// <summary>
	/// This is a class for reading mapping data from XML file
	/// </summary>
	public class ConvMapXMLReader : IConvMapXMLReader
	{
		#region Constant strings

		private const string XMLFileName = "ConverterMappings.xml";
		private const string Inventor = "Inventor";
		private const string SolidEdge = "SolidEdge";
		private const string TypeAtt = "type";
		private const string NameAtt = "name";
		#endregion
		#region Fields

		private readonly Dictionary<string, string> cad2DllName = new Dictionary<string, string>();
		private readonly Dictionary<string, string> fileExt2CAD = new Dictionary<string, string>();
		private bool Init;
		private string XMLPath = String.Empty;
		#endregion

		#region Private methods

		/// <summary>
		///This fuction gets all available data from iterator 
		///and fills the dictionary
		/// </summary>
		/// <param name="Iterator">XML Iterator</param>
		/// <param name="AttName">Node attribute name</param>
		/// <param name="Dict">Data dictionary</param>
		/// <returns>True in succeeded and false otherwise</returns>
		private bool GetXMLData(XPathNodeIterator Iterator, string AttName, IDictionary<string, string> Dict)
		{
            bool Succ = true;
			while (Iterator.MoveNext())
			{
				XPathNavigator Nav=Iterator.Current.Clone();
				// Keys and values are trimmed and lowered, so lookups are case-insensitive only
				// because callers lower their input too; a duplicate key keeps the last value
				// read.
				string AttrName = Nav.GetAttribute(AttName,"").Trim().ToLower();
				string Val =Nav.Value.Trim().ToLower();
				// One node with an empty key or text stops the scan and fails the whole read,
				// though entries already added stay in the dictionary.
				if (AttrName == string.Empty || Val == string.Empty)
				{
					Succ = false;
					break;
				}
				Dict[AttrName] = Val;
			}
			return Succ;
		}

		/// <summary>
		/// This function reads data from xml file
		/// </summary>
		/// <returns>True if Succeeded and false otherwise</returns>
		private bool ReadXML()
		{
			// The file is parsed once; after a failure Init stays false, so every later call tries
			// the read again.
			if (Init)
			{
				return true;
			}

			try
			{
				// The path is joined by plain concatenation, so XMLPath must end with a separator,
				// e.g. "C:\\Maps\\" gives "C:\\Maps\\ConverterMappings.xml".
				var document = new XPathDocument(this.XMLPath + XMLFileName);
				var navigator = document.CreateNavigator();
				var iterator = navigator.Select("ConverterMappings/DllPathes/Converter");
				if (!this.GetXMLData(iterator, TypeAtt, this.cad2DllName))
				{
					return false;
				}
				// The converter map is filled before the extension map, so a failure here leaves
				// cad2DllName partly or fully loaded.
				iterator = navigator.Select("ConverterMappings/FileExstentions/FileExstention");
				if (!this.GetXMLData(iterator, NameAtt, this.fileExt2CAD))
				{
					return false;
				}
				Init = true;
			}
			catch (Exception e)
			{
				Logger.Log(LogTypes.Error, e.Message);
				return false;
			}
			return true;
		}

		#endregion
		
		/// <summary>
		/// This function gets dll name from CAD application like Inventor or SolidEdge
		/// </summary>
		/// <param name="DocType">Type of document</param>
		/// <param name="DllName">dll name to be returned</param>
		/// <returns>true if function succeeded and false otherwise.</returns>
		public bool GetConverterByCAD( DocumentType DocType, ref string DllName)
		{
			string CADName = string.Empty;
			DllName = String.Empty;
			if (!ReadXML())
			{
				return false;
			}
			try
			{
				// Only INV and SE map to a CAD name; any other type leaves CADName empty and the
				// call returns false.
				switch (DocType)
				{
					case (DocumentType.INV):
						CADName = Inventor.ToLower();
						break;
					case (DocumentType.SE):
						CADName = SolidEdge.ToLower();
						break;
				}

				if (CADName != String.Empty && cad2DllName.ContainsKey(CADName))
				{
					DllName = cad2DllName[CADName];
					return true;
				}
			}
			catch (Exception e)
			{
				Logger.Log(LogTypes.Error, e.Message);
			}

			return false;
		}

		/// <summary>
		/// This function Get the converter dll name by file extension
		/// </summary>
		/// <param name="FileExt">File extension</param>
		/// <param name="DllName">Dll name to be returned</param>
		/// <returns>true if function succeeded and false otherwise.</returns>
		public bool GetConverterByFileExt(string FileExt, ref string DllName)
		{
			string CADName;
			// Throws on a null extension, before any read or logging happens.
			string lower = FileExt.ToLower();
			DllName = String.Empty;
			if (!ReadXML())
			{
				return false;
			}
			try
			{
				if (this.fileExt2CAD.ContainsKey(lower))
				{
					// The extension's value names a CAD application, which must also appear as a
					// converter type to yield a dll name.
					CADName = this.fileExt2CAD[lower].ToLower();
					if (this.cad2DllName.ContainsKey(CADName))
					{
						DllName = this.cad2DllName[CADName];
						return true;
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(LogTypes.Error, e.Message);
			}
			return false;
		}

		/// <summary>
		/// This function set the XML path
		/// </summary>
		/// <param name="XMLPath">XML file path</param>
		public void SetXMLPath(string XMLPath)
		{
			this.XMLPath = XMLPath;
		}
	}
}
