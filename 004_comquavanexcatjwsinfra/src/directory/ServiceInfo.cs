/*
 * Plain data holders for directory entries. Each field has a getter and setter with no checks, and
 * arrays are stored by reference as given. LocalServiceDirectory keys its store by the service id
 * and compares categories by name and value.
 */
namespace com.quavanex.catjwsinfra.directory
{
    /// <summary>A service as the directory publishes it: id, access point, interface and categories.</summary>
    public class ServiceInfo
    {
        /// <summary>
        /// The directory key: adding a service whose id is already present replaces the earlier
        /// entry.
        /// </summary>
        private string _serviceId;
        private string _accessPoint;
        private string _description;
        private InterfaceInfo _interface;
        /// <summary>
        /// May be null; the directory's matching then treats the service as having no categories
        /// and skips null entries.
        /// </summary>
        private CategorizationInfo[] _categorization;

        public virtual string getServiceId() { return _serviceId; }
        public virtual void setServiceId(string v) { _serviceId = v; }
        public virtual string getAccessPoint() { return _accessPoint; }
        public virtual void setAccessPoint(string v) { _accessPoint = v; }
        public virtual string getDescription() { return _description; }
        public virtual void setDescription(string v) { _description = v; }
        public virtual InterfaceInfo getInterface() { return _interface; }
        public virtual void setInterface(InterfaceInfo v) { _interface = v; }
        public virtual CategorizationInfo[] getCategorization() { return _categorization; }
        public virtual void setCategorization(CategorizationInfo[] v) { _categorization = v; }
    }

    /// <summary>One category of a service: a name and its value.</summary>
    public class CategorizationInfo
    {
        private string _name;
        private string _value;

        /// <summary>
        /// Name and value are compared with string ==, so both must match exactly, case included.
        /// </summary>
        public virtual string getName() { return _name; }
        public virtual void setName(string v) { _name = v; }
        public virtual string getValue() { return _value; }
        public virtual void setValue(string v) { _value = v; }
    }

    /// <summary>The interface a service implements, by its interface id.</summary>
    public class InterfaceInfo
    {
        private string _interfaceId;

        public virtual string getInterfaceId() { return _interfaceId; }
        public virtual void setInterfaceId(string v) { _interfaceId = v; }
    }
}
