/*
 * Keeps authorizations per level, from 1 to maxLevel. Each slot holds the products granting that
 * level and is created on first use, and isAuthorizedBy searches the slots below a given level.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for regrouping the frameworks of CATLM tool.
    /// </summary>
	public class Framework : Component
	{
		public const int maxLevel = 5;
		///<param name="iname"> string. A string representing the name of a product framework. </param>
		public Framework(string iname)
		{
			this.name = iname;
			this.authorizedBy = new java.util.Vector[Framework.maxLevel];
		} // Framework(string) 

		[JavaFlags(4)]
		public override string getPrefix()
		{
			return "F:";
		}

		[JavaFlags(4)]
		public override string getTypeName()
		{
			return "Framework";
		}

		[JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
		public virtual void authorize(CATLMProduct p, int level)
		{
			if (level < 1 || level > maxLevel)
				throw new CATLMException("Invalid authorization level " + level);
			java.util.Vector v;
			// Level 3, for example, maps to slot 2; that vector is created the first time a
			// product authorizes level 3.
			if ((v = this.authorizedBy[level - 1]) == null)
				this.authorizedBy[level - 1] = v = new java.util.Vector();
			v.addElement(p);
		} // authorize(CATLMProduct, int) 

		public virtual bool isAuthorizedBy(CATLMContext context, int level)
		{
			if (level < 0 || level > maxLevel)
				return false;
			// Only slots below index are searched: level 3 gives index 2 and checks the slots for
			// levels 1 and 2, while level 0 or 1 gives index 0 and returns false.
			int index = (level == 0) ? 0 : level - 1;
			int nb = context.getTransactionCount();
			for (int i = 0; i < index; i++)
				for (int j = 0; j < nb; j++)
					if (this.authorizedBy[i] != null && this.authorizedBy[i].contains(context.getTransaction(j).product))
						return true;
			return false;
		}
	}
}
