/*
 * Rewrites published files so the file names they reference become the values stored for those
 * names in vaultIdTable. Two methods parse the bytes as XML, change element text or the leading
 * stylesheet instruction, and serialize the result through toString. The other two splice strings
 * directly. Every method turns the input into text with bytesToString and back with stringToBytes,
 * so input and output share one encoding. In the splicing paths, a name missing from the table
 * becomes the text null.
 */
using System;
using System.Text;
using java.util;
using org.w3c.dom;
using com.quavanex.catjsystem;
using com.quavanex.xmlparser.xmlutils;

namespace com.quavanex.enovwebpublishservlet
{
	public partial class ENOVWebPublish : CATServlet
	{
		private static string utf8="utf-8";
		private const int ANNOTATION=1;
		private const int PUBLISH=2;
		private const int BOOKMARK=3;
		/// <summary>
		/// These equal the W3C DOM node type codes that getNodeType returns.
		/// </summary>
		private const int ELEMENT_NODE=1;
		private const int PROCESSING_INSTRUCTION_NODE=7;

		private string DOCID="";
		private string WSID="";
		private com.quavanex.catjwsinfra.SessionToken session=null;

		/// <summary>
		/// Sets the first child of every version element and every toolbars element to the table
		/// value for one fixed key, so all matches of a tag get the same value. Each matched
		/// element needs a first child, because it is used without a check.
		/// </summary>
		public virtual sbyte[] chgENOVWebProperties(Hashtable vaultIdTable, sbyte[] fileStream)
		{
			string fileStreamStr=bytesToString(fileStream);
			Document doc=parse(fileStreamStr);
			if(doc!=null){
				NodeList versionList=doc.getElementsByTagName("ENOVIAWebVersion");
				int size=versionList.getLength();
				for(int i=0;i<size;i++)
				{
					Node node=versionList.item(i);
					Node childNode=node.getFirstChild();
					childNode.setNodeValue((string)vaultIdTable.get("ENOVIAWebViewerVersion.txt"));
				}
				NodeList toolbarsList=doc.getElementsByTagName("ENOVIAWebViewerToolbars");
				size=toolbarsList.getLength();
				for(int i=0;i<size;i++)
				{
					Node node=toolbarsList.item(i);
					Node childNode=node.getFirstChild();
					childNode.setNodeValue((string)vaultIdTable.get("ENOVIAWebToolbars.xml"));
				}
			}
			// When parsing fails, doc is null and only the XML declaration is serialized.
			return stringToBytes(toString(doc));
		}

		/// <summary>
		/// Rewrites the stylesheet href in the document's leading instruction and the Path values
		/// under Image and Viewer elements, then puts the rewritten instruction back into the
		/// serialized text.
		/// </summary>
		public virtual sbyte[] ChangePublishSrc(Hashtable vaultIdTable,sbyte[] fileStream){
			string actualfile=null;

			string fileStreamStr=bytesToString(fileStream);
			Document doc=parse(fileStreamStr);
			if(doc!=null){
				// Only the document's first child is examined, so an instruction that follows
				// another node is not rewritten.
				Node root=doc.getFirstChild();
				int type=root.getNodeType();
				if(type==PROCESSING_INSTRUCTION_NODE)
				{
					ProcessingInstruction pi=null;
					if(root is ProcessingInstruction)
					{
						pi=(ProcessingInstruction)root;
						string data=pi.getData();
						string search="href=\"";
						string target="\"";
						string chgsrc="\\";
						// Example: with data type="text/xsl" href="dir\view.xsl", actualfile keeps
						// everything up to and including href=", oldsrc is dir\view.xsl up to the
						// last quote, and file is view.xsl after the last backslash. With no
						// backslash, LastIndexOf gives -1, so the whole oldsrc is the key.
						int begin=data.LastIndexOf(search,StringComparison.Ordinal)+search.Length;
						actualfile=data.Substring(0, begin);
						string oldsrc=data.Substring(begin,data.LastIndexOf(target,StringComparison.Ordinal)-begin);
						string file=oldsrc.Substring(oldsrc.LastIndexOf(chgsrc,StringComparison.Ordinal)+1);
						// A missing key writes null into the href.
						actualfile=actualfile+(vaultIdTable.get(file) ?? "null")+"\"";
						pi.setData(actualfile);
					}
				}
				NodeList imageList=doc.getElementsByTagName("Image");
				chgRepresentationPath(imageList,vaultIdTable);
				NodeList viewerList=doc.getElementsByTagName("Viewer");
				chgRepresentationPath(viewerList,vaultIdTable);
			}
			string docBuf=toString(doc);
			// The serialized output comes without the leading instruction, so it is inserted again
			// just before <Publish. A document without a <Publish element is left as it is.
			int publishAt=docBuf.IndexOf("<Publish",StringComparison.Ordinal);
			// When the document has no stylesheet instruction, actualfile is still null and no
			// instruction is written.
			if(actualfile!=null && publishAt>=0){
				string beforePublish=docBuf.Substring(0,publishAt);
				string fromPublish=docBuf.Substring(publishAt);
				docBuf=beforePublish+"<?xml-stylesheet "+actualfile+"?>"+fromPublish;
			}
			return stringToBytes(docBuf);
		}

