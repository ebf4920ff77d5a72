/*
 * Models a structure type as a set of fields plus its own caa level. setFields stores the fields
 * and links each one back to this structure. getFields returns a copy of the stored set, and
 * getDirectTypes returns the types of its fields.
 */
using System.Collections.Generic;
using System.Collections;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
	public class StructureType : TypeBase, com.quavanex.catjwsinfra.catjwsitools.model.IStructureType
	{
		public global::java.util.Set _fields;
		public int _caaLevel;
		public StructureType(javax.xml.@namespace.QName name, string documentation, global::java.util.List additionalDocumentation, int caaLevel) : base(name, documentation, additionalDocumentation)
		{
			// Until setFields runs, the structure has no fields, so queries based on fields return
			// empty results.
			_fields = global::java.util.Collections.EMPTY_SET;
			_caaLevel = caaLevel;
		}
		public virtual global::java.util.List getFields()
		{
			return new global::java.util.ArrayList((global::java.util.Collection) this._fields);
		}
		/// <exception cref="com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException"></exception>
		public virtual void  setFields(global::java.util.List fields)
		{
			// The TreeSet keeps fields in their natural order and drops any that compare equal.
			// The loop below walks the original list, so fields dropped from the set still get
			// their back-reference.
			this._fields = new global::java.util.TreeSet((global::java.util.Collection) fields);
			for (int i = 0, c = fields.size(); i < c; i++)
			{
				Field f = (Field) (fields.get(i));
				f._struct = this;
			}
		}
		public override global::java.util.Set getDirectTypes()
		{
			global::java.util.Set types = new global::java.util.HashSet();
			for (global::java.util.Iterator it = _fields.iterator(); it.hasNext(); )
			{
				Field f = (Field) it.next();
				types.add(f.getType());
			}
			return types;
		}
		/// <exception cref="com.quavanex.catjwsinfra.catjwsitools.frontend.CompilerException"></exception>
		public override void  acceptVisitor(com.quavanex.catjwsinfra.catjwsitools.model.traversal.IVisitor visitor)
		{
			visitor.visitStructureType(this);
		}
		public override int getCaaLevel()
		{
			return _caaLevel;
		}
	}
}
