/*
 * Defines integer transaction-state codes from 0 to 9. The manager returns TX_ACTIVE or
 * TX_NO_TRANSACTION, and the listener wrapper passes on TX_COMMITTED or TX_ROLLEDBACK.
 */
namespace com.quavanex.catjsystem.catjsytransaction
{
public class CATTransactionStatus
{
    public const int TX_UNKNOWN = 0;
    public const int TX_ACTIVE = 1;
    public const int TX_COMMITTED = 2;
    public const int TX_COMMITTING = 3;
    public const int TX_MARKED_ROLLBACK = 4;
    public const int TX_NO_TRANSACTION = 5;
    public const int TX_PREPARED = 6;
    public const int TX_PREPARING = 7;
    public const int TX_ROLLEDBACK = 8;
    public const int TX_ROLLING_BACK = 9;
}
}
