using System;

namespace com.quavanex.catjsystem
{
	/// <summary>A day (and time) as the dialog widgets hold it.</summary>
	public class CATDate
	{
		private java.util.Date _date;

		public CATDate(java.util.Date iDate)
		{
			_date = iDate;
		}

		/// <summary>The java.util.Date it holds.</summary>
		public virtual java.util.Date toDate()
		{
			return _date;
		}

		/// <summary>The day of the month, the month (0 for January) and the year less 1900, as java.util.Date gives them.</summary>
		public virtual int getDate()
		{
			return _date.getDate();
		}

		public virtual int getMonth()
		{
			return _date.getMonth();
		}

		public virtual int getYear()
		{
			return _date.getYear();
		}

		public override bool Equals(object o)
		{
			return o is CATDate && ((CATDate)o)._date.getTime() == _date.getTime();
		}

		public override int GetHashCode()
		{
			return _date.GetHashCode();
		}

		public override string ToString()
		{
			return _date.ToString();
		}
	}

	/// <summary>A session's date format (a SimpleDateFormat pattern) that also reads CATDates.</summary>
	public class CATDateFormat : java.text.SimpleDateFormat
	{
		public CATDateFormat(string iPattern, java.util.Locale iLocale) : base(iPattern, iLocale) { }

		/// <summary>The longest text a date gives in this format (the widest month and day names, two-digit fields).</summary>
		public virtual int getMaxLength()
		{
			int max = 0;
			java.util.Calendar c = java.util.Calendar.getInstance();
			for (int month = 0; month < 12; month++)
				for (int day = 22; day < 29; day++)
				{
					c.set(2000, month, day, 23, 59, 59);
					max = Math.Max(max, format(c.getTime()).Length);
				}
			return max;
		}

		public virtual CATDate parseDate(string iText)
		{
			return new CATDate(parse(iText));
		}
	}

	/// <summary>The V5 language folder names (of help and resources) of locales.</summary>
	public class CATCodePageV5Map
	{
		private static readonly string[] MAP = {
			"en", "English", "fr", "French", "de", "German", "it", "Italian", "ja", "Japanese", "ko", "Korean",
			"zh_TW", "Traditional_Chinese", "zh", "Simplified_Chinese", "es", "Spanish", "pt", "Portuguese", "ru", "Russian", "pl", "Polish", "cs", "Czech" };

		/// <summary>The folder of the locale (its language and country, else its language); English when none.</summary>
		public static string getLanguage(java.util.Locale iLocale)
		{
			string full = iLocale == null ? "en" : iLocale.ToString();
			string lang = iLocale == null ? "en" : iLocale.getLanguage();
			for (int i = 0; i < MAP.Length; i += 2)
				if (MAP[i] == full)
					return MAP[i + 1];
			for (int i = 0; i < MAP.Length; i += 2)
				if (MAP[i] == lang)
					return MAP[i + 1];
			return "English";
		}
	}
}
