/*
 * Pairs a thread id with a user id, and both values can be set.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IUserSessionIdentifier
    {
        int ThreadId { get; set; }
        int UserId { get; set; }
    }
}
