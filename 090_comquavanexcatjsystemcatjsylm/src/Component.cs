/*
 * Base for products, options, workbenches and frameworks. Each holds a name and an array of
 * vectors listing the products that authorize it: plain components use one slot, and Framework
 * uses one slot per level. Products fill these lists through authorize, and the CATLM checks call
 * isAuthorizedBy to ask whether any product requested in a context appears there.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsylm
{
	/// <summary>
	/// Class for products, options, frameworks and workbenches.
	/// </summary>
	public class Component
	{
		[JavaFlags(4)]
		public string name;
		[JavaFlags(4)]
		public java.util.Vector[] authorizedBy;

		//////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// A Void Contructor
		/// </summary>
		[JavaFlags(4)]
		public Component()
		{
		}

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Constructor for a named component.
        /// </summary>
        /// <param name="iname"> string </param>
		[JavaFlags(4)]
		public Component(string iname)
		{
			this.name = iname;
			// One slot only; Framework skips this constructor and sizes the array itself.
			this.authorizedBy = new java.util.Vector[1];
			this.authorizedBy[0] = new java.util.Vector();
		} // Component(string) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode getPrefix
        /// </summary>
		[JavaFlags(4)]
		public virtual string getPrefix()
		{
			return "C:";
		}

		[JavaFlags(4)]
		public virtual string getTypeName()
		{
			return "Component";
		}

		public virtual bool isLicensed()
		{
			return false;
		}

		public override String ToString()
		{
			// A licensed component is marked with an asterisk, so a licensed product named X
			// prints as "<P:X*>" and an unlicensed option prints as "<O:X>".
			string status = isLicensed() ? "*>" : ">";
			return "<" + this.getPrefix() + this.name + status;
		}

		public virtual string getName()
		{
			return this.name;
		}

		[JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
		public virtual void authorize(CATLMProduct p)
		{
			// Appends with no duplicate check; CATLMProduct.authorizeBy tests containment before
			// it propagates, which avoids repeats there.
			this.authorizedBy[0].addElement(p);
		}

		[JavaFlags(4)]
		public virtual void dumpSet(string title, java.util.Vector set)
		{
			// Framework leaves unused level slots null, so dump can pass them here and nothing is
			// printed for them.
			if (set == null)
				return;
			java.lang.System.@out.print(title);
			for (int i = 0; i < set.size(); i++)
			{
				java.lang.System.@out.print(" ");
				java.lang.System.@out.print(set.elementAt(i));
			}
			java.lang.System.@out.println("");
		}

		public virtual void dump()
		{
			java.lang.System.@out.println("\n" + this.getTypeName() + " " + this.name + ":");
			if (authorizedBy.Length == 1)
				this.dumpSet("Authorized by:", this.authorizedBy[0]);
			else
			{
				// Taken for Framework, whose five slots print as "Authorized 1:" through
				// "Authorized 5:".
				for (int i = 0; i < this.authorizedBy.Length; i++)
					this.dumpSet("Authorized " + (i + 1) + ":", this.authorizedBy[i]);
			}
		}

		public virtual bool isAuthorizedBy(CATLMContext context)
		{
			int nbTrans = context.getTransactionCount();
			if (nbTrans == 0)
				return false;
			// Returns true as soon as any transaction's product is in the first slot.
			for (int j = 0; j < nbTrans; j++)
				if (this.authorizedBy[0].contains(context.getTransaction(j).product))
					return true;
			return false;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
