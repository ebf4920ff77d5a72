using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for regroupping the products of CATLM tool.
    /// </summary>
    public class CATLMProduct : Component
    {
        [JavaFlags(4)]
        public int id;
        [JavaFlags(4)]
        public string description;
        /// <summary>
        /// The value passed as hasLicense. isLicensed returns it, and ToString marks the product
        /// with "*".
        /// </summary>
        [JavaFlags(4)]
        public bool c;
        /// <summary>
        /// The value passed as iisVisible, returned by isVisible.
        /// </summary>
        private bool d;
        private java.util.Vector prerequires;
        private java.util.Vector authorizes;
        private java.util.Vector frameworks;
        private java.util.Vector options;
        private java.util.Vector workbenches;

        [JavaFlags(4)]
        public CATLMProduct(string iname, string idesc, int iid,
                       bool hasLicense, bool iisVisible)
            : base(iname)
        {
            this.id = iid;
            this.description = idesc;
            this.c = hasLicense;
            this.d = iisVisible;
            this.prerequires = new java.util.Vector();
            this.authorizes = new java.util.Vector();
            this.frameworks = new java.util.Vector();
            this.options = new java.util.Vector();
            this.workbenches = new java.util.Vector();
        } // CATLMProduct(string, string, int, bool, bool) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode getPrefix
        /// </summary>
        /// <returns> string </returns>
        [JavaFlags(4)]
        public override string getPrefix()
        {
            return "P:";
        } // getPrefix() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>          
        /// Methode getTypeName
        /// </summary>
        /// <returns> string </returns>
        [JavaFlags(4)]
        public override string getTypeName()
        {
            return "Product";
        } // getTypeName()

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode getName
        /// </summary>
        /// <returns> string </returns>
        public override string getName()
        {
            return base.getName();
        } // getName()  

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Gets the ID of the product.
        /// </summary>
        /// <returns> int </returns>
        public virtual int getID()
        {
            return id;
        } // getID() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Gets the description of the product.
        /// </summary>
        /// <returns> string </returns>
        public virtual string getDescription()
        {
            return description;
        } // getDescription() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode isVisible
        /// </summary>
        /// <returns> boolean </returns>
        public virtual bool isVisible()
        {
            return d;
        } // isVisible() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode isLicensed
        /// </summary>
        /// <returns> boolean </returns>
        public override bool isLicensed()
        {
            return c;
        } // isLicensed() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode setPrerequires
        /// </summary>
        /// <param name="tab"> Component[] </param>
        [JavaFlags(4)]
        public virtual void setPrerequires(Component[] tab)
        {
            // Appends without checking for duplicates or nulls. Repeated calls add to the existing
            // list.
            for (int i = 0; i < tab.Length; i++)
                this.prerequires.addElement(tab[i]);
        } // setPrerequires(Component[]) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode setAuthorizes
        /// </summary>
        /// <param name="tab"> Component[] </param>
        [JavaFlags(4)]
        public virtual void setAuthorizes(Component[] tab)
        {
            // Null entries are skipped here, unlike the other setters, because authorizeBy casts
            // and recurses through this list.
            for (int i = 0; i < tab.Length; i++)
                if (tab[i] != null)
                    this.authorizes.addElement(tab[i]);
        } // setAuthorizes(Component[]) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode setFrameworks
        /// </summary>
        /// <param name="tab"> Framework[] </param>
        /// <param name="levels"> int[] </param>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void setFrameworks(Framework[] tab, int[] levels)
        {
            // levels must be at least as long as tab, with levels[i] belonging to tab[i]. The
            // level range is checked only when Framework.authorize runs.
            for (int i = 0; i < tab.Length; i++)
            {
                FrameworkLevel frmlvl = new FrameworkLevel(tab[i], levels[i]);
                this.frameworks.addElement(frmlvl);
            }
        } // setFrameworks(Framework[], int[]) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode setOptions
        /// </summary>
        /// <param name="tab"> Component[] </param>
        [JavaFlags(4)]
        public virtual void setOptions(Component[] tab)
        {
            for (int i = 0; i < tab.Length; i++)
                this.options.addElement(tab[i]);
        } // setOptions(Component[]) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>                         
        /// Methode setWorkbenches                          
        /// </summary>     
        /// <param name="tab"> Component[] </param>
        [JavaFlags(4)]
        public virtual void setWorkbenches(Component[] tab)
        {
            for (int i = 0; i < tab.Length; i++)
                this.workbenches.addElement(tab[i]);
        } // setWorkbenches(Component[]) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// This method is used for debug purposes
        /// </summary>
        public override void dump()
        {
            base.dump();
            java.lang.System.@out.println("  Description: " + description);
            this.dumpSet("  Prerequires:", prerequires);
            this.dumpSet("   Authorizes:", authorizes);
            this.dumpSet("   Frameworks:", frameworks);
            this.dumpSet("      Options:", options);
            this.dumpSet("  Workbenches:", workbenches);
        }

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode authorizeBy
        /// </summary>
        /// <param name="p"> CATLMProduct </param>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"> Thrown if a question occured while authorizing a product. </exception>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        public virtual void authorizeBy(CATLMProduct p)
        {
            // This guard stops repeated work and stops endless recursion when products authorise
            // each other in a cycle.
            if (!this.authorizedBy[0].contains(p))
            {
                // p is recorded before the recursion, so a cycle that leads back to this product
                // stops at the guard.
                this.authorizedBy[0].addElement(p);
                java.util.Enumeration objEnum = this.authorizes.elements();
                CATLMProduct prod;
                while (objEnum.hasMoreElements())
                {
                    prod = (CATLMProduct)objEnum.nextElement();
                    // Null entries are skipped here as well.
                    if (prod != null)
                        prod.authorizeBy(p);
                }
                // Options and workbenches add p once for each time this product is first
                // authorised by p.
                objEnum = this.options.elements();
                while (objEnum.hasMoreElements())
                    ((Component)objEnum.nextElement()).authorize(p);

                objEnum = this.workbenches.elements();
                while (objEnum.hasMoreElements())
                    ((Component)objEnum.nextElement()).authorize(p);

                // Each framework is authorised at the level stored with it. A level outside 1..5
                // throws here.
                objEnum = this.frameworks.elements();
                while (objEnum.hasMoreElements())
                    ((FrameworkLevel)objEnum.nextElement()).authorize(p);
            }
        } // authorizeBy(CATLMProduct) 
    }
}
