using System;
using System.Collections;

using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.dialog
{
	///<summary>Class used to manage context into the widget</summary>
    public class PPRWidgetDialogContext : PPRWidgetDialogContextIF
    {
    private String _widgetId;
    private String _widgetName;
    private Hashtable _properties;

    /// <summary> Constructor of a context . </summary>
    /// <param name="iWidgetDialog"> the widget to retrieve the context. </param>
    public PPRWidgetDialogContext(PPRWidgetDialogIF iWidgetDialog)
    { 
      _widgetId=null;
      _widgetName=null;
      _properties=null;

      // With a null widget, the ID and name stay null.
      if (iWidgetDialog!=null)
      {
        _widgetId=iWidgetDialog.getWidgetID();
        _widgetName=iWidgetDialog.getCtrlName();
      }
    }
    ///<summary>Gets the widget id </summary>
    ///<returns>Returns the unique widget identifier</returns>
    public virtual String getWidgetID()
    {
    	return _widgetId;
    }
    ///<summary> Gets the widget name </summary>
    ///<returns> Returns the widget name </returns>
    public virtual String getWidgetName()
    {
    	return _widgetName;
    }
    ///<summary>Gets a property from widget context </summary>
    /// <param name="iPropertyName">the property name to retrieve </param>
    ///<returns>the property value </returns>
    public virtual String getWidgetProperty(String iPropertyName)
    {
      // Properties are never filled in this class, so this returns null unless a subclass sets
      // _properties.
      Object lValue=(_properties!=null && iPropertyName!=null)?
                    _properties[iPropertyName]:null;
      // Stored values are returned through ToString, so non-string values come back as their text
      // form.
      return (lValue!=null)?lValue.ToString():null;
    }


    /// <summary>Method used to convert the object in string</summary>
    public override String ToString()
    {
    	// Example output: PPRWidgetDialogContext[name,id]. Null parts are appended as empty text.
    	return new System.Text.StringBuilder().Append("PPRWidgetDialogContext[").Append(_widgetName).Append(",").Append(_widgetId).Append("]").ToString();
    }
	
  }
}
