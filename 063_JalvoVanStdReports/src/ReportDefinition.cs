/*
 * Holds the layout of one report: a section name, a header subject and one subject per table. A
 * TableSectionArray is built for each by parsing a ';'-separated attribute list against up to
 * three classes. The output .xml and .xls paths and the template path all lie in a per-user
 * Reports folder under local application data. InitPathes copies the template, stylesheet and logo
 * into that folder from the home directory. The hook supplies the session, the selected object and
 * error translation.
 */
using System;
using System.IO;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Solutions.PLMDB;

namespace JalvoVan.Std.Reports
{
	public class  ReportDefinition
	{
        #region ManagedData
        protected string				m_sSectionName;
		protected TableSubject			m_oHeaderTableSubject = new TableSubject();
		protected TableSubject[]		m_oTablesSubjects;

		protected TableSectionArray		m_oHeaderTableSections;
		protected TableSectionArray[]	m_oTablesSections;

		protected StandardReports		m_oHook;
		
		#endregion ManagedData

		#region Construction
		/// <summary>
		/// With null table names the constructor returns early and TablesSubjects stays null.
		/// </summary>
		public ReportDefinition(StandardReports oHook, string sSectionName, string sHeaderTableName, string[] sTableNames)
		{
			m_oHook = oHook;
			m_sSectionName = sSectionName;
			m_oHeaderTableSubject.Subject =  sHeaderTableName;
            if (sTableNames == null)
                return;

			m_oTablesSubjects = new TableSubject[sTableNames.Length];
			for(int idx =0; idx<sTableNames.Length; idx++)
			{
				m_oTablesSubjects[idx] = new TableSubject(sTableNames[idx]);
			}
		}
		#endregion Construction


		#region Public properties

		public string						SectionName                {get {return m_sSectionName;}}
        /// <summary>
        /// Both file names come from GetFileName. For part number 'P-100' and section
        /// 'ECRInformationReport', FileName is the reports folder plus 'P-100 -
        /// ECRInformationReport.xml'.
        /// </summary>
        public virtual string FileName
        {
            get { return GetFileName(".xml"); }
        }

        public virtual string XLFileName
        {
            get { return GetFileName(".xls"); }
        }

        /// <summary>
        /// Read from the selected object's TDMX_ID attribute each time a file name is built.
        /// </summary>
        protected virtual string PartNumber
        {
            get
            {
                try
                {
                    return m_oHook.SmObject.Data.get_ValueAsString("TDMX_ID");
                }
                catch (Exception x)
                {
                    throw x;
                }
            }
        }

		public  TableSubject				HeaderTableSubject         {get {return m_oHeaderTableSubject;}}
		public  TableSubject[]				TablesSubjects             {get {return m_oTablesSubjects;} set {m_oTablesSubjects = value;}}

		public  TableSectionArray			HeaderTableSections        {get {return m_oHeaderTableSections;} set {m_oHeaderTableSections = value;}}
		public  TableSectionArray[]			TablesSections             {get {return m_oTablesSections;} set {m_oTablesSections = value;}}

		/// <summary>
		/// Returns the first non-null section whose subject equals the text exactly, or null. A
		/// subject that is temporarily extended, as AddMultiObjectsToTable does, is not found under
		/// its usual name meanwhile.
		/// </summary>
		public  TableSectionArray			this[String sSubject]      {get
																		{
																			foreach(TableSectionArray oTableSections in m_oTablesSections)
																			{
																				if (oTableSections != null && oTableSections.TableSubject.Subject == sSubject)
																					return oTableSections;
																			}
																			return null;
																		}}

		public string HomeDir
		{
			get
			{
				return m_oHook.Session.Config.HomeDirectory;
			}
		}

		/// <summary>
		/// Creates the folder if it is missing, checking again on every read, so callers can write
		/// into it right away.
		/// </summary>
		public string LocalApplicationDataReportsDir
		{
			get
			{
				try
				{
					string sDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "JalvoVan\\Reports";
					if (!Directory.Exists(sDir))
					{
						Directory.CreateDirectory(sDir);
					}
					return sDir;
				}
				catch (Exception x)
				{
					throw x;
				}
			}
		}

