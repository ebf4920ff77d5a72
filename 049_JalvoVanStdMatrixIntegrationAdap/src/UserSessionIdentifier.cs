/*
 * Value key that names one user on one thread, and the manager stores one session id for each such
 * key.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public struct UserSessionIdentifier : IUserSessionIdentifier {
        private int m_threadId;
        private int m_userId;

        /// <summary>
        /// Equality compares both fields, so user 3 on thread 7 and user 3 on thread 8 are
        /// different keys and hold separate sessions.
        /// </summary>
        public override bool Equals(object obj) {
            return this == (UserSessionIdentifier)obj;
        }

        public static bool operator ==(UserSessionIdentifier SideOne, UserSessionIdentifier SideTwo) {
            if ((SideOne.ThreadId == SideTwo.ThreadId) && (SideOne.UserId == SideTwo.UserId)) {
                return true;
            }
            return false;
        }

        public static bool operator !=(UserSessionIdentifier SideOne, UserSessionIdentifier SideTwo) {
            return !(SideOne == SideTwo);
        }

        public int ThreadId {
            get { return m_threadId; }
            set { m_threadId = value; }
        }

        public int UserId {
            get { return m_userId; }
            set { m_userId = value; }
        }
    }
}
