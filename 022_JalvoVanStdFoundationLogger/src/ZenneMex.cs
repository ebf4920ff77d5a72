/*
 * Sends log messages to one output target chosen by the XML configuration, after filtering them by
 * level and by context name. The ZenneMex constructor passes the XML to its base and then runs
 * Init. Init reads an on/off flag for each of the four levels, then the context filter, then the
 * name of the active appender, and builds that appender. Each Log overload checks the level flag,
 * the appender's IsActive and the context filter before it formats and writes anything.
 */
namespace JalvoVan.Std.Foundation.Logger{using System;using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;using System.Globalization;using System.Xml;
/// <summary>
/// An empty log name or source name leaves the appender inactive with m_log null. ZenneMex checks
/// IsActive before every Write, so Write is not reached in that case.
/// </summary>
internal class EventLogAppender:IAppender {private readonly bool m_isActive; private readonly EventLog m_log; public bool IsActive {get { return m_isActive;}}public EventLogAppender(string logName,string sourceName) {if (logName==""||sourceName==""){ m_isActive=false; return;}
// The source is registered under logName only when it does not exist yet.
if (!EventLog.SourceExists(sourceName)) {EventLog.CreateEventSource(sourceName,logName);}m_log=new EventLog(); m_log.Source=sourceName; m_isActive=true;
}public void Write(string message,LogTypes logType,Context context) {EventLogEntryType type;switch(logType) {case LogTypes.Debug: type=EventLogEntryType.Information; break;
// Debug has no event log entry type of its own, so it is written as Information, as are any
// unlisted values.
case LogTypes.Error: type=EventLogEntryType.Error; break;case LogTypes.Information: type=EventLogEntryType.Information;break;
case LogTypes.Warning: type=EventLogEntryType.Warning; break;default: type=EventLogEntryType.Information; break;
}string output=string.Format("Context: {0}, Level: {1}, Message: {2}",context.Name,logType,message);m_log.WriteEntry(output,type);
}}public class ZenneMex:BaseLogger {private IsContextFiltered isIncluded; 
/// <summary>
/// Overloads without a context use this one, so the context filter is applied to the name
/// "Default".
/// </summary>
private bool m_contextsEnabled;private List<string> m_contextsList;private IAppender appender;private readonly Context m_defaultContext=new Context("Default");
private bool m_logTypeDebug; private bool m_logTypeWarning; private bool m_logTypeError; private bool m_logTypeInformation; 
/// <summary>
/// The order matters: level flags, then contexts, then the appender name. A missing node gives a
/// NullReferenceException, and a bad boolean gives a FormatException; both are rethrown as
/// ApplicationException.
/// </summary>
public ZenneMex(string xmlConfig):base(xmlConfig) {Init();}private void Init() {string activeAppenderName;try{SetLoggerTypesActivations();
SetContextsActivation(); XmlNode appenderNameNode=m_xmlConfig.SelectSingleNode("ZenneMex/Output/ActiveAppenderName");
activeAppenderName=appenderNameNode.InnerXml;}catch (Exception e) {throw new ApplicationException("Configuration file error.\n"+"Exception: "+e.Message);}
// This second try also catches the ApplicationExceptions thrown by the Custom check and by the
// default case. Their messages are nested inside the "Error reading information for appender"
// text.
try{switch(activeAppenderName) {case "EventLog": XmlNode LogNameNode=m_xmlConfig.SelectSingleNode("ZenneMex/Output/Appender[@name='"+activeAppenderName+"']/Parameter[@name='LogName']");
XmlNode SourceNameNode=m_xmlConfig.SelectSingleNode("ZenneMex/Output/Appender[@name='"+activeAppenderName+"']/Parameter[@name='SourceName']"); string logName=
LogNameNode.InnerXml;string sourceName=SourceNameNode.InnerXml;appender=new EventLogAppender(logName,sourceName);break;case "File":
XmlNode FilenameNode=m_xmlConfig.SelectSingleNode("ZenneMex/Output/Appender[@name='"+activeAppenderName+"']/Parameter[@name='Filename']");
string filename=FilenameNode.InnerXml; appender=new FileAppender(filename); break;case "OutputDebugString":appender=new OutputDebugStringAppender();
break; case "Custom":string module=m_xmlConfig.SelectSingleNode("ZenneMex/Output/Appender[@name='"+activeAppenderName+"']/Parameter[@name='Module']").InnerXml;
string @class=m_xmlConfig.SelectSingleNode("ZenneMex/Output/Appender[@name='"+activeAppenderName+"']/Parameter[@name='Class']").InnerXml;
// The binder gets the Module value first and is then asked for an object of the Class value.
IAssemblyBinder ab=new AssemblyBinder(); ab.SetAssemblyInstance(module);object customAppender;ab.GetObjectFromAssembly(@class,out customAppender,null);
// A class that does not implement IAppender is rejected here as a configuration error.
appender=customAppender as IAppender; if (appender==null) throw new ApplicationException("Custom appender class does not implement IAppender."); break;default: throw new ApplicationException("Invalid ActiveAppenderName. Check configuration.");
}}catch (Exception e) {throw new ApplicationException("Configuration file error.\n"+ "Error reading information for appender.\nException: "+ e.Message);
}}private void SetLoggerTypesActivations() {XmlNode node;node=m_xmlConfig.SelectSingleNode("ZenneMex/Type[@Level='Debug']");
// Convert.ToBoolean accepts "true" or "false" in any letter case; other text throws, and Init
// wraps that.
m_logTypeDebug=Convert.ToBoolean(node.Attributes["Enabled"].Value);
node=m_xmlConfig.SelectSingleNode("ZenneMex/Type[@Level='Warning']");
m_logTypeWarning=Convert.ToBoolean(node.Attributes["Enabled"].Value);
node=m_xmlConfig.SelectSingleNode("ZenneMex/Type[@Level='Error']");
m_logTypeError=Convert.ToBoolean(node.Attributes["Enabled"].Value);
node=m_xmlConfig.SelectSingleNode("ZenneMex/Type[@Level='Information']");
m_logTypeInformation=Convert.ToBoolean(node.Attributes["Enabled"].Value);}private void SetContextsActivation() {XmlNode contextsNode=m_xmlConfig.SelectSingleNode("ZenneMex/Contexts");
// When IncludesList is true, the listed contexts are the only ones logged; when it is false, the
// listed contexts are the ones suppressed.
bool ctxIncludesList=Convert.ToBoolean(contextsNode.Attributes["IncludesList"].Value);if (ctxIncludesList) {isIncluded=IncludesContextHandler;
}else {isIncluded=ExcludesContextHandler;}m_contextsEnabled=Convert.ToBoolean(contextsNode.Attributes["Enabled"].Value);
// The list is sorted because both handlers look names up with BinarySearch. A null node list turns
// filtering off.
if (m_contextsEnabled==true) {m_contextsList=new List<string>();XmlNodeList contexts=m_xmlConfig.SelectNodes("ZenneMex/Contexts/Context");
if (contexts!=null) {foreach (XmlNode context in contexts) {m_contextsList.Add(context.Attributes["name"].Value);}m_contextsList.Sort();
}else {m_contextsEnabled=false;}}}private bool IncludesContextHandler(string contextName) {bool result=true;if (m_contextsEnabled) {
// When filtering is off, every context passes both handlers. With the list {"Db","Net"}, include
// mode passes "Db" and drops "Ui"; exclude mode does the reverse.
result=(m_contextsList.BinarySearch(contextName)>=0)?true:false;}return result;}private bool ExcludesContextHandler(string contextName) {
bool result=true;if (m_contextsEnabled) {result=(m_contextsList.BinarySearch(contextName)<0)?true:false;}return result;}private bool IsLoggerEnabledForType(LogTypes type) {
// A LogTypes value not listed here returns false, so it is never logged.
switch (type) {case LogTypes.Debug: return m_logTypeDebug;case LogTypes.Warning: return m_logTypeWarning;case LogTypes.Error: return m_logTypeError;
// The current culture is used, so under a German culture a parameter of 1.5 prints as "1,5".
case LogTypes.Information: return m_logTypeInformation;}return false;}private static string Format(string message,object[] parameters){ return string.Format(CultureInfo.CurrentCulture,
message,parameters);}public override void Log(LogTypes type,string message) {if ((!IsLoggerEnabledForType(type))||(!appender.IsActive)||(!isIncluded(m_defaultContext.Name))) return;
// The context test runs last, so it is reached only for an enabled level and an active appender.
appender.Write(message,type,m_defaultContext);}public override void Log(LogTypes type,string message,Context context) {if ((!IsLoggerEnabledForType(type))||(!appender.IsActive)||(!isIncluded(context.Name))) return;
appender.Write(message,type,context);}public override void Log(LogTypes type,string message,object[] parameters) {if ((!IsLoggerEnabledForType(type))||(!appender.IsActive)||(!isIncluded(m_defaultContext.Name))) return;
string output=Format(message,parameters);appender.Write(output,type,m_defaultContext);}public override void Log(LogTypes type,string message,Context context,object[] parameters) {
if ((!IsLoggerEnabledForType(type))||(!appender.IsActive)||(!isIncluded(context.Name))) return;string output=Format(message,parameters);
appender.Write(output,type,context);}public override void Log(LogTypes type,string message,ILoggable loggedDataObject) {if ((!IsLoggerEnabledForType(type))||(!appender.IsActive)||(!isIncluded(m_defaultContext.Name))) return;
// The object's string form is used as argument {0} in the message.
string output=Format(message,new object[] {loggedDataObject.GetLoggedDataAsString()});appender.Write(output,type,m_defaultContext);}public override void Log(LogTypes type,string message,ILoggable loggedDataObject,Context context) {
if ((!IsLoggerEnabledForType(type))||(!appender.IsActive)||(!isIncluded(context.Name))) return;
string output=Format(message,new object[] {loggedDataObject.GetLoggedDataAsString()});appender.Write(output,type,context);
}public override bool IsLoggingEnabled(LogTypes type) {if ((IsLoggerEnabledForType(type))&&(appender.IsActive)) {return true;
}return false;}public override bool IsLoggingEnabled(LogTypes type,Context context){return ((IsLoggingEnabled(type))&&(isIncluded(context.Name)));
}private delegate bool IsContextFiltered(string contextName);}public interface IAppender {bool IsActive {get;}
/// <summary>
/// ZenneMex calls Write only while IsActive is true.
/// </summary>
void Write(string message,LogTypes logType,Context context);}public class OutputDebugStringAppender:IAppender {
/// <summary>
/// This appender always reports itself active.
/// </summary>
[DllImport("Kernel32.dll",EntryPoint="OutputDebugString")] public static extern void OutputDebugString(string message); public bool IsActive {get { return true;}
}public void Write(string message,LogTypes logType,Context context) {string output=DateTime.Now+"\t"+context.Name+"\t"+logType+"\t"+message;
// The output is tab-separated: DateTime.Now in its current-culture text form, then the context
// name, the level name and the message.
OutputDebugString(output);}}}
