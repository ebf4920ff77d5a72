using System;

namespace JalvoVan.Std.Integration.Common.CommonTypes
{
	/// <summary>Default IOpenParameters implementation.</summary>
	public class OpenParameters : IOpenParameters
	{
		string filePath;
		string configuration;
		string displayState;
		bool selectiveOpen;
		bool doNotLoadHidden;
		bool viewOnly;
		bool loadModel;
		bool lightWeight;

		/// <summary>Constructs default open parameters, doesn't really do anything.</summary>
		public OpenParameters()
		{}

		/// <summary>
		///		Constructs open parameters from the command line arguments.
		///		When the first argument is a file, pass setFileName = true,
		///		else pass setFileName = false.
		/// </summary>
		/// <param name="args"></param>
		/// <param name="setFileName"></param>
		public OpenParameters(string[] args, bool setFileName)
		{
			Parse(args, setFileName);
		}

		/// <summary>
		/// With setFileName true, args must hold at least one element, or indexing args[0] throws.
		/// </summary>
		void Parse(string[] args, bool setFileName)
		{
			int start = 0;

			// Assigning through the property makes a missing file throw FileNotFoundException
			// here, before any switch is read.
			if(setFileName)
				FilePath = args[start++];

			// No switches after the optional file name leaves every option at its default.
			if(start >= args.Length)
				return;
							
			// A bare "-d" right after the file name only turns on selective open and hidden
			// skipping; any later switches are then ignored.
			if(args[start] == "-d")
			{
				SelectiveOpen = true;
				DoNotLoadHidden = true;
			}
			else
			{
				for(int i=start; i<args.Length; i++)
				{
					// Unrecognised arguments fall through the checks and are skipped silently.
					if(args[i] == "-h")
					{
						DoNotLoadHidden = true;
						continue;
					}

					// For example "-d:Default" sets DisplayState to "Default"; the three-character
					// prefix is removed.
					if(args[i].StartsWith("-d:"))
					{
						DisplayState = args[i].Substring(3);
						continue;
					}

					// If a switch repeats, the last occurrence wins.
					if(args[i].StartsWith("-c:")) 
					{
						Configuration = args[i].Substring(3);
						continue;
					}
				}
			}
		}

		/// <summary>
		/// Name of the file to open.
		/// Sets to the passed value.
		/// </summary>
		public string FilePath
		{
			get{	return filePath;	}
			// The field is assigned before the check, so after a failed set the getter still
			// returns the missing path.
			set
			{
				filePath = value;

				// File.Exists returns false for null, empty or invalid paths, so those also throw.
				if(!System.IO.File.Exists(filePath))
					throw new System.IO.FileNotFoundException("args[0] should contain the file name", filePath);
			}
		}

		/// <summary>
		/// Name of the configuration to load.
		/// Leave as null to load the active one.
		/// </summary>
		public string Configuration
		{
			get{	return configuration;	}
			set{	configuration = value;	}
		}

		/// <summary>
		/// Name of the display state to show.
		/// Leave as null to show active one.
		/// </summary>
		public string DisplayState
		{
			get{	return displayState;	}
			set{	displayState = value;	}
		}

		/// <summary>
		/// Display a dialog to let user select the configuration to open.
		/// </summary>
		public bool SelectiveOpen
		{
			get{	return selectiveOpen;	}
			set{	selectiveOpen = value;	}
		}

		/// <summary>
		/// Do not load hidden nodes.
		/// </summary>
		public bool DoNotLoadHidden
		{
			get{	return doNotLoadHidden;	}
			set{	doNotLoadHidden = value;	}
		}

		/// <summary>
		/// When True, open for viewing. Viewing may be slightly faster, but does not provide operations which change or
		/// save the document.
		/// </summary> 
		public bool ViewOnly
		{
			get{ return viewOnly; }
			set{ viewOnly = value; }
		}

		/// <summary>
		///	When True, load model. It also loads drawings that are associated with the model.
		/// </summary> 
		public bool LoadModel
		{
			get{ return loadModel; }
			set{ loadModel = value; }
		}

		/// <summary>
		/// Load product in LightWeight mode
		/// </summary>
		public bool LightWeight
		{
			get{ return lightWeight; }
			set{ lightWeight = value; }
		}
	}
}
