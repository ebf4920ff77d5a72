/*
 * Keeps one SmSession per ASP.NET session, created on first read, and derives from it a
 * raw-session view and the user account management object; both derived properties return null
 * until the session has a database. It also wraps two flow-representation calls so that no
 * exception reaches the caller.
 */
using System;
using Microsoft.VisualBasic;
using System.Web;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using Microsoft.VisualBasic.CompilerServices;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartMSTSetup;
using System.Web.UI;
using System.Web.UI.WebControls;

using JalvoVan.Std.Interop.JalvoVan.SmartMST;


namespace JalvoVan.Std.Applications.CommunityWorkspace.Include
{
	public class GeneralFunc
	{
		
		public static SmSession objSmSession
		{
			get
			{
				// Needs HttpContext.Current; the instance is stored under a fixed key so later
				// requests in the same session reuse it.
				if ((HttpContext.Current.Session["objSmSession"] == null))
				{
					HttpContext.Current.Session["objSmSession"] = new SmSessionClass();
				}
				SmSession tempobjSmSession = (SmSession) (HttpContext.Current.Session["objSmSession"]);
				
				return tempobjSmSession;

			}
		}

		
		public static void ExportImageToFile(ISmFlowRepresentation SmFlowRepresentation , ISmFlowchart Flowchart , ISmNode ContainerNode, ISmNode CurrentNode, string srcFlowChart, ViewSubTypeEnum eViewSubType)
		{
			try
			{
				// Any exception is caught and discarded, so the caller cannot tell whether the PNG
				// file was written.
				SmFlowRepresentation.ExportSubFlowImageToFile((SmFlowchart) Flowchart, 
					(SmNode) ContainerNode, 
					(SmNode) CurrentNode, 
					srcFlowChart, 
					-1, 
					-1, 
					FileFormat.PNG, 
					eViewSubType);
			}
			catch (System.Exception exc)
			{
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				ProjectData.ClearProjectError();
			}
		}




		public static ISmNodesCoordinates GetSubFlowNodesCoordinates(ISmFlowRepresentation SmFlowRepresentation, ISmFlowchart Flowchart, SmNode ContainerNode)
		{
			ISmNodesCoordinates GetSubFlowNodesCoordinates;
			try
			{
				GetSubFlowNodesCoordinates = SmFlowRepresentation.GetSubFlowNodesCoordinates((SmFlowchart) Flowchart, ContainerNode);
			}
			catch (System.Exception exc)
			{
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				// Callers get null on any failure and must check for it.
				GetSubFlowNodesCoordinates = null;
				ProjectData.ClearProjectError();
			}
			return GetSubFlowNodesCoordinates;
		}

		public static ISmRawSession RawSmSession
		{
			get
			{
				ISmRawSession tempRawSmSession;
				// A session with no database yields null here, which also makes
				// UserAccountManagement null.
				if (objSmSession.Database != null)
				{
					tempRawSmSession = (ISmRawSession)objSmSession;
				}
				else
				{
					tempRawSmSession = null;
				}
				return tempRawSmSession;
			}
		}
		
		public static JalvoVan.Std.Interop.JalvoVan.SmartInternal.SmUserAccountManagement UserAccountManagement
		{
			
			get
			{
				JalvoVan.Std.Interop.JalvoVan.SmartInternal.SmUserAccountManagement tempUserAccountManagement;
				// Each read goes through objSmSession, so it may create the session object as a
				// side effect.
				if (RawSmSession != null)
				{
					tempUserAccountManagement = (JalvoVan.Std.Interop.JalvoVan.SmartInternal.SmUserAccountManagement)RawSmSession.UserAccountManagementObject;
				}
				else
				{
					tempUserAccountManagement = null;
				}
                return tempUserAccountManagement;
            }
		}
	}



}
