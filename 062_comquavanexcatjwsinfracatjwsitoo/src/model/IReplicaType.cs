/*
 * Model type backed by a Replica, with schema and schema-type strings. UNTYPED_QNAME is anyType in
 * the XSD namespace taken from CATJWSPropertiesConstants.
 */
using com.quavanex.catjsystem.catjsyreplica;
using javax.xml.@namespace;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IType;")]
	[JavaInterface]
	public interface IReplicaType : IType
	{
		System.String getSchema();
		System.String getSchemaType();
		com.quavanex.catjsystem.catjsyreplica.Replica getReplica();

		static readonly QName UNTYPED_QNAME = new QName(CATJWSPropertiesConstants.XSD_NAMESPACE, "anyType");
	}

}
