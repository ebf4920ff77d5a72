/*
 * Records one license request. CATLM.request builds it from the product it looked up and the ID
 * returned by the internal license manager, then adds it to the caller's context and to its own
 * transaction table, and later releases it through that ID. Each transaction also carries a
 * sequence number, a timestamp in seconds that CATLM.check refreshes, the manual-check flag and an
 * optional listener.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for managing the transactions of CATLM tool.
    /// </summary>
    public class CATLMTransaction
    {
        /// <summary>
        /// Shared by all instances and pre-incremented, so the first transaction gets number 1, the
        /// next 2, and so on.
        /// </summary>
        private static int counter;
        [JavaFlags(4)]
        public int number;
        /// <summary>
        /// Internal ID returned by lm.request; CATLM passes it back to lm.release when the
        /// transaction is released.
        /// </summary>
        [JavaFlags(4)]
        public int id;
        [JavaFlags(4)]
        public int timestamp;
        [JavaFlags(4)]
        public CATLMLicenseListener listener;
        [JavaFlags(4)]
        public CATLMProduct product;
        [JavaFlags(4)]
        public bool manualCheck;

        [JavaFlags(4)]
        public CATLMTransaction(CATLMProduct p, int tid, bool flag, CATLMLicenseListener l)
        {
            this.number = ++CATLMTransaction.counter;
            this.product = p;
            this.id = tid;
            this.manualCheck = flag;
            this.listener = l;
            this.timestamp = this.setTimestamp();
        } // CATLMTransaction(CATLMProduct, int, boolean, CATLMLicenseListener) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode setTimestamp
        /// </summary>
        /// <returns> int </returns>
        [JavaFlags(4)]
        public virtual int setTimestamp()
        {
            // Whole seconds since the epoch, cast to int; for example, 5,500 ms gives 5.
            this.timestamp = (int) (java.lang.System.currentTimeMillis() / 1000L);
            return this.timestamp;
        } // setTimestamp() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode getProduct
        /// </summary>
        /// <returns> CATLMProduct </returns>
        public virtual CATLMProduct getProduct()
        {
            return this.product;
        } // getProduct() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode toString
        /// </summary>
        /// <returns> string </returns>
        public override String ToString()
        {
            // Pairs the sequence number with the internal ID, so number 3 and id 17 give
            // "<Transaction 3/17>"; CATLM's exception messages embed this text.
            return "<Transaction " + this.number + "/" + this.id + ">";
        } // toString() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode MemberwiseClone
        /// </summary>
        /// <returns> object </returns>
        /// <exception cref="java.lang.CloneNotSupportedException"></exception>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } // MemberwiseClone() 
    }
}
