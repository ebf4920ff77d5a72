/*
 * Turns an argument array into open options: an optional file path first, then either the single
 * flag "-d" or any mix of switches. Parsing only sets fields; the properties can also be set
 * directly, and only FilePath checks its value.
 */
using System;
using System.IO;

namespace JalvoVan.Std.Integration.Common
{
    public class OpenParameters : IOpenParameters
    {
        private string filePath;
        private string configuration;
        private string displayState;
        private bool selectiveOpen;
        private bool doNotLoadHidden;
        private bool viewOnly;
        private bool loadModel;
        private bool lightWeight;
        private bool openForEdit;

        /// <summary>
        /// Leaves every option at its default and neither sets nor checks a file path.
        /// </summary>
        public OpenParameters()
        {
        }

        /// <summary>
        /// With setFileName true, args must hold at least one element, or the first read throws
        /// IndexOutOfRangeException.
        /// </summary>
        public OpenParameters(string[] args, bool setFileName)
        {
            Parse(args, setFileName);
        }

        /// <summary>
        /// Example: {"a.asm", "-c:Default", "-v", "-x"} with setFileName true sets FilePath to
        /// a.asm if that file exists, Configuration to "Default" and ViewOnly to true, and ignores
        /// "-x". Matching is case-sensitive, and a repeated "-d:" or "-c:" keeps the last value.
        /// </summary>
        private void Parse(string[] args, bool setFileName)
        {
            int index = 0;

            //the first parameter (if wasn't parse yet, FileName parameter isn't Parsed yet)
            //(the first prameter is FileName in COMOS DLL)
            if (setFileName)
            {
                // Goes through the FilePath setter, so a path that does not exist stops parsing
                // with FileNotFoundException.
                FilePath = args[index++];
            }

            // With nothing after the file path, every option keeps its default of null or false.
            if (index >= args.Length)
                return;

            //in the COMOS DLL, only one paramerter x send by this protocol:
            //tcxml:DA0AEBEC0fcf9f02_20007_configPreferences.tcxml/
            //tcxml:-d
            if (args[index] == "-d")
            {
                // Only an exact "-d" at this position selects this branch, and then all following
                // arguments are ignored; a "-d" further along matches nothing in the loop and is
                // skipped.
                selectiveOpen = true;
                doNotLoadHidden = true;
            }
            else
            {
                //in other case - work on all the rest of parameters

                for (int i = index; i < args.Length; i++)
                {
                    //if "h" is smaller - doNotLoadHidden
                    if (args[i] == "-h")
                        doNotLoadHidden = true;
                    else
                        if (args[i].StartsWith("-d:"))
                            displayState = args[i].Substring(3);
                        else
                            if (args[i].StartsWith("-c:"))
                                configuration = args[i].Substring(3);
                            else
                                if (args[i] == "-l")
                                    lightWeight = true;
                                else
                                    if (args[i] == "-v")
                                        viewOnly = true;
                                    else
                                        if (args[i] == "-o")
                                            openForEdit = true;
                                        else
                                            if (args[i] == "-lm")
                                                loadModel = true;
                }
            }
        }

        #region IOpenParameters Members

        public string FilePath
        {
            get { return filePath; }
            set
            {
                // The field is assigned before the existence check, so after a
                // FileNotFoundException it still holds the rejected path; File.Exists also returns
                // false for null or empty paths, so those throw too.
                filePath = value;
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException(String.Format("OpenParameters::FilePath - File: {0} was not found", filePath));
                }
            }
        }

        public string Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                configuration = value;
            }
        }

        public string DisplayState
        {
            get
            {
                return displayState;
            }
            set
            {
                displayState = value;
            }
        }

        public bool SelectiveOpen
        {
            get
            {
                return selectiveOpen;
            }
            set
            {
                selectiveOpen = value;
            }
        }

        public bool DoNotLoadHidden
        {
            get
            {
                return doNotLoadHidden;
            }
            set
            {
                doNotLoadHidden = value;
            }
        }

        public bool ViewOnly
        {
            get
            {
                return viewOnly;
            }
            set
            {
                viewOnly = value;
            }
        }

        public bool OpenForEdit
        {
            get
            {
                return openForEdit;
            }
            set
            {
                openForEdit = value;
            }
        }


        public bool LoadModel
        {
            get
            {
                return loadModel;
            }
            set
            {
                loadModel = value;
            }
        }

        public bool LightWeight
        {
            get
            {
                return lightWeight;
            }
            set
            {
                lightWeight = value;
            }
        }	

        #endregion
    }
}
