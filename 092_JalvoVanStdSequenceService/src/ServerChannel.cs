namespace JalvoVan.Std.Sequence.Service
{
    /// <summary>
    /// The server channel.
    /// </summary>
    public class ServerChannel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerChannel"/> class.
        /// </summary>
        /// <param name="xmlConfiguration">The XML configuration.</param>
        public ServerChannel(string xmlConfiguration)
        {
        }

        #endregion
    }
}
