/*
 * Hands out one node designator per factory. The designator is created on first request by the
 * virtual GetRealNodeDesignator and reused afterward. By default it is a nested designator that
 * keeps every base behavior unchanged.
 */
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom
{
    public class CommonBomNodeCompareFactory : IBomNodeCompareFactory
    {

        class CommonBomNodeDesignator : BaseBomNodeDesignator
    {

            internal CommonBomNodeDesignator (IBomNodeCompareFactory compareFactory):base ( compareFactory)
        {
        }
        }


        IBomNodeDesignator nodeDesignator = null;

        protected virtual IBomNodeDesignator GetRealNodeDesignator()
        {
            return new CommonBomNodeDesignator (this);
        }
        #region IBomNodeCompareFactory Members

        public IBomNodeDesignator GetNodeDesignator()
        {
            if (nodeDesignator == null)
            {
                nodeDesignator = GetRealNodeDesignator();
            }
            return nodeDesignator;
        }

        #endregion
    }
    
}
