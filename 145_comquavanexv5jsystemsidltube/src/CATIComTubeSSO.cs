/*
 * Declares a pair of hooks around a send: BeforeSend produces a byte buffer, and ValidateReply
 * receives a reply buffer.
 */
namespace com.quavanex.v5jsystem.sidltube
{
    //---------------------------------------------------------------------

    //---------------------------------------------------------------------
    public interface CATIComTubeSSO
    {
        sbyte[] BeforeSend();
        void ValidateReply(sbyte[] iBuff);
    }

    //---------------------------------------------------------------------
}
