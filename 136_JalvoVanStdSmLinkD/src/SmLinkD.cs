/*
 * Parses command-line arguments into a source path, target, action and overwrite flag, then either
 * calls JunctionPoint to create, delete or check a junction, or prints help. The constructor runs
 * SetParams, so parsing happens once and any argument-count error is thrown before DoAction can
 * run. DoAction then switches on the stored Action string, and the empty action and both overwrite
 * flags all lead to Create. Meaning depends on position and count: the first argument is always
 * the source unless it is the lone "/?", the second is an action or a target, and the third can
 * only be an overwrite flag.
 */
using System;
using System.IO;

namespace JalvoVan.Std.SmLinkD
{
    public class SmLinkD
    {
        /// <summary>
        /// The switch statements match these strings exactly and case-sensitively, so "/DELETE" as
        /// a second argument becomes a target and "/Overwrite=false" as a third argument is
        /// ignored.
        /// </summary>
        private const string ACTION_DELETE = "/delete";
        private const string ACTION_EXISTS = "/exists";
        private const string ACTION_HELP = "/?";
        private const string ACTION_CREATE_AND_OVERWRITE = "/overwrite=true";
        private const string ACTION_CREATE_AND_NOTOVERWRITE = "/overwrite=false";
        /// <summary>
        /// The empty action is the starting value and means create; it stays set whenever no action
        /// token is recognised.
        /// </summary>
        private const string ACTION_NONE = "";

        private string source = string.Empty;
        private string target = string.Empty;
        private string action = ACTION_NONE;
        /// <summary>
        /// Starts true, and only an exact "/overwrite=false" third argument turns it off, so every
        /// other create path overwrites.
        /// </summary>
        private bool overwrite = true;

        /// <summary>
        /// Printed only when "/?" is the sole argument; in any other position "/?" is taken as a
        /// source or target path.
        /// </summary>
        private const string HELP_STR =
"Links (creates junction point) an NTFS directory to a target valid object name in Windows 2000.\r\n\r\n"
+ "USAGE:\r\nJalvoVan.Std.SmLinkD Source [[Target] [/overwrite=false|true]] [/delete] [/exists]\r\n\r\n"
+ "  Source             - The source directory path.\r\n\r\n"
+ "  Source Target      - Links (creates junction point) source directory to Target directory or a\r\n"
+ "                       Windows 2000 device or any valid Windows 2000 name (not files).\r\n"
+ "                       Overwrite if already exists. If Source not exists creates it.\r\n\r\n"
+ "  /overwrite=true    - Overwrite existing junction point if Source exits. \r\n"
+ "                       If Source not exists creates the directory and set junction point on it.\r\n\r\n"
+ "  /overwrite=false   - Creates the junction point only if Source not exists. Display error message if Source exists.\r\n\r\n"
+ "  Source /delete     - Deletes Source (including the directory itself), regardless of whether a link exists at\r\n"
+ "                       source.\r\n\r\n"
+ "  Source /exists     - Check if a junction point exists on Source and display a message indicating if exists or not.\r\n\r\n"
+ "  /?                 - Prints this help message\r\n\r\n"
+ "JalvoVan.Std.SmLinkD grafts (links, create junction point) the target name directly into the name space at Source,\r\n"
+ "so that Source subsequently acts as a name space junction. The Source directory\r\n"
+ "must reside on a disk formatted with NTFS in Windows 2000. The target\r\n"
+ "(the target of the link) can be any valid directory name or device name or valid\r\n"
+ "object name in Windows 2000. When the target name does not resolve to a directory\r\n"
+ "or a device, open calls fail.\r\n"
+ "If path have spaces in it - surround it with quotation marks.\r\n\r\n"
+ "All characters in both the Source and Targe names must be in the ASCII\r\n"
+ "character set. Usage of arbitrary Unicode characters is not supported.\r\n\r\n"
+ "Examples:\r\n"
+ "-----------------------------------------------------------------------------------------\r\n"
+ "Create a link between C:\\Source and C:\\Target, no matter is JalvoVan.Std.SmLinkD C:\\Source exists or is a junction point.\r\n"
+ "If C:\\Source not not exists phisically creates it.\r\n\r\n"
+ "JalvoVan.Std.SmLinkD C:\\Source C:\\Target\r\n\r\n"
+ "-----------------------------------------------------------------------------------------\r\n"
+ "Create a link between C:\\Source and C:\\Target, only if C:\\Source not exists phisically.\r\n\r\n"
+ "JalvoVan.Std.SmLinkD C:\\Source C:\\Target /overwrite=false\r\n\r\n"
+ "-----------------------------------------------------------------------------------------\r\n"
+ "Create a link between C:\\Source and C:\\Target, no matter if C:\\Source exists or has a junction point.\r\n"
+ "If C:\\Source not not exists phisically creates it.\r\n\r\n"
+ "JalvoVan.Std.SmLinkD C:\\Source C:\\Target /overwrite=true\r\n\r\n"
+ "-----------------------------------------------------------------------------------------\r\n"
+ "Delete the link (junction point) on C:\\Source including C:\\Source directory itself.\r\n\r\n"
+ "JalvoVan.Std.SmLinkD C:\\Source /delete\r\n\r\n"
+ "-----------------------------------------------------------------------------------------\r\n"
+ "Check the existance of a junction point on C:\\Source.\r\n\r\n"
+ "JalvoVan.Std.SmLinkD C:\\Source /exists\r\n\r\n"
+ "-----------------------------------------------------------------------------------------\r\n"
+ "Show help message.\r\n\r\n"
+ "JalvoVan.Std.SmLinkD /?\r\n\r\n"
+ "-----------------------------------------------------------------------------------------\r\n"
;

