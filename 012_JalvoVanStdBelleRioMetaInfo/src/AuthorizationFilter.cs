/*
 * Filters serializable node types by whether the session's logged-on user is authorized for the
 * matching class. The constructor keeps the session and its security object cast to
 * ISmRawSecurity; the cast throws if that object lacks the interface. IsMatch consults them only
 * when ExcludeNonAuthorizedNodeTypes is set. Otherwise every node type matches without any session
 * call.
 */
using System;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;

using JalvoVan.Std.BelleRio.MetaInfo.Serializable;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Implementation of IAuthorizationFilterProvider using JalvoVan's SmRawSecurity
	/// </summary>
	public class AuthorizationFilter : IAuthorizationFilterProvider
	{
		private bool excludeNonAuthorizedNodeTypes;
		
		private ISmSession smSession;
		private ISmRawSecurity smRawSecurity;

		public AuthorizationFilter(ISmSession smSession)
		{
			this.smSession = smSession;
			this.smRawSecurity = (ISmRawSecurity)this.smSession.SmSecurity;
			this.excludeNonAuthorizedNodeTypes = false;
		}

		#region IAuthorizationFilterProvider Members

		public bool IsMatch(ISerializableNodeType serializableNodeType)
		{
			bool isMatch = true;

			if (this.excludeNonAuthorizedNodeTypes)
			{
				// The class is found by the node type's name. This lookup and the read of the user
				// id sit outside the try, so their failures are not rewrapped.
				ISmClass smClass = this.smSession.MetaInfo.get_SmClassByName(serializableNodeType.Name);
				int smUserId = this.smSession.UserMetaInfo.UserId;
				short smClassId = smClass.ClassId;
				try
				{
					isMatch = this.smRawSecurity.IsClassAuthorized(smUserId, smClassId);
				}
				catch (Exception exception)
				{
					// The new message carries the user id, the class id and the original message
					// text.
					throw (new ApplicationException(string.Format(
						"Failed to check authorization for UserId ({0}) on ClassId ({1}): {2}", smUserId, smClassId, exception.Message)));
				}
			}
			return isMatch;
		}
		
		public bool ExcludeNonAuthorizedNodeTypes
		{
			get
			{
				return this.excludeNonAuthorizedNodeTypes;
			}	
			set
			{
				this.excludeNonAuthorizedNodeTypes = value;
			}
		}

		#endregion

		/// <summary>
		/// Only the flag feeds the hash: 1 when set, 0 otherwise.
		/// </summary>
		public override int GetHashCode()
		{
			return this.excludeNonAuthorizedNodeTypes.GetHashCode();
		}

		public static IAuthorizationFilterProvider Create(ISmSession smSession)
		{
			return new AuthorizationFilter(smSession);
		}
	}
}
