using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for context of CATLM tool.
    /// </summary>
    public sealed class CATLMContext
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(0x800A)]
        private static java.lang.Class class_ = java.lang.Class.FromType(typeof(com.quavanex.catjsystem.catjsylm.CATLMContext));
        /// <summary>
        /// The current Id for the Context.
        /// </summary>
        private static int counter;
        [JavaFlags(4)]
        public int id;
        [JavaFlags(4)]
        public java.util.Vector transactions;

        /// <summary>
        /// Void constructor.
        /// </summary>
        private CATLMContext()
        {
            this.id = counter++;
            this.transactions = new java.util.Vector();
        } // CATLMContext() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///Gets the context transaction's count.
        /// </summary>
        /// <returns> int </returns>
        public int getTransactionCount()
        {
            return transactions.size();
        } // getTransactionCount() 

        /// <summary>
        /// Methode getTransaction
        /// </summary>
        /// <param name="index"> int </param>
        /// <returns> CATLMTransaction </returns>
        public CATLMTransaction getTransaction(int index)
        {
            return (CATLMTransaction)transactions.elementAt(index);
        } // getTransaction(int) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Gets the context id.
        /// </summary>
        /// <returns> int </returns>
        public int getID()
        {
            return id;
        } // getID() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Method Make.
        /// </summary>
        /// <returns> CATLMContext </returns>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a problem occured in creating the CATLM context.  </exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaFlags(44)]
        public static CATLMContext Make()
        {
            // The constructor is private, so contexts are created only through this method.
            lock (class_)
                return new CATLMContext();
        } // Make() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Adds the input transaction to the context.
        /// </summary>
        /// <param name="transaction"> CATLMTransaction </param>
        [JavaFlags(4)]
        public void addTransaction(CATLMTransaction transaction)
        {
            this.transactions.addElement(transaction);
        } // addTransaction(CATLMTransaction) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Finds the indicated transaction.
        /// </summary>
        /// <param name="transaction"> CATLMTransaction </param>
        /// <returns> boolean </returns>
        [JavaFlags(4)]
        public bool findTransaction(CATLMTransaction transaction)
        {
            // Membership is decided by the transaction's equality test.
            return transactions.contains(transaction);
        } // findTransaction(CATLMTransaction) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Removes the indicated transaction from the list if it exists.
        /// </summary>
        /// <param name="transaction"> CATLMTransaction </param>
        /// <returns>CATLMTransaction </returns>
        [JavaFlags(4)]
        public CATLMTransaction removeTransaction(CATLMTransaction transaction)
        {
            // Returns null when the transaction was not in the context, otherwise the same object.
            return !transactions.removeElement(transaction) ? null : transaction;
        } // removeTransaction(CATLMTransaction) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode MemberwiseClone.
        /// </summary>
        /// <returns> object </returns>
        /// <exception cref="java.lang.CloneNotSupportedException"> Thrown if a problem occured in cloning. </exception>
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } // MemberwiseClone() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode toString.
        /// </summary>
        /// <returns> string </returns>
        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        } // toString() 
    }
}
