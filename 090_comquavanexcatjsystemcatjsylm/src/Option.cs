using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for regrouping the options of CATLM tool.
    /// </summary>
    public class Option : Component
    {
        /// <summary>
        /// Constructor for the option
        /// </summary>
        /// <param name="name"> string </param>
        public Option(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Gives option names the "O:" marker in ToString output.
        /// </summary>
        [JavaFlags(4)]
        public override string getPrefix()
        {
            return "O:";
        }

        [JavaFlags(4)]
        public override string getTypeName()
        {
            return "Option";
        }
    }
}
