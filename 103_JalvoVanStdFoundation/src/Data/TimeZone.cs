/*
 * Builds a fixed table of world time zones, keyed by a label that begins with its GMT offset and
 * mapped to that offset in minutes. The table is a SortedList ordered by the nested comparer,
 * which runs from the most westerly offset through "(GMT)" to the most easterly. The comparer
 * reads only the "(GMT+", "(GMT-" or "(GMT)" prefix and the text after it, so every label must
 * start with one of these prefixes for the order to hold.
 */
namespace JalvoVan.Std.Foundation.Data
{
	public  class TimeZone
	{
		
		/// <summary>
		/// The plus and minus prefixes are cut off before comparing, so the text that is compared
		/// begins with the zero-padded "hh:mm)".
		/// </summary>
		private  const string GmtPlus	=	"(GMT+";
		private  const string GmtMinus	=	"(GMT-";
		private  const string Gmt		=	"(GMT)";		

		/// <summary>
		/// The type is never instantiated; callers use only the static method.
		/// </summary>
		private TimeZone(){}

		/// <summary>
		/// Each call builds a new list. Values are boxed ints in minutes east of GMT, e.g. -5*60 =
		/// -300. The comparer decides key equality, so two labels with the same text after the
		/// prefix, or two "(GMT)" labels, would compare as 0, and SortedList.Add would throw
		/// ArgumentException.
		/// </summary>
		public  static System.Collections.SortedList GetAllWorldTimeZones()
		{
		
			
			System.Collections.IComparer comparer=new TimeZoneAreaComparer();
			System.Collections.SortedList timeZones=new System.Collections.SortedList(comparer);

			timeZones.Add("(GMT-12:00)International Date Line West", -12*60);
			timeZones.Add("(GMT-11:00)Midway Island, Samoa", -11*60);
			timeZones.Add("(GMT-10:00)Hawaii", -10*60);
			timeZones.Add("(GMT-09:00)Alaska", -9*60);
			timeZones.Add("(GMT-08:00)Pacific Time(US & Canada); Tijuana", -8*60);
			timeZones.Add("(GMT-07:00)Arizona", -7*60);
			timeZones.Add("(GMT-07:00)Chihuahua, La Paz, Mazatlan", -7*60);
			timeZones.Add("(GMT-07:00)Mountain Time (US & Canada)", -7*60);
			timeZones.Add("(GMT-06:00)Central America", -6*60);
			timeZones.Add("(GMT-06:00)Central Time(US & Canada", -6*60);
			timeZones.Add("(GMT-06:00)Guadalajara, Mexico City, Monterrey", -6*60);
			timeZones.Add("(GMT-06:00)Saskatchewan", -6*60);
			timeZones.Add("(GMT-05:00)Bogota, Lima, Quito", -5*60);
			timeZones.Add("(GMT-05:00)Eastern Time(US & Canada)", -5*60);
			timeZones.Add("(GMT-05:00)Indiana (East)", -5*60);
			timeZones.Add("(GMT-04:00)Atlantic Time (Canada)", -4*60);
			timeZones.Add("(GMT-04:00)Caracas, La Paz", -4*60);
			timeZones.Add("(GMT-04:00)Santiago", -4*60);
			timeZones.Add("(GMT-03:30)Newfoundland", (int)(-3.5*60));
			timeZones.Add("(GMT-03:00)Brasilia", -3*60);		
			timeZones.Add("(GMT-03:00)Buenos Aires, Georgetown", -3*60);		
			timeZones.Add("(GMT-03:00)Greenland", -3*60);		
			timeZones.Add("(GMT-02:00)Mid-Atlantic", -2*60);		
			timeZones.Add("(GMT-01:00)Azores", -1*60);
			timeZones.Add("(GMT-01:00)Cape Verde Is.", -1*60);		
			timeZones.Add("(GMT)Casablanca, Monrovia", 0*60);		
			timeZones.Add("(GMT+01:00)Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", 1*60);		
			timeZones.Add("(GMT+01:00)Belgrade, Bratislava, Budapest, Ljubljana, Prague", 1*60);		
			timeZones.Add("(GMT+01:00)Brussels, Copenhagen, Madrid, Paris", 1*60);		
			timeZones.Add("(GMT+01:00)Sarajevo, Skopje, Warsaw, Zagreb", 1*60);		
			timeZones.Add("(GMT+01:00)West Central Africa", 1*60);		
			timeZones.Add("(GMT+02:00)Athens, Istanbul, Minsk", 2*60);		
			timeZones.Add("(GMT+02:00)Bucharest", 2*60);		
			timeZones.Add("(GMT+02:00)Cairo", 2*60);		
			timeZones.Add("(GMT+02:00)Harare, Pretoria", 2*60);		
			timeZones.Add("(GMT+02:00)Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilius", 2*60);		
			timeZones.Add("(GMT+02:00)Jerusalem", 2*60);		
			timeZones.Add("(GMT+03:00)Baghdad", 3*60);		
			timeZones.Add("(GMT+03:00)Kuwait, Riyadh", 3*60);		
			timeZones.Add("(GMT+03:00)Moscow, St. Petersburg, Volgograd", 3*60);		
			timeZones.Add("(GMT+03:00)Nairobi", 3*60);		
			timeZones.Add("(GMT+03:30)Tehran", (int)(3.5*60));
			timeZones.Add("(GMT+04:00)Abu Dhabi, Muscat", 4*60);
			timeZones.Add("(GMT+04:00)Baku, Tbilisi, Yerevan", 4*60);
			timeZones.Add("(GMT+04:30)Kabul", (int)(4.5*60));
			timeZones.Add("(GMT+05:00)Ekaterinburg", 5*60);
			timeZones.Add("(GMT+05:00)Islamabad, Karachi, Tashkent", 5*60);
			timeZones.Add("(GMT+05:30)Chennai, Kolkata, Mumbai, New Delhi", (int)(5.5*60));
			timeZones.Add("(GMT+05:45)Kathmandu", (int)(5.75*60));
			timeZones.Add("(GMT+06:00)Almaty, Novosibirsk", 6*60);
			timeZones.Add("(GMT+06:00)Astana, Dhaka", 6*60);
			timeZones.Add("(GMT+06:00)Sri Jayawardenepura", 6*60);
			timeZones.Add("(GMT+06:30)Rangoon", (int)(6.5*60));
			timeZones.Add("(GMT+07:00)Bangkok, Hanoi, Jakarta", 7*60);
			timeZones.Add("(GMT+07:00)Krasnoyarsk", 7*60);
			timeZones.Add("(GMT+08:00)Beijing, Chongqing, Hong Kong, Urumqi", 8*60);
			timeZones.Add("(GMT+08:00)Irkutsk, Ulaan Bataar", 8*60);
			timeZones.Add("(GMT+08:00)Kuala Lumpur, Singapore", 8*60);
			timeZones.Add("(GMT+08:00)Perth", 8*60);
			timeZones.Add("(GMT+08:00)Taipei", 8*60);
			timeZones.Add("(GMT+09:00)Osaka, Sapporo, Tokyo", 9*60);
			timeZones.Add("(GMT+09:00)Seoul", 9*60);
			timeZones.Add("(GMT+09:00)Yakutsk", 9*60);
			timeZones.Add("(GMT+09:30)Adelaide", (int)(9.5*60));
			timeZones.Add("(GMT+09:30)Darwin", (int)(9.5*60));
			timeZones.Add("(GMT+10:00)Brisbane", 10*60);
			timeZones.Add("(GMT+10:00)Canberra, Melbourne, Sydney", 10*60);
			timeZones.Add("(GMT+10:00)Guam, Port Moresby", 10*60);
			timeZones.Add("(GMT+10:00)Hobart", 10*60);
			timeZones.Add("(GMT+10:00)Vladivostok", 10*60);
			timeZones.Add("(GMT+11:00)Magadan, Solomon Is., New Calendonia", 11*60);
			timeZones.Add("(GMT+12:00)Auckland, Wellington", 12*60);
			timeZones.Add("(GMT+12:00)Fiji, Kamchatka, Marshall Is.", 12*60);
			timeZones.Add("(GMT+13:00)Nuku'alofa", 13*60);

			return timeZones;
		}

