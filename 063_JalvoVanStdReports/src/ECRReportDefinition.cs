/*
 * Builds the ECR report's table sections from the class rows supplied for each subject. It keeps
 * the classes found in the first, second-last and last rows. The attachment folder names passed in
 * by ECRInformation are stored next to the base definition.
 */
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.Reports
{
	public class ECRReportDefinition : ReportDefinition
	{
        protected string[] m_arrAttachmentFolderDefinedNames;

		public ECRReportDefinition (StandardReports oHook, 
			                        string sSectionName, 
			                        string sHeaderTableName, 
			                        string[] sTableNames,
                                    string[] sAttachmentFolderDefinedNames
                        ) : base(oHook, sSectionName, sHeaderTableName, sTableNames)
		{
			m_arrAttachmentFolderDefinedNames = sAttachmentFolderDefinedNames;
		}

		ISmClass smClassPN       = null;
		ISmClass smClassECR      = null;
		ISmClass smClassTDECO    = null;
		ISmClass smClassUsers    = null;

		/// <summary>
		/// Unlike the base version, a null row at position 0 is rebuilt from the ECR and part
		/// classes read at the start; null rows elsewhere stay null. The second-last and last rows
		/// are read as the ECO and users classes. This matches the ECO and Signoffs rows that
		/// ECRInformation places at the end.
		/// </summary>
		public override void InitTablesDefinition(ISmClass[][] smTablesClasses, string[] sAttributeNames)
		{
			try
			{
				int nLength = m_oTablesSubjects.Length;
				if (nLength == 0)
					return;
                smClassECR = ((ISmClass[])smTablesClasses[0])[(int)Sections.sMain];
				ISmClass smClassPart     = ((ISmClass[])smTablesClasses[0])[(int)Sections.sLink];
                
                smClassTDECO    = ((ISmClass[])smTablesClasses[nLength - 2])[(int)Sections.sMain];
				smClassUsers    = ((ISmClass[])smTablesClasses[nLength - 1])[(int)Sections.sMain];
				
				m_oTablesSections = new TableSectionArray[nLength];
				for (int idx=0; idx<nLength; idx++)
				{
					ISmClass[] smClasses = smTablesClasses==null?null:smTablesClasses[idx];
					if (smClasses == null)
					{
					if (idx==0)
						m_oTablesSections[idx] = ParseAttributes(new ISmClass[]{ smClassECR, smClassPart, null}, 
							                                     m_oTablesSubjects[idx], 
							                                     sAttributeNames[idx],
						                                         true);
					}
					else
					{
						m_oTablesSections[idx] = ParseAttributes(smClasses, 
							                                     m_oTablesSubjects[idx], 
							                                     sAttributeNames[idx],
							                                     true);
					}
				}
				// Taken from the link part that ParseAttributes built for row 0.
				smClassPN               = m_oTablesSections[0]      [Sections.sLink].SmClass;

			}
			catch
			{
				throw;
			}
		}
	}
}
