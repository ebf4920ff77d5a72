/*
 * Represents a replica type named by a QName. Unless the name equals UNTYPED_QNAME, the schema
 * comes from the namespace URI and the schema type from the local part. Equality is loose: a null
 * schema or schema type on either side matches anything. The CAA level is -1 when untyped and 1
 * otherwise. The replica object is attached separately through setReplica and plays no part in
 * equality.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System;
	using System.Runtime.CompilerServices;
	
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/IReplicaType;")]
	public class ReplicaType : TypeBase, com.quavanex.catjwsinfra.catjwsitools.model.IReplicaType
	{
		private com.quavanex.catjsystem.catjsyreplica.Replica _replica;

		/// <summary>
		/// Only a pair of non-null values that differ makes two replica types unequal. Example: an
		/// untyped replica type has null schema and schema type, so it equals any ReplicaType.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o is ReplicaType)
			{
				ReplicaType replicaType = (ReplicaType)o;
				string schema = this.getSchema();
				string schema2 = replicaType.getSchema();
				string schemaType = this.getSchemaType();
				string schemaType2 = replicaType.getSchemaType();
				if (schema != null && schema2 != null && !StringImpl.equals(schema, schema2))
				{
					return false;
				}
				if (schemaType != null && schemaType2 != null && !StringImpl.equals(schemaType, schemaType2))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public ReplicaType(javax.xml.@namespace.QName name, string documentation, global::java.util.List additionalDocumentation) : base(name, documentation, additionalDocumentation)
		{
		}

		/// <summary>
		/// The namespace URI must be longer than the prefix for this substring to succeed.
		/// </summary>
		public virtual string getSchema()
		{
			if (!this._name.Equals(com.quavanex.catjwsinfra.catjwsitools.model.IReplicaType.UNTYPED_QNAME))
			{
				// The schema is whatever follows the "urn:com:quavanex:plmdataset" prefix and the
				// one separator character after it.
				return StringImpl.substring(this._name.getNamespaceURI(), StringImpl.length("urn:com:quavanex:plmdataset") + 1);
			}
			return null;
		}

		public virtual string getSchemaType()
		{
			if (!this._name.Equals(com.quavanex.catjwsinfra.catjwsitools.model.IReplicaType.UNTYPED_QNAME))
			{
				return this._name.getLocalPart();
			}
			return null;
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			visitor.visitReplicaType(this);
		}

		/// <summary>
		/// Returning -1 for an untyped replica lowers the level of any parameter or method that
		/// uses it. Model then rejects such a method inside an interface of level 1.
		/// </summary>
		public override int getCaaLevel()
		{
			if (this.getSchemaType() == null)
			{
				return -1;
			}
			return 1;
		}

		public virtual void setReplica(com.quavanex.catjsystem.catjsyreplica.Replica replica)
		{
			this._replica = replica;
		}

		public virtual com.quavanex.catjsystem.catjsyreplica.Replica getReplica()
		{
			return this._replica;
		}
	}
}
