/*
 * Pairs a framework with the level a product grants for it. CATLMProduct.setFrameworks builds one
 * pair per entry from its parallel framework and level arrays. CATLMProduct.authorizeBy then calls
 * authorize on each pair, which records the product in the framework's slot for that level.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for managing the frameworks of CATLM tool.
    /// </summary>
    /// 
    public class FrameworkLevel
    {
        [JavaFlags(4)]
        public Framework framework;
        [JavaFlags(0)]
        public int level;

        public FrameworkLevel(Framework comp, int lev)
        {
            this.framework = comp;
            this.level = lev;
        }

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode toString
        /// </summary>
        /// <returns> string </returns>
        public override String ToString()
        {
            // Framework never reports itself licensed, so it prints as "<F:X>" and level 2 gives
            // "[<F:X> 2]".
            return "[" + this.framework + " " + this.level + "]";
        }

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode authorize
        /// </summary>
        /// <param name="p"> com.quavanex.catjsystem.catjsylm.CATLMProduct </param>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void authorize(CATLMProduct p)
        {
            // Framework.authorize rejects levels outside 1 to maxLevel with a CATLMException, so a
            // bad level stored by setFrameworks surfaces only here, at authorization time.
            this.framework.authorize(p, this.level);
            return;
        }

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode MemberwiseClone
        /// </summary>
        /// <returns></returns>
        /// <exception cref="java.lang.CloneNotSupportedException"></exception>
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } // MemberwiseClone() 
    }
}