		public string TemplateFileName
		{
			get
			{
				return LocalApplicationDataReportsDir + Path.DirectorySeparatorChar + "StandardReport.xls";
			}
		}
		#endregion Public properties

		#region Public methods
        string GetFileName(string sExtension)
        {
            try
            {
                string retVal;

                string sFnmFormat = "{0} - {1}{2}";

				retVal = string.Format(@"{0}{1}{2}", LocalApplicationDataReportsDir, Path.DirectorySeparatorChar,string.Format(sFnmFormat, PartNumber, SectionName, sExtension));
                    

                return retVal;
            }
            catch
            {
                throw;
            }
        }

		/// <summary>
		/// Each file is copied only if it is absent locally. Later changes to the source in the
		/// home directory do not reach a user who already has a copy.
		/// </summary>
		public void InitPathes()
		{
			try
			{
				string s;

				s= HomeDir + Path.DirectorySeparatorChar + "LocalConfig\\Reports";
				InitPath(s, "StandardReport.xls");
				InitPath(s, "StandardReport.simple.xsl");

				s= HomeDir + Path.DirectorySeparatorChar + "Icons";
				InitPath(s, "PLMDB_Report_Logo.bmp");
			}
			catch (Exception x)
			{
				throw x;
			}
		}
		public void InitHeaderTableDefinition(ISmClass[] smClasses, string sAttributeNames)
		{
			try
			{
				m_oHeaderTableSections = ParseAttributes(smClasses, m_oHeaderTableSubject, sAttributeNames, true);

			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Row idx of smTablesClasses pairs with subject idx and attribute list idx. A null row
		/// leaves its section null, and ProcessReport then skips that section.
		/// </summary>
		public virtual void InitTablesDefinition(ISmClass[][] smTablesClasses, string[] sAttributeNames)
		{
			try
			{
				int nLength = m_oTablesSubjects.Length;
				if (nLength == 0)
					return;
				
				m_oTablesSections = new TableSectionArray[nLength];
                for (int idx = 0; idx < nLength; idx++)
                {
                    ISmClass[] smClasses = smTablesClasses == null ? null : smTablesClasses[idx];
                    
                    if (smClasses == null)
                        continue;

					m_oTablesSections[idx] = ParseAttributes(smClasses,
															m_oTablesSubjects[idx],
															sAttributeNames[idx],
															true);
				}
			}
			catch
			{
				throw;
			}
		}
		#endregion Public methods

		#region Protected
		/// <summary>
		/// Entries keep their position in the list as the column index, empty ones included.
		/// 'NAME;L.QTY;;P.ID;-' puts NAME at 0 and '-' at 4 in the main part, QTY at 1 in the link
		/// part and ID at 3 in the parent part. A part is created only when its first entry
		/// arrives, so parts without entries stay null.
		/// </summary>
		protected TableSectionArray ParseAttributes(ISmClass[] smClasses, 
									 					   TableSubject oTableSuject, 
														   string sAttributeNames,
														   bool bCheckExistence)
		{
			try
			{
				if (smClasses == null)
				{
					throw new ArgumentNullException();
				}

				TableSectionArray oTableSections = new TableSectionArray(oTableSuject, smClasses);

                string[] arrAttributeNames = sAttributeNames.Split(new char[] { ';' });
				for(short i=0; i<arrAttributeNames.Length; i++)
				{
					string sAttribute = arrAttributeNames[i];
					if (sAttribute.Length == 0)
						continue;
					// Tested before 'P.', so an entry containing both goes to the link part.
					if (sAttribute.Contains("L."))
					{
						CheckClassDefined(smClasses[(int)Sections.sLink], sAttribute, bCheckExistence);
						if (oTableSections[Sections.sLink] == null)
						{
							oTableSections[Sections.sLink] = new TableSection(smClasses[(int)Sections.sLink]);
						}
						string sAttributeName = sAttribute.Remove(0,2);
						CheckClassAttributeExists(smClasses[(int)Sections.sLink], sAttributeName, bCheckExistence);
						oTableSections[Sections.sLink].Attributes.Add(i, sAttributeName);
					}
					else
					{
						if (sAttribute.Contains("P."))
						{
							CheckClassDefined(smClasses[(int)Sections.sParent], sAttribute, bCheckExistence);
							if (oTableSections[Sections.sParent] == null)
							{
								oTableSections[Sections.sParent] = new TableSection(smClasses[(int)Sections.sParent]);
							}
							string sAttributeName = sAttribute.Remove(0,2);
							CheckClassAttributeExists(smClasses[(int)Sections.sParent], sAttributeName, bCheckExistence);
							oTableSections[Sections.sParent].Attributes.Add(i, sAttributeName);
						}
						else
						{
							// '-' entries are stored unchanged and skip the class and attribute
							// checks.
							if (sAttribute[0] == '-')
							{
								// A '-' entry creates the main section if none was created before.
								if (oTableSections[Sections.sMain] == null)
								{
									oTableSections[Sections.sMain] = new TableSection(smClasses[(int)Sections.sMain]);
								}
								oTableSections[Sections.sMain].Attributes.Add(i, sAttribute);
							}
							else
							{
								CheckClassDefined(smClasses[(int)Sections.sMain], sAttribute, bCheckExistence);
								if (oTableSections[Sections.sMain] == null)
								{
									oTableSections[Sections.sMain] = new TableSection(smClasses[(int)Sections.sMain]);
								}
								CheckClassAttributeExists(smClasses[(int)Sections.sMain], sAttribute, bCheckExistence);
								oTableSections[Sections.sMain].Attributes.Add(i, sAttribute);
							}
						}
					}
				}
				return oTableSections;
			}
			catch
			{
				throw;
			}
		}
        #endregion Protected

        #region Private
		/// <summary>
		/// Throws translated error 01510 when the source file is missing. The copy never overwrites
		/// an existing file.
		/// </summary>
		private void InitPath(string sSourceDirectory, string sFileName)
		{
			try
			{
				string sTargetFile = LocalApplicationDataReportsDir + Path.DirectorySeparatorChar + sFileName;
				if (!File.Exists(sTargetFile))
				{
					string sSourceFile = sSourceDirectory + Path.DirectorySeparatorChar + sFileName;
					if (!File.Exists(sSourceFile))
					{
						object[] objArr = new object[]{sSourceFile};
						string sErrorMessage = Utils.FormatString("File '{0}' does not exist! Contact your system administrator", objArr);
						throw new Exception(m_oHook.TranslateError("01510", sErrorMessage, objArr));
					}
					File.Copy(sSourceFile, sTargetFile, false);
				}
			}
			catch (Exception x)
			{
				throw x;
			}
		}
		/// <summary>
		/// With a null class this returns quietly only when checking is off. Every call shown
		/// passes true, so a null class throws ArgumentNullException.
		/// </summary>
		private void CheckClassAttributeExists (ISmClass smClass, string sAttributeName, bool bCheckExistence)
		{
			try
			{
				if (smClass == null)
				{
					if (bCheckExistence == false)
					{
						return;
					}
					throw new ArgumentNullException ();
				}

				if ( (smClass.AttributeExists(sAttributeName) == false) &&
					 (bCheckExistence == true))
				{
					object[] objArr = new object[]{sAttributeName, smClass.Name};
					string sErrorMessage = Utils.FormatString ("Attribute '{0}' does not exist in class '{1}'! Contact your system administrator",objArr);
					throw new Exception(m_oHook.TranslateError("01504", sErrorMessage, objArr));
				}
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// With checking on, a null class yields translated error 01505 naming the attribute. That
		/// happens before CheckClassAttributeExists would reject the null class.
		/// </summary>
		private void CheckClassDefined(ISmClass smClass, string sAttribute, bool bCheckExistence)
		{
			try
			{
				if ( (smClass == null) && 
					 (bCheckExistence == true))
				{
					object[] objArr = new object[]{sAttribute};
					string sErrorMessage = Utils.FormatString ("Class for Attribute '{0}' is not defined! Contact your system administrator", objArr);
					throw new Exception(m_oHook.TranslateError("01505", sErrorMessage, objArr));
				}
			}
			catch
			{
				throw;
			}
		}
		#endregion Private
	}
}
