namespace com.quavanex.catjwsinfra.catjwsipool
{
    /// <summary>
    /// Objects of one service kept for reuse: get hands out a free one or has the factory make a
    /// new one; put gives it back, kept while fewer than the pool size are free.
    /// </summary>
    public class Pool
    {
        private int _size;
        private PooledObjectFactory _factory;
        private java.util.Stack _free = new java.util.Stack();

        public Pool(int size, PooledObjectFactory factory)
        {
            _size = size;
            _factory = factory;
        }

        public virtual object get()
        {
            lock (_free)
                if (!_free.isEmpty())
                    return _free.pop();
            return _factory.createObject();
        }

        public virtual void put(object o)
        {
            lock (_free)
                if (_free.size() < _size)
                    _free.push(o);
        }

        public virtual int getFreeCount()
        {
            lock (_free) return _free.size();
        }
    }

    public class PoolManager
    {
        private static PoolManager _instance = new PoolManager();

        public static PoolManager getInstance()
        {
            return _instance;
        }

        public virtual Pool createPool(int size, PooledObjectFactory factory)
        {
            return new Pool(size, factory);
        }
    }
}