		private class TimeZoneAreaComparer: System.Collections.IComparer
		{
			/// <summary>
			/// Non-string keys compare as 0, and so do two strings that have none of the three
			/// prefixes.
			/// </summary>
			public int Compare(object timeZoneAreaObject1, object timeZoneAreaObject2)
			{
				if((!(timeZoneAreaObject1 is string)) || (!(timeZoneAreaObject2 is string)))
				{
					return 0;
				}

				string timeZoneArea1 = (string)timeZoneAreaObject1 ;
				string timeZoneArea2 = (string)timeZoneAreaObject2;

				// Both labels are east of GMT. Text order matches numeric order only because the
				// hours have two zero-padded digits, e.g. "05:30)" < "05:45)" < "06:00)".
				if((timeZoneArea1.IndexOf(GmtPlus)==0) && (timeZoneArea2.IndexOf(GmtPlus)==0))
				{
					System.Collections.CaseInsensitiveComparer comparer=new System.Collections.CaseInsensitiveComparer();

					return comparer.Compare(timeZoneArea1.Substring(GmtPlus.Length),timeZoneArea2.Substring(GmtPlus.Length));
				}
				else if((timeZoneArea1.IndexOf(GmtMinus)==0) && (timeZoneArea2.IndexOf(GmtMinus)==0))
				{
					System.Collections.CaseInsensitiveComparer comparer=new System.Collections.CaseInsensitiveComparer();

					// Negating puts larger west offsets first, "12:00)" before "11:00)". It also
					// reverses names within one offset, so "Mountain Time" precedes "Arizona" at
					// -07:00.
					return comparer.Compare(timeZoneArea1.Substring(GmtMinus.Length),timeZoneArea2.Substring(GmtMinus.Length))*-1;
				}
				else if((timeZoneArea1.IndexOf(Gmt)==0) && (timeZoneArea2.IndexOf(Gmt)==0))
				{
					// All "(GMT)" labels are equal whatever follows the prefix, so the list can
					// hold only one.
					return 0;
				}
				else if((timeZoneArea1.IndexOf(GmtPlus)==0)||((timeZoneArea1.IndexOf(Gmt)==0) && (timeZoneArea2.IndexOf(GmtMinus)==0 )))
				{
					// The prefixes differ here: an east label sorts after any non-east label, and
					// "(GMT)" sorts after a west label.
					return 1;
				}
				else if((timeZoneArea2.IndexOf(GmtPlus)==0)||((timeZoneArea2.IndexOf(Gmt)==0) && (timeZoneArea1.IndexOf(GmtMinus)==0)))
				{
					return -1;
				}
				else
				{
					// Any pair that reaches this branch includes a label with no recognised
					// prefix.
					return 0;
				}
			}
		}

	}

}
