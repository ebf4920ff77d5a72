/*
 * Factory contract that creates an IRemoteConnection for a given SSOKey.
 */
namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    public interface IRemoteConnectionFactory
    {
        IRemoteConnection createRemoteConnection( SSOKey key );
    }
}