        public string Source
        {
            get { return source; }
            set { source = value; }
        }
        public string Target
        {
            get { return target; }
            set { target = value; }
        }
        public string Action
        {
            get { return action; }
            set { action = value; }
        }
        public bool Overwrite
        {
            get { return overwrite; }
            set { overwrite = value; }
        }

        /// <summary>
        /// Parsing happens here, so the exceptions SetParams throws for null, zero or more than
        /// three arguments leave the constructor and reach Main without being caught by this class.
        /// </summary>
        public SmLinkD(string[] args)
        {
            SetParams(args);
        }

        /// <summary>
        /// There is no default case, so an Action value set through the public property that
        /// matches none of these strings makes DoAction do nothing.
        /// </summary>
        public void DoAction()
        {
            switch (Action)
            {
                case ACTION_HELP:
                    PrintHelp();
                     break;
                case ACTION_DELETE:
                    Delete(Source);
                break;
                case ACTION_EXISTS:
                    Exits(Source);
                break;
                case ACTION_CREATE_AND_OVERWRITE:
                case ACTION_CREATE_AND_NOTOVERWRITE:
                // A single non-help argument reaches here with Target still empty and Overwrite
                // true, so JunctionPoint.Create receives an empty target string.
                case ACTION_NONE:
                    Create(Source, Target, Overwrite);
                    break;
            }
        }

        /// <summary>
        /// Only create failures are caught, and they are printed as their message; Delete and Exits
        /// let exceptions from JunctionPoint propagate to the caller.
        /// </summary>
        private void Create(string source, string target, bool overwrite)
        {
            try
            {
                JunctionPoint.Create(source, target, overwrite);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Prints one of two fixed lines based on JunctionPoint.Exists instead of returning the
        /// result, so a caller cannot test the outcome.
        /// </summary>
        private void Exits(string source)
        {
            if (JunctionPoint.Exists(source))
            {
                Console.WriteLine("Junction Point Exists!");
            }
            else
            {
                Console.WriteLine("Junction Point Not Exists!");
            }
        }

        private void Delete(string source)
        {
            JunctionPoint.Delete(source);
        }

        private void PrintHelp()
        {
            Console.WriteLine(HELP_STR);
        }

        /// <summary>
        /// Reads args strictly by count; for example "C:\Src C:\Dst /overwrite=false" sets Source,
        /// Target, Action to the flag text and Overwrite to false.
        /// </summary>
        private void SetParams(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                int nargs = args.Length;
                switch (nargs)
                {
                    case 1:
                        // Help is recognised only as the lone argument; any other single value
                        // becomes the source path.
                        if (args[0] == ACTION_HELP)
                        {
                            Action = args[0];
                        }
                        else
                        {
                            Source = args[0];
                        }
                        break;
                    case 2:
                        Source = args[0];
                        // For example "C:\Src /exists" sets Action, while "C:\Src C:\Dst" sets
                        // Target and keeps the create action.
                        switch (args[1])
                        {
                            case ACTION_DELETE:
                            case ACTION_EXISTS:
                                {
                                    Action = args[1];
                                }
                                break;
                            default:
                                {
                                    Target = args[1];
                                }
                                break;
                        }
                        break;
                    case 3:
                        string[] operatorOverwrite = new string[2];
                        Source = args[0];
                        Target = args[1];
                        switch (args[2])
                        {
                            case ACTION_CREATE_AND_OVERWRITE:
                            case ACTION_CREATE_AND_NOTOVERWRITE:
                                {
                                    Action = args[2];
                                    // Splitting "/overwrite=false" on '=' yields "/overwrite" and
                                    // "false", so index 1 holds the value; the case labels above
                                    // have already matched the exact lowercase text.
                                    operatorOverwrite = args[2].Split('=');
                                    if (operatorOverwrite[1].ToLower() == "false")
                                    {
                                        Overwrite = false;
                                    }
                                }
                                break;
                            // Any other third argument is ignored: Action stays empty and
                            // Overwrite stays true, so a create with overwrite follows.
                            default:
                                {
                                }
                                break;
                        }
                        break;
                    default:
                        // An unquoted path containing spaces splits into extra arguments, which
                        // can push the count past three and land here.
                        throw new Exception("Error! Only 1, 2 or 3 arguments allowed. Are you missing quotation marks in directory path?");
                }
            }
            else
            {
                // A null or empty argument array is rejected, so running without arguments throws
                // rather than printing help.
                throw new Exception("Error! No arguments.");
            }
        }
    }
}
