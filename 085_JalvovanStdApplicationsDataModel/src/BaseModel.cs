/*
 * Root of the model tree: other ModelObjects are built with a BaseModel, and this one reports
 * itself as its own Model and has no Owner, so the chain ends here.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    public class BaseModel : ModelObject
    {
        public BaseModel()
            : this("")
        {
        }

        public BaseModel(string name)
            : base(name, null, null)
        {
        }

        protected override BaseModel Model
        {
            get
            {
                return this;
            }
        }

        protected override ModelObject Owner
        {
            get
            {
                return null;
            }
        }       
    }
}
