namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// The named source of a log entry (usually the component's namespace); loggers filter by this
    /// name.
    /// </summary>
    public class Context
    {
        private readonly string m_name;

        public Context(string name)
        {
            m_name = name;
        }

        public string Name
        {
            get { return m_name; }
        }
    }
}