		/// <summary>
		/// Replaces the first occurrence of the jar name and then the last remaining one, so with
		/// three occurrences the middle one stays. It then replaces the first properties path. The
		/// text must contain both strings, since each first splice takes its bounds from IndexOf.
		/// </summary>
		public virtual sbyte[] chgJavaScript(Hashtable vaultIdTable, sbyte[] fileStream)
		{
			string fileStreamStr=bytesToString(fileStream);
			string code="ENOVIAWebViewer.jar";
			string CodeAttach_Before=fileStreamStr.Substring(0,fileStreamStr.IndexOf(code,StringComparison.Ordinal));
			Console.WriteLine(CodeAttach_Before);
			string CodeAttach_After=fileStreamStr.Substring(fileStreamStr.IndexOf(code,StringComparison.Ordinal)+code.Length);
			Console.WriteLine(CodeAttach_After);
			fileStreamStr=CodeAttach_Before+(vaultIdTable.get(code) ?? "null")+CodeAttach_After;
			Console.WriteLine(fileStreamStr);
			code="ENOVIAWebViewer.jar";
			// Replaces the last remaining occurrence. If the first pass removed the only one, this
			// step is skipped.
			if(fileStreamStr.LastIndexOf(code,StringComparison.Ordinal)>=0){
				CodeAttach_Before=fileStreamStr.Substring(0,fileStreamStr.LastIndexOf(code,StringComparison.Ordinal));
				CodeAttach_After=fileStreamStr.Substring(fileStreamStr.LastIndexOf(code,StringComparison.Ordinal)+code.Length);
				fileStreamStr=CodeAttach_Before+(vaultIdTable.get(code) ?? "null")+CodeAttach_After;
			}

			// The search includes the ./ prefix but the lookup key drops it, so the prefix
			// disappears from the output.
			code="./ENOVIAWebProperties.xml";
			CodeAttach_Before=fileStreamStr.Substring(0,fileStreamStr.IndexOf(code,StringComparison.Ordinal));
			Console.WriteLine(CodeAttach_Before);
			CodeAttach_After=fileStreamStr.Substring(fileStreamStr.IndexOf(code,StringComparison.Ordinal)+code.Length);
			Console.WriteLine(CodeAttach_After);
			fileStreamStr=CodeAttach_Before+(vaultIdTable.get("ENOVIAWebProperties.xml") ?? "null")+CodeAttach_After;
			Console.WriteLine(fileStreamStr);
			return stringToBytes(fileStreamStr);
		}

