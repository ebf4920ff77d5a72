/*
 * Walks a model depth-first, visiting each element before its children, and forwards each element
 * that passes an optional filter to a separate user visitor. The class is itself the visitor
 * handed to acceptVisitor, so element callbacks land in the overrides here. Each override filters,
 * forwards to _visitor and then recurses. Because it extends VisitorBase, callbacks it does not
 * override keep the base trace behavior. traverse sets the shared _visitor and _filter fields
 * before starting, and each later call replaces them.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.model;

namespace com.quavanex.catjwsinfra.catjwsitools.model.traversal
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/model/traversal/IVisitorTraveral;")]
	public class DFSTraversal : VisitorBase, IVisitorTraveral
	{
		[JavaFlags(0)]
		public IVisitor _visitor;

		/// <summary>
		/// Null means every element is accepted. The two-argument traverse clears it, so a filter
		/// from an earlier run does not carry over.
		/// </summary>
		[JavaFlags(0)]
		public IModelFilter _filter;


		public DFSTraversal()
		{
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void traverse(IVisitable root, IVisitor visitor)
		{
			this._visitor = visitor;
			this._filter = null;
			// Passes this traversal, not the user visitor, so the filtering overrides below see
			// every element.
			root.acceptVisitor(this);
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public virtual void traverse(IVisitable root, IVisitor visitor, IModelFilter filter)
		{
			this._visitor = visitor;
			this._filter = filter;
			root.acceptVisitor(this);
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitModel(IModel model)
		{
			// The model's filter result gates only the visitModel forward. Its types, exceptions
			// and interfaces are walked, in that order, even when the model is rejected, whereas a
			// rejected interface, method or structure skips its children.
			if (this._filter == null || this._filter.acceptElement(model)) {
				this._visitor.visitModel(model);
			}
			java.util.Iterator i = model.getTypes().iterator();
			while (i.hasNext()) {
				IVisitable type = (IVisitable)i.next();
				type.acceptVisitor(this);
			}
			i = model.getExceptions().iterator();
			while (i.hasNext()) {
				IVisitable exc = (IVisitable)i.next();
				exc.acceptVisitor(this);
			}
			i = model.getInterfaces().iterator();
			while (i.hasNext()) {
				IVisitable interf = (IVisitable)i.next();
				interf.acceptVisitor(this);
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitInterface(IInterface interf)
		{
			// A rejected interface hides its whole subtree: neither its methods nor their
			// parameters are walked.
			if (this._filter == null || this._filter.acceptElement(interf)) {
				this._visitor.visitInterface(interf);
				java.util.List methods = interf.getMethods();
				int numMethods = 0;
				int n = methods.size();
				for (; numMethods < n; numMethods++) {
					IVisitable method = (IVisitable)methods.get(numMethods);
					method.acceptVisitor(this);
				}
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitMethod(IMethod method)
		{
			if (this._filter == null || this._filter.acceptElement(method)) {
				this._visitor.visitMethod(method);
				java.util.List parameters = method.getParameters();
				int numParameters = 0;
				int n = parameters.size();
				// Parameters are walked by index in list order, each after visitMethod for its
				// method.
				for (; numParameters < n; numParameters++) {
					IVisitable parameter = (IVisitable)parameters.get(numParameters);
					parameter.acceptVisitor(this);
				}
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitParameter(IParameter parameter)
		{
			if (this._filter == null || this._filter.acceptElement(parameter)) {
				this._visitor.visitParameter(parameter);
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitType(IType type)
		{
			// Plain types are leaves: only the forward happens.
			if (this._filter == null || this._filter.acceptElement(type)) {
				this._visitor.visitType(type);
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitStructureType(IStructureType @struct)
		{
			if (this._filter == null || this._filter.acceptElement(@struct)) {
				this._visitor.visitStructureType(@struct);
				java.util.List fields = @struct.getFields();
				int numFields = 0;
				int n = fields.size();
				// Fields go back through acceptVisitor, so each one is filtered again in
				// visitField before it reaches the user visitor.
				for (; numFields < n; numFields++) {
					IVisitable field = (IVisitable)fields.get(numFields);
					field.acceptVisitor(this);
				}
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitField(IField field)
		{
			if (this._filter == null || this._filter.acceptElement(field)) {
				this._visitor.visitField(field);
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitArrayType(IArrayType arrayType)
		{
			// Array and replica types are treated as leaves: nothing reachable from them is
			// walked.
			if (this._filter == null || this._filter.acceptElement(arrayType)) {
				this._visitor.visitArrayType(arrayType);
			}
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/CompilerException;")]
		public override void visitReplicaType(IReplicaType replicaType)
		{
			if (this._filter == null || this._filter.acceptElement(replicaType)) {
				this._visitor.visitReplicaType(replicaType);
			}
		}
	}
}
