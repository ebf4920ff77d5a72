/*
 * Checks the transaction manager singleton: commit with no transaction open, and runTransactional
 * ending in a commit, in a rollback after an exception, or in a rollback requested by the work
 * itself. Work records the status it sees while running and registers itself as a listener, so
 * afterCompletion captures the final status.
 */
using com.quavanex.catjsystem.catjsytransaction;
using Xunit;

namespace Enterprise.Tests.Part057
{
    public class TransactionTests
    {
        private class Work : ICATTransactional, CATTransactionListener
        {
            /// <summary>
            /// Switches set per case. fail throws from inside the work, and rollback marks the
            /// transaction for rollback without throwing.
            /// </summary>
            public bool fail, rollback;
            public int outcome, status;
            public void runTransactional(object iExtraInfo)
            {
                CATTransactionManager m = CATTransactionManager.getInstance();
                status = m.getStatus();
                // The listener is registered from inside the work, while the transaction opened by
                // the manager is running.
                m.registerTransactionListener(this);
                if (rollback)
                    m.setRollbackOnly();
                if (fail)
                    throw new java.lang.RuntimeException("work failed");
            }
            public void beforeCompletion() { }
            public void afterCompletion(int iTxStatus) { outcome = iTxStatus; }
        }

        [Fact]
        public void WorkCommitsOrRollsBack()
        {
            CATTransactionManager m = CATTransactionManager.getInstance();
            Assert.Same(m, CATTransactionManager.getInstance());
            Assert.Equal(CATTransactionStatus.TX_NO_TRANSACTION, m.getStatus());
            // With no transaction open, commit throws CATTransactionException.
            Assert.Throws<CATTransactionException>(() => m.commit());

            Work ok = new Work();
            m.runTransactional(true, ok, null);
            Assert.Equal(CATTransactionStatus.TX_ACTIVE, ok.status);
            Assert.Equal(CATTransactionStatus.TX_COMMITTED, ok.outcome);

            Work failing = new Work { fail = true };
            // The work's exception leaves runTransactional with its type unchanged, and the
            // transaction still ends rolled back.
            Assert.Throws<java.lang.RuntimeException>(() => m.runTransactional(true, failing, null));
            Assert.Equal(CATTransactionStatus.TX_ROLLEDBACK, failing.outcome);

            Work vetoed = new Work { rollback = true };
            // setRollbackOnly alone, with no exception, is enough to end in a rollback. The first
            // argument here is false, unlike the other two calls.
            m.runTransactional(false, vetoed, null);
            Assert.Equal(CATTransactionStatus.TX_ROLLEDBACK, vetoed.outcome);
        }
    }
}
