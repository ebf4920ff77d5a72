using System;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
    /// <summary> The <code>PPRXmlBase</code> implements the CATIXml
    /// and should form the base of all the PPR Products
    /// XML exportable classes.
    /// </summary>
    public abstract class PPRXmlBase : ICATXml
    {
        /// <summary> Vector _children
        /// </summary>
        public java.util.Vector _children;

        /// <summary> Method getObject
        /// </summary>
        public abstract System.Object getObject();

        /// <summary> Constructor PPRXmlBase
        /// </summary>
        /// <param name="parent">The ICATXml
        /// </param>
        public PPRXmlBase(ICATXml parent) : this()
        {
        }

        /// <summary> Constructor PPRXmlBase
        /// </summary>
        public PPRXmlBase()
        {
        }

        /// <summary> this is the method to dump the relevent attributes of this
        /// element
        /// </summary>
        /// <param name="element">the ICATXmlElement
        /// </param>
        public static void contributeToXmlApplication(CATXmlElement element)
        {
        }

        /// <summary> Method addChild
        /// </summary>
        /// <param name="child">
        /// </param>
        public virtual void addChild(ICATXml child)
        {
            // The vector is created on the first child added, so getChildren returns null until
            // then.
            if (_children == null)
                _children = new java.util.Vector();
            _children.addElement(child);
        }

        /// <summary> Method getChildren
        /// </summary>
        public virtual java.util.Enumeration getChildren()
        {
            // Returns null rather than an empty enumeration when no children exist.
            return ((this._children != null) ? _children.elements() : null);
        }

        /// <summary> Method setChildren
        /// </summary>
        /// <param name="children">
        /// </param>
        public virtual void setChildren(java.util.Vector children)
        {
            // Keeps the caller's vector itself, so later changes the caller makes to it are seen
            // here.
            _children = children;
        }

        /// <summary> Method concat
        /// </summary>
        /// <param name="v1">
        /// </param>
        /// <param name="v2">
        /// </param>
        public static java.util.Vector concat(java.util.Vector v1, java.util.Vector v2)
        {
            // Null when both inputs are null.
            java.util.Vector res = null;
            if (v1 != null)
                res = (java.util.Vector)v1.MemberwiseClone();
            if (v2 != null)
                if (res == null)
                    res = (java.util.Vector)v2.MemberwiseClone();
                else
                    append(res, v2);
            return res;
        }

        /// <summary> Method append
        /// </summary>
        /// <param name="v1">
        /// </param>
        /// <param name="v2">
        /// </param>
        public static void append(java.util.Vector v1, java.util.Vector v2)
        {
            // Throws if v2 is null; concat checks for null before calling this.
            java.util.Enumeration e = v2.elements();
            while (e.hasMoreElements())
                v1.addElement(e.nextElement());
        }
    }
}
