using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// The CATLM class is the <see cref="LicenseManager"/> interface implementation.
    /// </summary>
    [JavaInterfaces("2;com/quavanex/catjsystem/catjsylm/LicenseManager;java/lang/Runnable;")]
    public class CATLM : java.lang.Thread, LicenseManager, java.lang.Runnable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(0x800A)]
        private static java.lang.Class class_ = java.lang.Class.FromType(typeof(com.quavanex.catjsystem.catjsylm.CATLM));
        ///<summary> Constant representing a display option for listing the products, WITH details. </summary>
        public const int DUMP_PRODUCTS = 1;
        /// <summary> Constant representing a display option for listing the Frameworks, WITH details. </summary>
        public const int DUMP_FRAMEWORKS = 2;
        /// <summary> Constant representing a display option for listing the Options, WITH details. </summary>
        public const int DUMP_OPTIONS = 4;
        /// <summary> Constant representing a display option for listing the Workbenches, WITH details. </summary>
        public const int DUMP_WORKBENCHES = 8;
        /// <summary> Constant representing a display option for listing ALL , WITH details. </summary>
        public const int DUMP_ALL = 1 + 2 + 4 + 8;

        /// <summary>
        /// Passed to the backend factory as its heartbeat period. It is kept equal to the value
        /// that getHeartbeat returns.
        /// </summary>
        private readonly int CHECK_PERIOD = 1000;   // Checking period

        private java.lang.Thread checkingThread;   // Checking thread
        /// <summary>
        /// Set to true on the first successful request and set back to false when the last
        /// registered transaction is released.
        /// </summary>
        private bool running;  // True until all transactions released
        private bool traceOn = true;   // true for debugging outputs
        private ComponentDB cdb;	// The DB of all components (Products, Workbenches, Options, Frameworks)
        private InternalLM lm;	// The Static LicensingManager from LumLib
        /// <summary>
        /// Keyed by the transaction object itself, with the same object as value. A lookup
        /// therefore finds only transactions that this manager created and has not yet released.
        /// </summary>
        private java.util.Hashtable transactions; // The list of all transactions
        private int iterationCount;	// Used for refreshing licenses
        private java.lang.Class lmClass;	// LM class if specified
        private java.util.Vector listeners; // License event listeners vector
        /// <summary>
        /// Static, so initialize runs the backend set-up once per process, whichever instance calls
        /// it.
        /// </summary>
        private static bool inited = false;
        private static bool catlmMade;
        /// <summary>
        /// Shared instance returned by Make. The public constructor also stores itself here.
        /// </summary>
        private static CATLM _catlm;
        /// <summary>
        /// Used only by Make, which records the new instance as the shared one after construction.
        /// </summary>
        private CATLM(string iICPath, bool itraceOn)
        {
            this.traceOn = itraceOn;
            transactions = new java.util.Hashtable();
            cdb = new ComponentDB(iICPath, traceOn);
            lm = InternalLMFactory.getLM(InternalLMFactory.LUM_LM, CHECK_PERIOD, traceOn);
            checkingThread = new java.lang.Thread(this);
            running = false;
            listeners = new java.util.Vector();
        }
        /// <summary>
        /// Constructor CATLM
        /// </summary>
        /// <param name="iICPath"> Path to the Instantiated DB .dat file </param>
        public CATLM(string iICPath)
        {
            this.traceOn = true;
            transactions = new java.util.Hashtable();
            cdb = new ComponentDB(iICPath, traceOn);
            lm = InternalLMFactory.getLM(InternalLMFactory.LUM_LM, CHECK_PERIOD, traceOn);
            checkingThread = new java.lang.Thread(this);
            running = false;
            listeners = new java.util.Vector();
            _catlm = this;
            catlmMade = true;
        }
        /// <summary>
        /// Method Make
        /// </summary>
        /// <param name="iICPath"> Path to the Instantiated DB .dat file </param>
        /// 
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static CATLM Make(string iICPath)
        {
            // Both the class lock and the Synchronized attribute guard creation. Every later call
            // returns the first instance, whatever path it passes.
            lock (class_)
            {
                if (!catlmMade)
                {
                    catlmMade = true;
                    _catlm = new CATLM(iICPath, true);
                }
                return _catlm;
            }
        } // Make()


        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>         
        /// Method initialize
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void initialize()
        {
            // The flag is set before the backend calls, so a second call never re-runs them, even
            // if the first call threw.
            if (!inited)
            {
                inited = true;
                lm.init();
                // The catalogue is built from the licence array that the backend reports, so the
                // backend init must run first.
                cdb.init(lm.getLicenseArray());
            }
        }
        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary> 
        /// Method getHeartbeat 
        /// </summary>
        /// <returns> int </returns>
        public virtual int getHeartbeat()
        {
            return 1000;
        } // getHeartbeat() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Method addLicenseListener
        /// </summary>
        /// <param name="listener"> com.quavanex.catjsystem.catjsylm.CATLMLicenseListener </param>
        public virtual void addLicenseListener(CATLMLicenseListener listener)
        {
            listeners.addElement(listener);
            return;
        } // addLicenseListener(CATLMLicenseListener) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Method removeLicenseListener
        /// </summary>
        /// <param name="listener"> com.quavanex.catjsystem.catjsylm.CATLMLicenseListener </param>
        public virtual void removeLicenseListener(CATLMLicenseListener listener)
        {
            listeners.removeElement(listener);
            return;
        } // removeLicenseListener(CATLMLicenseListener) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary> Methode dump
        /// </summary>
        /// <param name="objectType"> int </param>
        public virtual void dump(int objectType)
        {
            cdb.dump(objectType);
        } // dump(int) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode getProductArray
        /// </summary>
        /// <returns> com.quavanex.catjsystem.catjsylm.CATLMProduct[] </returns>
        public virtual com.quavanex.catjsystem.catjsylm.CATLMProduct[] getProductArray()
        {
            return cdb.getProductArray();
        } // getProductArray() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode openContext
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a problem occured while opening the context. </exception>
        public virtual CATLMContext openContext()
        {
            // The manager keeps no list of contexts. Licences taken through a context are returned
            // only by closeContext or release.
            return CATLMContext.Make();
        } // openContext() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode closeContext
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a problem occured while closed the context. </exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void closeContext(CATLMContext context)
        {
            // Releases every transaction in the context. The context object itself stays usable,
            // now empty.
            release(context);
        } // closeContext(CATLMContext) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode request
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <param name="productName"> string </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if the element can not be resquested. </exception>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual CATLMTransaction request(CATLMContext context, string productName)
        {
            return request(context, productName, false, null);
        } // request(CATLMContext, string) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode request
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <param name="productName"> string </param>
        /// <param name="manCheck"> boolean </param>
        /// <param name="listener"> com.quavanex.catjsystem.catjsylm.CATLMLicenseListener </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a problem occured while requesting an element. </exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual CATLMTransaction request(CATLMContext context, string productName, bool manCheck, CATLMLicenseListener listener)
        {
            CATLMTransaction transaction;
            CATLMProduct product;
            int internalID;

            traceln("Requesting " + productName);

            // Get the Product through its Product Name
            if ((product = cdb.getProduct(productName)) == null)
                throw new CATLMException("No such product " + productName);
            // Request a license for the Product
            internalID = lm.request(product.getID());
            // Create a new transaction
            transaction = new CATLMTransaction(product, internalID, manCheck, listener);
            // Add a transaction to the input context
            context.addTransaction(transaction);
            // The registry is updated only after the transaction has joined the context, so a
            // registered transaction always belongs to a context.
            lock (transactions)
            {
                transactions.put(transaction, transaction);
            }
            // The checking thread is started when the first transaction is requested.
            if (!running)
            {
                running = true;
                traceln("Start checking");
                checkingThread.start();
            }
            return transaction;
        } // request(CATLMContext, string, boolean, CATLMLicenseListener) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode check
        /// </summary>
        /// <param name="tran"> com.quavanex.catjsystem.catjsylm.CATLMTransaction </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a problem occured while checking the validity of the transaction. </exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        [JavaFlags(4)]
        public virtual void check(CATLMTransaction tran)
        {
            // Refreshes the timestamp only while the transaction is still registered. A released
            // transaction throws.
            lock (transactions)
            {
                if (transactions.get(tran) == null)
                    throw new CATLMException("No such transaction " + tran);
                tran.setTimestamp();
            }
        } // check(CATLMTransaction) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode check
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException">Thrown if a problem occured while checking the validity of the context.</exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void check(CATLMContext context)
        {
            // No registry lookup is done here. Every transaction in the context gets a fresh
            // timestamp.
            int tCount = context.getTransactionCount();

            for (int i = 0; i < tCount; i++)
                context.getTransaction(i).setTimestamp();
        } // check(CATLMContext) 


        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode release
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <param name="tran"> com.quavanex.catjsystem.catjsylm.CATLMTransaction </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a problem occured while releasing a transacction. </exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void release(CATLMContext context, CATLMTransaction tran)
        {
            // Both checks run before anything changes, so a failed call leaves the registry and
            // the context untouched.
            CATLM catlmObj = this;
            if (transactions.get(tran) == null)
                throw new CATLMException("No such transaction " + tran);
            if (!context.findTransaction(tran))
                throw new CATLMException("Transaction " + tran + " not part of context");
            catlmObj.release(tran);
            context.removeTransaction(tran);
        } // release(CATLMContext, CATLMTransaction) 


        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>                           
        /// Methode release                           
        /// </summary>                     
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException">Thrown if a problem occured while releasing all the transactions.</exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void release(CATLMContext context)
        {
            CATLM catlmObj = this;
            int tCount = context.getTransactionCount();
            // Walks backwards because each removal shifts later elements down. A forward index
            // would skip every second transaction.
            for (int i = tCount - 1; i >= 0; i--)
            {
                CATLMTransaction tran = context.getTransaction(i);
                catlmObj.release(tran);
                context.removeTransaction(tran);
            }
        } // release(CATLMContext) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode release
        /// </summary>
        /// <param name="tran"> com.quavanex.catjsystem.catjsylm.CATLMTransaction </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a problem occcured while releasing a transaction. </exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        private void release(CATLMTransaction tran)
        {
            // The backend is released before the entry is removed. If the backend throws, the
            // transaction stays registered.
            if (transactions.contains(tran))
            {
                lm.release(tran.id);
                transactions.remove(tran);
                // Once the last transaction is gone, the checking thread is interrupted and
                // running is cleared.
                if (transactions.size() == 0)
                {
                    // No more transactions, no more need to re-check
                    running = false;
                    checkingThread.interrupt();
                }
            }
            else
                throw new CATLMException("Transaction " + tran + " not found");
        } // release(CATLMTransaction) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode isProductAuthorized
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <param name="product"> string </param>
        public virtual bool isProductAuthorized(CATLMContext context, string product)
        {
            // When the "InternalDS.prd" product is in the catalogue and is authorised by this
            // context, every component counts as authorised.
            CATLMProduct allIn = cdb.getProduct("InternalDS.prd");

            if (allIn != null)	// Found and enabled (exists)
                if (context.getTransactionCount() != 0)
                    if (allIn.isAuthorizedBy(context))	// Enabled by request in context
                        return true;	// All bets are off

            CATLMProduct prod = cdb.getProduct(product);	// Find product indicated

            if (prod == null)	// Not found
                return false;
            // A context with no transactions never authorises anything.
            if (context.getTransactionCount() == 0)
                // No transactions are in context
                return false;
            // Enabled by request in context
            return prod.isAuthorizedBy(context);
        } // isProductAuthorized(CATLMContext, string) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode isFrameworkAuthorized
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <param name="framework"> string </param>
        /// <param name="level"> int </param>
        public virtual bool isFrameworkAuthorized(CATLMContext context, string framework, int level)
        {
            // Check the three input parameters and return done true
            // if the framework has been authorized by the request
            // in the input context
            CATLMProduct allIn = cdb.getProduct("InternalDS.prd");

            if (allIn != null)	// Found and enabled (exists)
                if (context.getTransactionCount() != 0)
                    if (allIn.isAuthorizedBy(context))	// Enabled by request in context
                        return true;	// All bets are off

            // The level is passed on unchanged. Framework.isAuthorizedBy returns false for levels
            // outside 0..maxLevel.
            Framework frmwrk = cdb.getFramework(framework);	// Find  framework indicated

            if (frmwrk == null)	// Not found
                return false;
            if (context.getTransactionCount() == 0)
                // No transactions are in context
                return false;
            // Enabled by request in context
            return frmwrk.isAuthorizedBy(context, level);
        } // isFrameworkAuthorized(CATLMContext, string, int)

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode isOptionAuthorized
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <param name="option"> string </param>
        public virtual bool isOptionAuthorized(CATLMContext context, string option)
        {
            CATLMProduct allIn = cdb.getProduct("InternalDS.prd");

            if (allIn != null)	// Found and enabled (exists)
                if (context.getTransactionCount() != 0)
                    if (allIn.isAuthorizedBy(context))	// Enabled by request in context
                        return true;	// All bets are off

            Option opt = cdb.getOption(option);	// Find option indicated

            if (opt == null)	// Not found
                return false;
            if (context.getTransactionCount() == 0)
                // No transactions are in context
                return false;
            // Enabled by request in context
            return opt.isAuthorizedBy(context);
        } // isOptionAuthorized(CATLMContext, string) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode isWorkbenchAllowed
        /// </summary>
        /// <param name="context"> com.quavanex.catjsystem.catjsylm.CATLMContext </param>
        /// <param name="workbench"> string </param>
        public virtual bool isWorkbenchAllowed(CATLMContext context, string workbench)
        {
            CATLMProduct allIn = cdb.getProduct("InternalDS.prd");

            if (allIn != null)	// Found and enabled (exists)
                if (context.getTransactionCount() != 0)
                    if (allIn.isAuthorizedBy(context))	// Enabled by request in context
                        return true;	// All bets are off

            // The name is looked up in the product catalogue.
            CATLMProduct wkbch = cdb.getProduct(workbench);	// Find product indicated

            if (wkbch == null)	// Not found
                return false;
            if (context.getTransactionCount() == 0)
                // No transactions are in context
                return false;
            // Enabled by request in context
            return wkbch.isAuthorizedBy(context);
        } // isWorkbenchAllowed(CATLMContext, string) 


        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode traceln
        /// </summary>
        /// <param name="msg"> string </param>
        [JavaFlags(12)]
        public static void traceln(string msg)
        {
            // Always writes to standard output. It is static, so it does not depend on any
            // instance's trace setting.
            java.lang.System.@out.println(msg);
        } // traceln(string) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode getTimestamp
        /// </summary>
        /// <returns></returns>
        private long getTimestamp()
        {
            // Whole seconds since the epoch, for example 1500 ms gives 1.
            return java.lang.System.currentTimeMillis() / 1000;
        } // getTimestamp() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode MemberwiseClone
        /// </summary>
        /// <returns>object</returns>
        /// <exception cref="java.lang.CloneNotSupportedException">java.lang.CloneNotSupportedException</exception>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public override object MemberwiseClone()
        {
            // Applies the Java clone rules before the shallow copy is made.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } // MemberwiseClone() 
    }
}
