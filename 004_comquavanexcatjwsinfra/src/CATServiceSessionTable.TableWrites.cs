namespace com.quavanex.catjwsinfra
{
    using CATSession = com.quavanex.catjsystem.CATSession;
    using CATSessionManager = com.quavanex.catjsystem.CATSessionManager;
    using CATAlarmManager = com.quavanex.catjsystem.CATAlarmManager;
    using CATConnection = com.quavanex.catjsystem.catjsypersistency.CATConnection;

    // The session table's writes to the CATSESSION table, through the framework's session manager
    // so that rows keep its format (stamp = last access in ms, 20 digits).
    public partial class CATServiceSessionTable
    {
        internal virtual void storeCATSessionInBase(SessionToken iToken, CATSession iSession)
        {
            if (iSession != null)
                new CATSessionManager(iSession.getEnv()).store(iSession);
        }

        public partial class CATSessionCleaner
        {
            /// <summary>Deletes the rows not touched for the timeout, then waits for the next round.</summary>
            public virtual void alarm()
            {
                CATConnection connection = _owner.getConnection();
                if (connection != null && _owner._sessionTable != null)
                {
                    long limit = System.DateTime.UtcNow.Ticks / System.TimeSpan.TicksPerMillisecond - _timeout;
                    connection.delete(_owner._sessionTable, new string[] { "STAMP" }, new string[] { "<" }, new object[] { limit.ToString("D20") });
                }
                CATAlarmManager.getInstance().create(_checkInterval, this);
            }
        }
    }
}
