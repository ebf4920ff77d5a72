using System;
using com.quavanex.catjsystem;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary>
	/// This is a Comparator that implements the CATIComparator interface : it will be used to rank the SupportedFormat objects
	/// </summary>
	public class ENOVSupportedFormatComparator:CATIComparator
	{
		/// <returns>a negative integer if arg0 is considered inferior to arg1
		/// <br>0 if arg0 is  considered equal to arg1</br>
		/// <br>a positive integer if arg0 is considered greater to arg1</br>
		/// </returns>
		public virtual int compare(System.Object arg0, System.Object arg1)
		{
			String ext0;
			String ext1;
			// return 0 if the args are the same
			if (arg0 == arg1)
				return 0;
			// return -1 if the first argument is null
			if (arg0 == null)
				return -1;
			// return +1 if the second argument is null
			if (arg1 == null)
				return + 1;
			// check whether the arguments are of the accepted type.
			if (!(arg0 is SupportedFormat) || !(arg1 is SupportedFormat))
				throw new java.lang.ClassCastException("Does not support the comparison between " + arg0.GetType().FullName + " and " + arg1.GetType().FullName);
			// cast the arguments to their specific type
			SupportedFormat SF0 = (SupportedFormat) arg0;
			SupportedFormat SF1 = (SupportedFormat) arg1;
			// return -1 if the first argument's extension is null.
			if (SF0.getExtension() == null)
				return -1;
			// return 1 if the second argument's extension is null.
			if (SF1.getExtension() == null)
				return 1;
			ext0 = SF0.getExtension();
			ext1 = SF1.getExtension();
			//compares the two file extensions, alphabetically
			return String.CompareOrdinal(ext0, ext1);

		}
	}

}
