/*
 * Drives an external coverage tool by calling static methods of the class named in COVERAGE_CLASS,
 * each call returning OK (1), KO (0) or ERROR (-1). start resets recording and then begins it.
 * stopAndGetFile stops recording, saves the data and opens the saved file at the fixed
 * COVERAGE_FILENAME path.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public partial class CATPureCoverage
	{
		private const string COVERAGE_FILENAME = "c:\\temp\\COV_WAS.txt";

		private const string COVERAGE_CLASS = "com.Rational.Coverage";

		public const int OK = 1;

		public const int KO = 0;

		public const int ERROR = -1;

		public static bool start()
		{
			// Any result other than OK, including ERROR, makes start return false without touching
			// recording.
			if (isRunning() != 1)
			{
				return false;
			}
			// The results of the stop and disable calls are ignored, so recording that was not
			// active does not block the new start.
			stopRecordingData();
			disableRecordingData();
			if (startRecordingData() != 1)
			{
				return false;
			}
			return true;
		}

		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		public static java.io.InputStream stopAndGetFile()
		{
			if (isRunning() != 1)
			{
				return null;
			}
			stopRecordingData();
			// The data file is opened only after saveData returns OK; disabling follows the save,
			// and the path opened is the same literal as COVERAGE_FILENAME.
			if (saveData() != 1)
			{
				return null;
			}
			disableRecordingData();
			return new java.io.FileInputStream("c:\\temp\\COV_WAS.txt");
		}

		private static int staticCall(string className, string methodName)
		{
			// No-argument calls go through the four-argument overload with empty type and value
			// arrays.
			return staticCall(className, methodName, new java.lang.Class[0], new object[0]);
		}

		public static int isRunning()
		{
			return staticCall("com.Rational.Coverage", "isRunning");
		}

		public static int disableRecordingData()
		{
			return staticCall("com.Rational.Coverage", "disableRecordingData");
		}

		public static int startRecordingData()
		{
			return staticCall("com.Rational.Coverage", "startRecordingData");
		}

		public static int stopRecordingData()
		{
			return staticCall("com.Rational.Coverage", "stopRecordingData");
		}

		public static int isRecordingData()
		{
			return staticCall("com.Rational.Coverage", "isRecordingData");
		}

		public static int clearData()
		{
			return staticCall("com.Rational.Coverage", "clearData");
		}

		public static int saveData()
		{
			return staticCall("com.Rational.Coverage", "saveData");
		}

		public static int addAnnotation(string annotation)
		{
			// Passes one String parameter type and the annotation as the single argument to the
			// four-argument overload.
			java.lang.Class[] parameterTypes = new java.lang.Class[] { java.lang.Class.FromType(typeof(string)) };
			object[] parameters = new object[] { annotation };
			return staticCall("com.Rational.Coverage", "addAnnotation", parameterTypes, parameters);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
