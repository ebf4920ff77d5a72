/*
 * Receives a callback before completion and one after, with a CATTransactionStatus code.
 */
namespace com.quavanex.catjsystem.catjsytransaction
{
public interface CATTransactionListener
{
    void beforeCompletion();
    void afterCompletion(int iTxStatus);
}
}
