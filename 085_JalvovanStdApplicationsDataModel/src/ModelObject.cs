/*
 * Base for every node of the model tree, holding the model the node belongs to and its owner. Both
 * properties are virtual so that BaseModel can report itself as the model and report no owner.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    public abstract class ModelObject : NamedObject
    {
        BaseModel model;
        ModelObject owner;

        protected ModelObject(string name, BaseModel model, ModelObject owner)
            : base(name)
        {
            this.model = model;
            this.owner = owner;
        }

        protected virtual BaseModel Model
        {
            get
            {
                return this.model;
            }
        }

        protected virtual ModelObject Owner
        {
            get
            {
                return this.owner;
            }
        }
    }
}
