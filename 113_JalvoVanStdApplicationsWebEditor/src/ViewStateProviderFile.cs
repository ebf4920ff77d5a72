/*
 * Stores page view state as files on disk, with one subdirectory per session under a temporary
 * directory read from configuration. SavePageState and LoadPageState both find their file through
 * GetViewStateFilePath, which creates the root and the current session's subdirectory when they
 * are missing, so both need a current request with a session. LosFormatter writes and reads the
 * file's content. The static delete methods remove the whole root or one session's subdirectory.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using JalvoVan.Std.Foundation;
using System.Web.Security;
using System.Web.Configuration;

namespace JalvoVan.Std.Applications.WebEditor.Providers.ViewState
{
	/// <summary>
	/// Summary description for ViewStateProviderFile.
	/// </summary>
	public class ViewStateProviderFile : ViewStateProviderBase
	{
        /// <summary>
        /// Name of the folder under the configured temporary directory that holds all view state
        /// files.
        /// </summary>
        public const string TempViewStateDirName = "TempViewStateFiles";

        private static string m_tempViewStateDirPath;
        /// <summary>
        /// Built on first use from the temporaryDirectory entry of the lifeCycle configuration and
        /// cached in a static field shared by every instance; an empty cached value is built again.
        /// </summary>
        public static string TempViewStateDirPath
        {
            get 
            {
                if (string.IsNullOrEmpty(m_tempViewStateDirPath))
                {
                    Configuration config = Configuration.GetInstance(null);
                    string temporaryDirPath = (config["jalvovan.std.lifeCycle.config", "temporaryDirectory"] as string);

                    m_tempViewStateDirPath = Path.Combine(temporaryDirPath, TempViewStateDirName);
                }
                return m_tempViewStateDirPath;
            }
        }

        /// <summary>
        /// Removes the root with every session subdirectory in it. A missing root is not an error,
        /// and a failed delete is rethrown as a plain Exception that carries the original.
        /// </summary>
        public static void DeleteTempViewStateDir()
        {
            DirectoryInfo tempViewStateDirInfo = new DirectoryInfo(TempViewStateDirPath);
            if (tempViewStateDirInfo.Exists)
            {
                try
                {
                    tempViewStateDirInfo.Delete(true /*Recursive*/);
                }
                catch (Exception e)
                {
                    throw new Exception(
                        "Can not delete the ViewState directory :" + TempViewStateDirPath + " - " + e);
                }
            }
        }

        /// <summary>
        /// Removes only the subdirectory named by the given session ID and does nothing if it does
        /// not exist.
        /// </summary>
        public static void DeleteTempViewStateSessionDir(string sessionID)
        {
            string sessionDirPath = Path.Combine(TempViewStateDirPath, sessionID);
            DirectoryInfo sessionDirectoryInfo = new DirectoryInfo(sessionDirPath);
            if (sessionDirectoryInfo.Exists)
            {
                try
                {
                    sessionDirectoryInfo.Delete(true /*Recursive*/);
                }
                catch (Exception e)
                {
                    throw new Exception(
                        "Can not delete the ViewState directory :" + TempViewStateDirPath + " - " + e);
                }
            }
        }

        public override void SavePageState(string name, object viewState)
        {
            // A null view state writes nothing and leaves any earlier file for this name in place.
            if (viewState != null)
            {

                string viewStateFilePath = GetViewStateFilePath(name);

                LosFormatter serializer = new LosFormatter();
                // This StreamWriter constructor creates the file or overwrites an existing one, so
                // each save replaces the earlier state.
                StreamWriter serializationStream = new StreamWriter(viewStateFilePath);

                try
                {
                    try
                    {
                        serializer.Serialize(serializationStream, viewState);
                    }
                    catch (Exception e)
                    {
                        throw new HttpException("The View State is invalid or corrupted : " + e.ToString());
                    }
                }
                finally
                {

                    serializationStream.Flush();
                    serializationStream.Close();
                }
            }

        }

        public override object LoadPageState(string name)
        {
            object viewState = null;

            string viewStateFilePath = GetViewStateFilePath(name);

            // A name that was never saved, or was saved only with null, gives null rather than an
            // error.
            if (File.Exists(viewStateFilePath))
            {
                StreamReader deserializationStream = new StreamReader(viewStateFilePath);
                // The whole file is read into one string because LosFormatter deserializes from
                // the text it wrote.
                string input = deserializationStream.ReadToEnd();

                try
                {

                    LosFormatter formatter = new LosFormatter();

                    viewState = formatter.Deserialize(input);


                }
                catch (Exception e)
                {
                    throw new HttpException("The View State is invalid or corrupted : " + e.ToString());
                }
                finally
                {

                    deserializationStream.Close();
                }

            }

            return viewState;
        }


        /// <summary>
        /// Builds root/sessionID/name#page.vs, where page is the request path's file name without
        /// its extension. For example, name "edit" on request "/admin/page.aspx" gives
        /// "edit#page.vs" in the session's folder.
        /// </summary>
        private string GetViewStateFilePath(string name)
        {
            HttpRequest Request = HttpContext.Current.Request;

            string strFileExt = "#" + System.IO.Path.GetFileNameWithoutExtension(Request.Path).Replace(@"/", @"-") + ".vs";
            DirectoryInfo tempViewStateDirectoryInfo = new DirectoryInfo(TempViewStateDirPath);
            if (!tempViewStateDirectoryInfo.Exists)
            {
                try
                {
                    tempViewStateDirectoryInfo.Create();
                }
                catch (Exception e)
                {
                    throw new Exception("Can not create temp directory :" + TempViewStateDirPath + " - " + e);
                }
            }
            // Only the Name of the returned directory is used, and it is joined back onto the
            // cached root path.
            DirectoryInfo sessionViewStateSubDirectoryInfo = GetSubDirectoryForSession(tempViewStateDirectoryInfo);
            string sessionViewStateSubDirPath = Path.Combine(TempViewStateDirPath, sessionViewStateSubDirectoryInfo.Name);
            return Path.Combine(sessionViewStateSubDirPath, name + strFileExt);
        }


        /// <summary>
        /// Searches the parent's subdirectories for one named exactly as the current session ID and
        /// creates it under the root if none is found. Returns null only when the parent is null.
        /// </summary>
        private DirectoryInfo GetSubDirectoryForSession(DirectoryInfo parentDirectoryInfo)
        {
            DirectoryInfo result = null;
            if (parentDirectoryInfo != null)
            {
                string sessionID = HttpContext.Current.Session.SessionID.ToString();
                DirectoryInfo[] subDirs = parentDirectoryInfo.GetDirectories();
                foreach (DirectoryInfo subDir in subDirs)
                {
                    if (subDir.Name == sessionID)
                    {
                        result = subDir;
                    }
                }

                if (result == null)
                {
                    string path = Path.Combine(TempViewStateDirPath, sessionID);
                    result = new DirectoryInfo(path);
                    try
                    {
                        result.Create();
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Can not create session directory :" + path + " - " + e);
                    }
                }
            }
            return result;
        }
    }
}