		/// <summary>
		/// Puts the table values for the page name and then the XML name in place of the first
		/// occurrence of each, and both must appear in the text.
		/// </summary>
		public virtual sbyte[] chgENOVWebProperties1(Hashtable vaultIdTable, sbyte[] fileStream)
		{
			string fileStreamStr=bytesToString(fileStream);

			string html="ENOVIAWeb.html";
			string HtmlAttach_Before=fileStreamStr.Substring(0,fileStreamStr.IndexOf(html,StringComparison.Ordinal));
			Console.WriteLine(HtmlAttach_Before);
			string HtmlAttach_After=fileStreamStr.Substring(fileStreamStr.IndexOf(html,StringComparison.Ordinal)+html.Length);
			Console.WriteLine(HtmlAttach_After);
			fileStreamStr=HtmlAttach_Before+(vaultIdTable.get(html) ?? "null")+HtmlAttach_After;
			Console.WriteLine(fileStreamStr);
			html="ENOVIAWeb.xml";
			HtmlAttach_Before=fileStreamStr.Substring(0,fileStreamStr.IndexOf(html,StringComparison.Ordinal));
			Console.WriteLine(HtmlAttach_Before);
			HtmlAttach_After=fileStreamStr.Substring(fileStreamStr.IndexOf(html,StringComparison.Ordinal)+html.Length);
			Console.WriteLine(HtmlAttach_After);
			fileStreamStr=HtmlAttach_Before+(vaultIdTable.get(html) ?? "null")+HtmlAttach_After;
			Console.WriteLine(fileStreamStr);

			return stringToBytes(fileStreamStr);
		}

		/// <summary>
		/// For each node in list, looks only at its direct element children whose name attribute is
		/// Path. It replaces their first child's value with the table value keyed by the text after
		/// the last slash. For example, dir/sub/view.png is looked up as view.png, and a value
		/// without a slash is used whole.
		/// </summary>
		public virtual void chgRepresentationPath(NodeList list, Hashtable vaultIdTable){
			int size=list.getLength();
			for(int i=0;i<size;i++){
				Node node=list.item(i);
				NodeList nodeList=node.getChildNodes();
				int num=nodeList.getLength();
				for(int j=0;j<num;j++){
					Node childNode=nodeList.item(j);
					int type=childNode.getNodeType();
					if(type==ELEMENT_NODE){
						Element ele=(Element)childNode;
						if("Path".Equals(ele.getAttribute("name"))){
							string search="/";
							Node pathText=ele.getFirstChild();
							string perforcepath=pathText.getNodeValue();
							Console.WriteLine("Path="+perforcepath);
							string path=perforcepath.Substring(perforcepath.LastIndexOf(search,StringComparison.Ordinal)+1);
							Console.WriteLine("Name="+path);
							pathText.setNodeValue((string)vaultIdTable.get(path));
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the whole document through XMLWriter into an in-memory byte stream and returns it
		/// as text, which callers re-encode with stringToBytes.
		/// </summary>
		public virtual string toString(Document doc)
		{
			java.io.ByteArrayOutputStream outStr = new java.io.ByteArrayOutputStream();
			XMLWriter writer = new XMLWriter(outStr);
			writer.print(doc);
			return outStr.ToString();
		}

		/// <summary>
		/// Buffer.BlockCopy copies bits unchanged, so sbyte -61 becomes byte 195. The text is then
		/// decoded with Encoding.Default, whose code page depends on runtime and system.
		/// </summary>
		private static string bytesToString(sbyte[] bytes)
		{
			byte[] buffer=new byte[bytes.Length];
			Buffer.BlockCopy(bytes,0,buffer,0,bytes.Length);
			return Encoding.Default.GetString(buffer);
		}

		/// <summary>
		/// Encodes with the same Encoding.Default as bytesToString and reinterprets each byte, so
		/// 195 becomes -61.
		/// </summary>
		private static sbyte[] stringToBytes(string str)
		{
			byte[] buffer=Encoding.Default.GetBytes(str);
			sbyte[] bytes=new sbyte[buffer.Length];
			Buffer.BlockCopy(buffer,0,bytes,0,buffer.Length);
			return bytes;
		}
	}
}
