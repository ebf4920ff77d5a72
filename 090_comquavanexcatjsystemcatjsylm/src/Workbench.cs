using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for regrouping the workbenches of CATLM tool.
    /// </summary>
    public class Workbench : Component
    {
        /// <summary>
        /// Constructor for a Workbench.
        /// </summary>
        /// <param name="iname"> string </param>
        public Workbench(string iname)
            : base(iname)
        {
        }

        /// <summary>
        /// Gives workbench names the "W:" marker in ToString output.
        /// </summary>
        [JavaFlags(4)]
        public override string getPrefix()
        {
            return "W:";
        }

        [JavaFlags(4)]
        public override string getTypeName()
        {
            return "Workbench";
        }
    }
}
