using System;
using System.Collections.Generic;
using System.Collections;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	using CATTrace = com.quavanex.catjsystem.CATTrace;
	using StructureType = com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.StructureType;
	using GUID = com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.GUID;
	/// <summary>
	/// Collects what one documentation comment yields: description, level, parameter, replica and
	/// exception notes, interface id and remaining comments.
	/// </summary>
	public class CommentResult
	{
		public CommentResult()
		{
			InitBlock();
		}
		private void  InitBlock()
		{
			// -1 means no level was given in the comment.
			_caaLevel = - 1;
			_otherComments = new global::java.util.ArrayList();
			_parameterNameToDescription = new global::java.util.HashMap();
			_nameToReplica = new global::java.util.HashMap();
			_exceptionNameToDescription = new global::java.util.HashMap();
		}
		public virtual System.String getDescription()
		{
			return _description;
		}
		public virtual int getCaaLevel()
		{
			return _caaLevel;
		}
		public virtual global::java.util.Map getParametersDescription()
		{
			return _parameterNameToDescription;
		}
		public virtual global::java.util.Map getReplicas()
		{
			return _nameToReplica;
		}
		public virtual global::java.util.Map getExceptionsDescription()
		{
			return _exceptionNameToDescription;
		}
		private static readonly CATTrace _intTrace = MainUtils.intTrace;
		private System.String _description;
		private int _caaLevel;
		private global::java.util.Map _parameterNameToDescription;
		private global::java.util.Map _nameToReplica;
		private global::java.util.Map _exceptionNameToDescription;
		private GUID _iid;
		private global::java.util.List _otherComments;
		public virtual GUID getIid()
		{
			return _iid;
		}
		public virtual global::java.util.List getOtherComments()
		{
			return _otherComments;
		}
		public override System.String ToString()
		{
			// Builds a multiline dump of every field; nulls print as "null".
			return new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append("[description: ").append(_description).ToString()).append("\ncaaLevel: ").ToString()).append(_caaLevel).ToString()).append("\nparameters: ").ToString()).append(_parameterNameToDescription).ToString()).append("\nreplicas: ").ToString()).append(_nameToReplica).ToString()).append("\nexceptions: ").ToString()).append(_exceptionNameToDescription).ToString()).append("\niid: ").ToString()).append(_iid).ToString()).append("\notherComments: ").ToString()).append(_otherComments).ToString()).append("]").ToString();
		}
		/// <summary> Internal use only: Sets the description.
		/// 
		/// </summary>
		/// <param name="description">The description value to set.
		/// </param>
		public virtual void  setDescription(System.String description)
		{
			if (_intTrace.isActivated())
				_intTrace.println("setDescription(" + description + ")");
			_description = description;
		}
		/// <summary> Internal use only: Sets the caaLevel.
		/// 
		/// </summary>
		/// <param name="caaLevel">The caaLevel value to set.
		/// </param>
		public virtual void  setCaaLevel(int caaLevel)
		{
			if (_intTrace.isActivated())
				_intTrace.println("setCaaLevel(" + caaLevel + ")");
			_caaLevel = caaLevel;
		}
		/// <summary> Internal use only: Sets the parameterDescription for the specified parameterName.
		/// 
		/// </summary>
		/// <param name="parameterName">The name of the parameter for which the javadoc @param
		/// tag contains a description.
		/// </param>
		/// <param name="description">The parameterDescription value to set.
		/// </param>
		public virtual void  addParameterDescription(System.String parameterName, System.String description)
		{
			if (_intTrace.isActivated())
				_intTrace.println("addParameterDescription(" + parameterName + "," + description + ")");
			// Each parameter may be described once; a second @param for the same name throws and
			// leaves the first description in place.
			if (_parameterNameToDescription.containsKey(parameterName))
				throw new global::java.lang.IllegalArgumentException("A javadoc @param tag has already been specified for parameter " + parameterName);
			_parameterNameToDescription.put(parameterName, description);
		}
		/// <summary> Internal use only: Sets the replica for the specified parameterName.
		/// 
		/// </summary>
		/// <param name="parameterName">The name of the parameter for which the javadoc @replica
		/// tag is specified.
		/// </param>
		/// <param name="replica">The qname the replica has
		/// </param>
		public virtual void  addReplica(System.String parameterName, javax.xml.@namespace.QName replica)
		{
			if (_intTrace.isActivated())
				_intTrace.println("addReplica(" + parameterName + "," + replica + ")");
			// Each parameter may have one replica; a second @replica for the same name throws.
			if (_nameToReplica.containsKey(parameterName))
				throw new global::java.lang.IllegalArgumentException("A javadoc @replica tag has already been specified for parameter " + parameterName);
			_nameToReplica.put(parameterName, replica);
		}
		/// <summary> Internal use only: Sets the exceptionDescription for the specified exceptionName.
		/// 
		/// </summary>
		/// <param name="exceptionName">The name of the exception for which the javadoc @throws
		/// tag contains a description.
		/// </param>
		/// <param name="description">The exceptionDescription value to set.
		/// </param>
		public virtual void  addExceptionDescription(System.String exceptionName, System.String description)
		{
			if (_intTrace.isActivated())
				_intTrace.println("addExceptionDescription(" + exceptionName + "," + description + ")");
			// Each exception may be described once; a second @throws for the same name throws.
			if (_exceptionNameToDescription.containsKey(exceptionName))
				throw new global::java.lang.IllegalArgumentException("A javadoc @throws tag has already been specified for exception " + exceptionName);
			_exceptionNameToDescription.put(exceptionName, description);
		}
		/// <summary> Internal use only: Sets the iid.
		/// 
		/// </summary>
		/// <param name="iid">The iid value to set.
		/// </param>
		public virtual void  setIid(GUID iid)
		{
			// Overwrites any earlier id without tracing.
			_iid = iid;
		}
		/// <summary> Internal use only: Adds a comment to the other comments.
		/// 
		/// </summary>
		/// <param name="comment">The comment to add.
		/// </param>
		public virtual void  addOtherComment(System.String comment)
		{
			// Comments are kept in the order added, duplicates included.
			_otherComments.add(comment);
		}
		/// <summary> Returns a copy of this one.
		/// 
		/// </summary>
		/// <returns> Object
		/// </returns>
		/// <exception cref="CloneNotSupportedException"></exception>
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// Shallow copy: the clone shares the maps and list with this instance, so adding to
			// one affects the other.
			return (CommentResult) base.MemberwiseClone();
		}
	}
}
