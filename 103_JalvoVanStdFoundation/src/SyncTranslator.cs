/*
 * Makes Translator calls thread-safe by running each overridden method inside a lock on the
 * instance itself, so Init cannot reload the language while a message is being looked up or
 * formatted.
 */
namespace JalvoVan.Std.Foundation
{
	using System;
	using JalvoVan.Std.Nls;

	/// <summary>
	/// Perform a synchronized translator function.
	/// </summary>
	public class SyncTranslator:Translator
	{
		public SyncTranslator()
		{
		}

		/// <summary>
		/// Init takes the same lock as the lookups, so a language switch waits for in-flight
		/// GetMessage or FormatMessage calls to finish.
		/// </summary>
		public override void Init(string languageId)
		{
			lock(this)
			{
				base.Init(languageId);
			}
		}

		public override string GetMessage(String nameSpace, String messageId, String appendixId, String version)
		{
			lock(this)
			{
				return base.GetMessage(nameSpace,messageId,appendixId,version);
			}
		}

		public override string GetMessage(String languageId, String nameSpace, String messageId, String appendixId, String version)
		{
			lock(this)
			{
				return base.GetMessage(languageId,nameSpace,messageId,appendixId,version);
			}
		}

		public override bool MessageExists(String languageId, String nameSpace, String messageId, String appendixId, String version)
		{
			lock(this)
			{
				return base.MessageExists(languageId,nameSpace,messageId,appendixId,version);
			}
		}

		/// <summary>
		/// The arguments array is passed unchanged to the base overload, and the formatting happens
		/// while the lock is held.
		/// </summary>
		public override String FormatMessage(string nameSpace, String messageId, String appendixId, String version, params object[] arguments)
		{
			lock(this)
			{
				return base.FormatMessage(nameSpace,messageId,appendixId,version,arguments);
			}
		}

		public override String FormatMessage(string languageId, string nameSpace, String messageId, String appendixId, String version, params object[] arguments)
		{
			lock(this)
			{
				return base.FormatMessage(languageId,nameSpace,messageId,appendixId,version,arguments);
			}
		}
	}
}
