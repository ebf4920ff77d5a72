/*
 * Builds iXF packages from the object store and reads revision and mapping data for COM callers.
 * RetrieveObjectsInformation opens an incoming iXF request and fills each file component's
 * properties from the stored object that matches its file id and component. It then writes the
 * result to a new temporary .ixf file. CopyFiles resets the instance fields, runs the CopyFile
 * operation over an object tree into a fresh temporary directory, and records one FileInformation
 * per result object through AddFile. It also records parent/child ids through AddLink, and
 * ConvertToIxf then turns these fields into a package. Because these fields hold per-call state,
 * one instance should not run two CopyFiles calls at once.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Collections.Specialized;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;


namespace JalvoVan.Std.Foundation.SmartIntegrationServerTools
{
	///////////////////////////

	[CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("EC64025D-C307-447d-9BDB-A757D3A38D4C")]
	public class SmIntegrationToolsInternal : ISmIntegrationToolsInternal
	{
		/// <summary>
		/// One copied file awaiting packaging; ConvertToIxf turns each entry into an embedded iXF
		/// component object whose source is filePath.
		/// </summary>
		struct FileInformation
		{
			public string filePath;
			public string fileName;
			public string fileId;
			public string componentName;
			public long fileVersion;
			public bool rootItem;
			public string localState;
		}
		
		
		/// <summary>
		/// Parent and child ids as produced by GetId, so they match the keys of fileList.
		/// </summary>
		struct Link
		{
			public Link(string parent, string child)
			{
				this.parent = parent;
				this.child = child;
			}
			
			public string parent;
			public string child;
		}
		
		
		class LinkClasses
		{
			public LinkClasses()
			{
			}
			static HybridDictionary classes = new HybridDictionary();
		}


		/////////////////////////////
		
		public string RetrieveObjectsInformation(
			string ixfRequest,
			string integrationName,
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session)
		{
			string outputpath;
			JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoReaderInternal reader = new JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoReaderInternalClass();
			// A new GUID gives each request its own extraction folder under the temp directory,
			// and the reader unpacks the request there.
			outputpath = Path.GetTempPath() + Guid.NewGuid();
			JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.ISmFileComponentsInfoInternal smfcinfo = reader.ConvertFromIXF(ixfRequest,
				outputpath,
				JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.ExtractionLocationDefinitionEnum.ixfextTemporaryLocal);

			int fileCount = smfcinfo.FileComponentObjects.Count;

			JalvoVan.Std.Foundation.Data.Integration.IMappingFormats mappingFormats = JalvoVan.Std.Foundation.Data.Integration.MappingFormats.GetInstance(session);
			 // Runs once for the whole package, before the per-component loop, with the same
			 // integration name that ConvertToProperties receives.
			 mappingFormats.FillDynamicAttributeNames(ref smfcinfo, integrationName, session);

			for (int i=0;i<fileCount;i++)
			{
				JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.ISmFileComponentObjectInternal sfoi = 
				smfcinfo.FileComponentObjects[i];

                // Components with an empty file id are not looked up and are written back as read.
                if (sfoi.FileId.Length > 0)
				{
					JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil util = 
						(JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil)session.GetService(
						"SmUtil.SmSessionUtil");

					// Each component's own integration behavior selects the class mechanism; an
					// unknown behavior yields null and the component is left unchanged.
					JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassMechanism classMechanism = session.MetaInfo.ClassMechanismByName[sfoi.IntegrationBehavior];
					if (classMechanism!=null)
					{
						JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject smObject  = util.GetObjectByFileIdentityAndComponent(
							sfoi.FileId, sfoi.ComponentName, classMechanism, null);
						if (smObject != null)
						{
							// Works on a clone, adding and retrieving every attribute so the
							// record below carries all columns without altering the object the
							// lookup returned.
							JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject obj = smObject.Clone();
							obj.AddAllAttributes();
							obj.RetrieveAttributes();
							if (obj!=null)
							{
								int headersCount = obj.Data.Headers.Count;

								NameValueCollection lookups = new NameValueCollection();

								JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttributes attrs = obj.Attributes;
								// Copies every column into a name/value map;
								// NameValueCollection.Set replaces any earlier value under the
								// same name, so each name holds one value.
								for(int j=0;j<headersCount;j++)
								{
									string name = obj.Data.Headers.ItemByIndex(j).Name;
									string val = obj.Data.get_ValueAsStringByIndex(j);

									JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute attr = attrs.ItemByName(name);
									// Reference-to-instance attributes are replaced by their
									// display value; CLASS_ID, OBJECT_ID and STATE keep their raw
									// values even if typed as references.
									if (attr!=null && attr.Name!="CLASS_ID" && attr.Name!="OBJECT_ID" && attr.Name!="STATE" 
										&& attr.AttributeType == JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.smREFERENCE_TO_CLASS_INSTANCE )
									{
										val = Std.Foundation.Data.Convert.ToRefToObjectDisplayValue(obj,attr);
									}

									lookups.Set(name,val);
								}
								// The component is passed by ref so the mapping formats can set
								// its properties from the collected values.
								mappingFormats.ConvertToProperties(integrationName, lookups, ref sfoi, session);
							}
						}
					}
				}
			}

			JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoWriterInternal writer = new JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoWriterInternalClass();
			string temp2 = null;
			// The output goes to a separate new .ixf file whose path is returned; a false result
			// from the writer becomes an ApplicationException instead.
			temp2 = Path.GetTempPath() + Guid.NewGuid() + ".ixf";

			if (writer.ConvertToIXF((JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoInternal)smfcinfo,temp2))
			{
				return temp2;
			}
			else
			{
				throw new ApplicationException("Failed to convert to iXF package.");
			}

		}


		////////////////////////

		private	int idCount;
		/// <summary>
		/// Files keyed by GetId id, with case-insensitive keys and an initial size of 5; StartIXF
		/// empties it at the start of CopyFiles.
		/// </summary>
		private	HybridDictionary fileList = new HybridDictionary(5,true);
		/// <summary>
		/// Links keyed by parent id followed by child id, so a repeated parent/child pair
		/// overwrites rather than duplicates.
		/// </summary>
		private	HybridDictionary links = new HybridDictionary();
		/// <summary>
		/// Maps the uppercased file name plus component name to its generated id; CopyFiles clears
		/// it and resets idCount together so ids restart at "_0".
		/// </summary>
		private	StringDictionary mapNamesToIds = new StringDictionary();
		/// <summary>
		/// Set by CopyFiles before any AddFile call; AddFile uses it to translate numeric states,
		/// so AddFile depends on that order.
		/// </summary>
		private	JalvoVan.Std.Foundation.Data.Integration.IMappingFormats mappingFormats;

		/// <summary>
		/// After CopyFiles this ends with a backslash, so AddFile can append a bare file name to
		/// form the copied file's path.
		/// </summary>
		string TemporaryDir = "";

		//////////////////////////


		private string CreateTempDirectory()
		{
			// The GUID name gives each call its own empty folder; the returned path has no
			// trailing backslash.
			string temp = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString();
			System.IO.Directory.CreateDirectory(temp);
			return temp;

		}

		/// <summary>
		/// Appends a backslash only when missing, e.g. "C:\Temp\abc" becomes "C:\Temp\abc\" while
		/// "C:\Temp\abc\" is returned as is.
		/// </summary>
		private string SlashPath(string Path)
		{
			if (Path.EndsWith(@"\"))
				return Path;
			return Path + @"\";
		}


		private void StartIXF()
		{
			fileList.Clear();
		}


		/// <summary>
		/// Returns a stable id per file/component pair; e.g. the first call with "a.prt" and "X"
		/// stores key "A.PRTX" as "_0", and a later "A.prt"/"x" returns "_0" again.
		/// </summary>
		private string GetId(string fileName, string componentName)
		{
			string id =
				"";


			
			// A null or empty file name throws, while a null or empty component name just leaves
			// the key as the file name.
			if (fileName == null || fileName == string.Empty)
				throw new ApplicationException("File Name cannot be empty.");

			string key = fileName.ToUpper(CultureInfo.InvariantCulture);		

			if (componentName != null && componentName !=string.Empty)
				key = key + componentName.ToUpper(CultureInfo.InvariantCulture);

			if (mapNamesToIds.ContainsKey(key))
				id = mapNamesToIds[key];
			else
			{
				// New ids are "_" plus the counter in invariant digits, handed out in order of
				// first sighting: "_0", "_1", "_2" and so on.
				id = "_" + idCount.ToString(CultureInfo.InvariantCulture);
				mapNamesToIds.Add(key,id);
				idCount++;
			}

			return id;

		}


		



		/// <summary>
		/// Records one file under its GetId id; a second call with the same file and component
		/// (ignoring case) gets the same id, so IDictionary.Add throws ArgumentException.
		/// </summary>
		private void AddFile(string FileName, string fileId, string componentName, long FileVersion, bool RootItem, int state)
		{
			FileInformation f = new FileInformation();

			f.fileName =FileName;
			f.fileId = fileId;
			f.componentName = componentName;
			f.fileVersion = FileVersion;
			// The copied file is expected in TemporaryDir under its reference file name, which is
			// where the CopyFile operation was pointed.
			f.filePath = TemporaryDir + FileName;
			f.rootItem = RootItem;
			// The numeric STATE from the object store is translated to the local state text
			// written into the package.
			f.localState = mappingFormats.GetLocalStateByState(state);

			((IDictionary)fileList).Add(GetId(FileName,componentName), f);
		}


		/// <summary>
		/// Writes fileList and links into a new package in its own temp directory and returns the
		/// package path.
		/// </summary>
		private string ConvertToIxf()
		{
			string IxfZip = SlashPath(CreateTempDirectory()) + Guid.NewGuid().ToString() + ".ixf";

			JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoWriterInternal w = new JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoWriterInternalClass();
			JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoInternal f = new JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoInternalClass();
			JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.ISmFileComponentObjectsInternal files = f.FileComponentObjects;

			foreach(string id in fileList.Keys)
			{
				FileInformation fi = (FileInformation)fileList[id];

				// Each component object is created under the same id the links use, so parent and
				// child ids resolve inside the package.
				JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.ISmFileComponentObjectInternal o = files.Add(id);

				o.FileName = fi.fileName;
				o.FileId = fi.fileId;
				o.ComponentName = fi.componentName;
				o.FileVersion = (int)fi.fileVersion;
				// Marks every file as embedded, with SourceFile naming the copy in TemporaryDir,
				// so the package carries the file content.
				o.IsEmbedded = true;
				o.SourceFile = fi.filePath;
				o.FileState= fi.localState;

				// Only the entry flagged by CopyFiles as the requested object is registered as a
				// root item.
				if (fi.rootItem)
					files.RootItems.Add(id);
			}

			JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.ISmFileComponentLinksInternal l = f.FileComponentLinks;
			// Every recorded link becomes one package link.
			foreach(Link k in links.Values)
			{
				JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.ISmFileComponentLinkInternal lk = l.Add();

				lk.ParentId = k.parent;
				lk.ChildId = k.child;
			}

			w.ConvertToIXF((JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter.SmFileComponentsInfoInternal)f,IxfZip);

			return IxfZip;
		}

		/// <summary>
		/// Reads the SERVICE bit flags of the link class and returns true only when neither the
		/// contextual nor the CAD_SCM bit is set.
		/// </summary>
		private bool IsNeedToPassLinkToIxfForUpdateFileCatalog(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession smSession, short linkClassId)
		{
			bool field = true;

			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmRawClass linkClass = (JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmRawClass)smSession.MetaInfo.get_SmClass(linkClassId);
			short serviceType = linkClass.Data.get_ValueAsSmallInt("SERVICE");
			// E.g. if SERVICE has the srvCONTEXTUAL bit set, field is true and the method returns
			// false, so links of that class are skipped.
			field = ((serviceType & (short)SmLinkServices.srvCONTEXTUAL) != 0 || (serviceType & (short)SmLinkServices.srvCAD_SCM) != 0) ? true : false;
			return !field;

		}
		/// <summary>
		/// Parent and child go through GetId, so a child that never reaches AddFile still gets an
		/// id.
		/// </summary>
		private void AddLink(string ParentFileName, string ParentcomponentName, string ChildFileName, string ChildcomponentName)
		{
			string Parent = GetId(ParentFileName,ParentcomponentName);
			string child = GetId(ChildFileName,ChildcomponentName);
			links[Parent+child]= new Link(Parent,child);
		}



		/// <summary>
		/// Copies the files of an object tree into a temporary directory and returns the path of an
		/// iXF package describing them and their links.
		/// </summary>
		public string CopyFiles(
			int objectId,
			short classId,
			string integrationName,			
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session)
		{
			// Clears the per-call state so ids, files and the mapping-format instance come from
			// this call only.
			mapNamesToIds.Clear();
			idCount = 0;
			mappingFormats = JalvoVan.Std.Foundation.Data.Integration.MappingFormats.GetInstance(session);
			this.StartIXF();
			// The copy target, with a trailing backslash so AddFile paths and the DIRECTORY value
			// below line up.
			TemporaryDir = SlashPath(CreateTempDirectory());

            JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil util =
					(JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil)session.GetService(
						"SmUtil.SmSessionUtil");

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmMetaInfo lmInfo = session.MetaInfo;
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObjectStore objectStore = session.ObjectStore;

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject object0 = objectStore.RetrieveObject(classId, objectId);

            SmRecordList opRec = (SmRecordList)session.Engine.CreateObject("SmRecList.SmRecordList", "");




            // Checks run in order, each throwing ApplicationException: missing object, no
            // "CopyFile" operation for the class, then the operation not allowed or not
            // authorized.
            if (object0 == null)
            {
                throw new ApplicationException("Object not found. Class Id: " + classId.ToString(CultureInfo.InvariantCulture) + ", objectId: " + objectId.ToString(CultureInfo.InvariantCulture));
            }

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmOperation op = lmInfo.get_OperationsForClass(classId, false).ItemByName("CopyFile");
            if (op == null)
            {
                throw new ApplicationException("Operation copy file not found for the object." +
                    "Class Id: " + classId.ToString(CultureInfo.InvariantCulture) + ", objectId: " + objectId.ToString(CultureInfo.InvariantCulture));
            }

            if (!util.OperationAllowedOnObjectAndAuthorized(object0, op, false))
            {
                throw new ApplicationException("Copy operation is not allowed or not authorized on object." +
                    "Class Id: " + classId.ToString(CultureInfo.InvariantCulture) + ", objectId: " + objectId.ToString(CultureInfo.InvariantCulture));
            }

            // Operation arguments form a one-record list: the operation id and the target
            // directory, up to 1024 characters.
            opRec.AddHeader("OPERATION_ID", 2, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.smTypeInteger);
            opRec.AddHeader("DIRECTORY", 1024, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.smTypeChar);

            opRec.AddRecord();

            opRec.set_ValueAsSmallInt("OPERATION_ID", 0, op.Id);
            opRec.set_ValueAsString("DIRECTORY", 0, TemporaryDir);

            // Clearing first ensures that the results read after execution come only from this
            // operation.
            session.LastOperationResults.Clear();

            // Runs CopyFile across the object's tree; every object it touched is read back from
            // LastOperationResults.
            util.ExecuteOperationOnObjectTree(object0, op, true, null, opRec);

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmOperationResults rt = session.LastOperationResults;
            SmRecordList rtr = rt.OwnData;

            // Turns the result rows into objects and loads the file name, file id, version,
            // component and state columns in one Refresh before the loop.
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObjects objects = objectStore.ObjectsFromData(rtr, true);
            objects.AddAttributes("CAD_REF_FILE_NAME;TDM_FILE_ID;TDM_FILE_VERSION;TDM_COMPONENT_NAME;STATE");
            objects.Refresh();
            for (int i = 0; i < objects.Count; i++)
            {
                bool isRootItem = false;
                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject obj = objects[i];
                JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecord rd = obj.Data;
                // The entry whose object and class ids equal the requested ones is the package
                // root; e.g. objectId 42 with classId 7 marks only that row.
                if (objectId == rd.get_ValueAsInteger("OBJECT_ID") && classId == rd.get_ValueAsInteger("CLASS_ID"))
                {
                    isRootItem = true;
                }
                String fileName = rd.get_ValueAsString("CAD_REF_FILE_NAME");
                 String componentName = rd.get_ValueAsString("TDM_COMPONENT_NAME");
                  AddFile(fileName,rd.get_ValueAsString("TDM_FILE_ID"),componentName,rd.get_ValueAsInteger("TDM_FILE_VERSION"),
                     isRootItem, rd.get_ValueAsInteger("STATE"));

               

                // Both link passes use the same file name and component as the parent, so their
                // links point at this file's id.
                this.AddHirachicalLinksForObject(session, obj, fileName, componentName);
                this.AddContextualLinksForObject(session, obj, fileName, componentName);
            }
            return ConvertToIxf();
        }



		/// <summary>
		/// Add links that are classified as Hierarchical
		/// </summary>
		/// <param name="session"></param>
		/// <param name="smObject"></param>
		private void AddHirachicalLinksForObject(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession session, JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject smObject, string parentFileName, string parentcomponentName)
		{
			// Clones first, then adds a link for each engineering-class item among the retrieved
			// children, using that child's file name and component as the link target.
			smObject = smObject.Clone();


			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmCompositeObjects children = smObject.RetrieveChildrenAndLinks(null).Clone();
			if (children != null)
			{
				for (int i=0; i<children.Count; i++)
				{
					JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmCompositeObject cliid = children[i];
					for(int j=0; j<cliid.Count; j++)
					{
						JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject child = cliid.ItemByIndex(j);
						child = child.Clone();

						JalvoVan.Std.Interop.JalvoVan.SmApplic.ClassTypeEnum classType = child.SmClass.ClassType;
						// Other class types in the composite objects (such as the link records)
						// are skipped, so only file-bearing objects become link targets.
						if (classType == JalvoVan.Std.Interop.JalvoVan.SmApplic.ClassTypeEnum.ctENGINEERING_CLASS)
						{
							child.Retrieve();
							AddLink(parentFileName,parentcomponentName,child.Data.get_ValueAsString("CAD_REF_FILE_NAME"),child.Data.get_ValueAsString("TDM_COMPONENT_NAME"));
						}
					}
				}
			}
		}


		/// <summary>
		/// Add links that are classified as Contextual
		/// </summary>
		/// <param name="session"></param>
		/// <param name="smObject"></param>
		private void AddContextualLinksForObject(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession session, JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject smObject, string parentFileName, string parentcomponentName)
		{
			// Walks the general link classes of the object's class and adds links only for those
			// that pass IsNeedToPassLinkToIxfForUpdateFileCatalog.
			smObject = smObject.Clone();

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClasses smClasses = smObject.SmClass.GeneralLinks.Classes;
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmCompositeObjects children = smObject.RetrieveChildrenAndLinks(null).Clone();
            for (int j = 0; j < smClasses.Count; j++)
            {
 
                short linkClassId = smClasses[j].ClassId;
                // Despite the variable name, true here means the class has neither the contextual
                // nor the CAD_SCM service bit.
                bool haveContextualLinkClasses = IsNeedToPassLinkToIxfForUpdateFileCatalog(session, linkClassId);

                if (haveContextualLinkClasses)
                {

                    JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmQueryDefinition queryDef = smObject.ObjectStore.NewQueryDefinition();
                    // A fresh query per link class limits the retrieval to that one class in role
                    // "L".
                    queryDef.Roles.Add(linkClassId, "L");
                    children = smObject.RetrieveRelationsAndLinks(queryDef);

                    if (children != null)
                    {
                        for (int i = 0; i < children.Count; i++)
                        {
                            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmCompositeObject cliid = children[i];
                            for (int k = 0; k < cliid.Count; k++)
                            {
                                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject child = cliid.ItemByIndex(k);
                                child = child.Clone();
                              
                                JalvoVan.Std.Interop.JalvoVan.SmApplic.ClassTypeEnum classType = child.SmClass.ClassType;
                                // As in the hierarchical pass, only engineering-class objects are
                                // retrieved and linked.
                                if (classType == JalvoVan.Std.Interop.JalvoVan.SmApplic.ClassTypeEnum.ctENGINEERING_CLASS)
                                {
                                    child.Retrieve();
                                     string family = child.Data.get_ValueAsString("CAD_REF_FILE_NAME");
  									 string subFamily =  child.Data.get_ValueAsString("TDM_COMPONENT_NAME");
                                    
                                    AddLink(parentFileName, parentcomponentName,family,subFamily);
                                }
                            }
                        }
                    }
                }
            }
        }


		/// <summary>
		/// Returns a one-record list holding the class id and object id of the revision before the
		/// one matching fileId and componentName.
		/// </summary>
		public JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmRecordList GetPreviousRevision(
			string fileId,
			string componentName,
			string integrationBehavior,
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session)
		{
			JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmRecordList result = new JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecordListClass();
			result.AddHeader("CLASS_ID",0,JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.smTypeInteger);
			result.AddHeader("OBJECT_ID",0,JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.smTypeLargeInt);
			// The single record is filled by column index below: column 0 is CLASS_ID, column 1 is
			// OBJECT_ID.
			result.AddRecord();



			JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil util =
				(JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil)session.GetService(
				"SmUtil.SmSessionUtil");

			// An unknown integration behavior, a missing object, or fewer than two revisions each
			// throw ApplicationException.
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassMechanism classMechanism = session.MetaInfo.ClassMechanismByName[integrationBehavior];
			if (classMechanism==null)
			{
				throw new ApplicationException("Integration behavior not found: " + integrationBehavior);
			}
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject obj = util.GetObjectByFileIdentityAndComponent(
				fileId, componentName, classMechanism, null);
			if (obj==null)
			{
				throw new ApplicationException("Object not found. fileId: " + fileId + ", componentName: " + componentName
					+ ", integrationBehavior: " + integrationBehavior);
			 }

            // Row 1 of the history-sorted revisions is used as the previous revision, so at least
            // two rows are needed.
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObjects all = obj.RetrieveAllRevisionsSortedByHistory(null);
			if (all.Count<2)
			{
				throw new ApplicationException("Object has now previous revisions. fileId: " + fileId + ", componentName: " + componentName
					+ ", integrationBehavior: " + integrationBehavior);
			}

			// E.g. with three revisions sorted by history, the values come from the second row,
			// index 1.
			result.set_ValueAsSmallIntByIndex(0,0,all.Data.get_ValueAsSmallInt("CLASS_ID",1));
			result.set_ValueAsIntegerByIndex(1,0,all.Data.get_ValueAsInteger("OBJECT_ID",1));

			return result;
		}

		/// <summary>
		/// Fills a new record list with the mapping formats of the named integration.
		/// </summary>
		public JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmRecordList GetMappingFormats(
			string integrationName,
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session)
		{
 
			JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecordList result = new JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecordListClass();

			JalvoVan.Std.Foundation.Data.Integration.IntegrationMappingFormats i =
				JalvoVan.Std.Foundation.Data.Integration.IntegrationMappingFormats.GetMappingFormats(
				integrationName, session);

			// A null result for the integration name becomes an ApplicationException.
			if (i == null)
			{
				throw new ApplicationException("Failed to retrive mapping formats.");
			}

			i.GetMappingFormatsForClient(result);

			return result;
		}
	}
}
