/*
 * Fills combo boxes and selects an entry by its text, reporting the outcome as one of three codes.
 * Both selecting methods look for an exact item match and select the first match by index. Without
 * a match, an editable box takes the text directly and a non-editable one reports not found. The
 * two-argument overloads fill without selecting.
 */
using System;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBJdialog.utils
{
	/// <summary>
	/// PPRComboBoxUtils
	/// </summary>
	public partial class PPRComboBoxUtils
	{
		private static CATIMonitor _trace=CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog.PPRComboBoxUtils");

		// retruned value for selectInComboBox
		public const int SELECTION_NOT_FOUND=-1;
		/// <summary>
		/// SELECTION_NOT_FOUND is returned only when the text matches no item and the box is not
		/// editable.
		/// </summary>
		public const int SELECTION_CHANGED=1;
		public const int SELECTION_NOT_CHANGED=2;

		public static int selectInComboBox( CATComboBox cb, String newSelection)
		{ return selectInComboBox(cb, newSelection, true);
		}

		/// <summary>
		/// With changeSelection false, a null newSelection, or text equal to the current selection,
		/// nothing changes and SELECTION_NOT_CHANGED is returned.
		/// </summary>
		public static int selectInComboBox( CATComboBox cb, String newSelection, bool changeSelection)
		{ int retVal = SELECTION_NOT_CHANGED;
		  if ( _trace.isTracing(CATMDLTrace_CIT.DEBUG) )
			_trace.traceText("PPRComboBoxUtils.selectInComboBox " + cb.getName() +" :" + newSelection);

          String oldSelection = cb.getSelection();

		  if ( changeSelection && newSelection!=null && !newSelection.Equals(oldSelection) ) {
		     // Items are compared with Equals, so with duplicates the first index wins.
		     for (int i=0; i<cb.getItemCount(); ++i) {
		       if ( newSelection.Equals(cb.getItem(i)) ) {
		         cb.setSelection(i);
		         retVal = SELECTION_CHANGED;
		         break;
		       }
		     }
		     if ( retVal!=SELECTION_CHANGED ) {
				if ( cb.getEditable() ) {
                  cb.setSelection(newSelection);
                  retVal = SELECTION_CHANGED;
		        } else {
                retVal = SELECTION_NOT_FOUND;
				if ( _trace.isTracing(CATMDLTrace_CIT.DEBUG) )
					_trace.traceText("PPRComboBoxUtils.selectInComboBox " + cb.getName() +" :" + newSelection + " not found !");
		        }
		    }
		  }
		 return retVal;
		}

		public static void fillComboBox(CATComboBox cb, String[] newList)
		{ fillComboBox(cb, newList, null, false);
		}

		public static int fillComboBox(CATComboBox cb, String[] newList, String newSelection, bool changeSelection)
		{ int retVal = SELECTION_NOT_CHANGED;
		  // A null list is treated as empty, so the box is still cleared by setItems.
		  String[] myList = newList==null?new string[0]:newList;
		  if ( _trace.isTracing(CATMDLTrace_CIT.DEBUG) )
			_trace.traceText("PPRComboBoxUtils.fillComboBox " + cb.getName() +" #" + myList.Length + " newSelection:" + newSelection);
		  cb.setItems(myList);
		  // Unlike selectInComboBox, there is no comparison with the old selection. For example,
		  // filling {"A","B"} with "B" and changeSelection true selects index 1 and returns
		  // SELECTION_CHANGED. An empty list with a non-editable box returns
		  // SELECTION_NOT_CHANGED, not SELECTION_NOT_FOUND.
		  if ( newList!=null && newList.Length>0 ) {
		    if ( changeSelection && newSelection!=null ) {
		      for (int i=0; i<newList.Length; ++i) {
		       if ( newSelection.Equals(newList[i]) ) {
		         cb.setSelection(i);
		         retVal = SELECTION_CHANGED;
		         break;
		       }
		      }
		      if ( retVal!=SELECTION_CHANGED ) {
				if ( cb.getEditable() ) {
                  cb.setSelection(newSelection);
                  retVal = SELECTION_CHANGED;
		        } else {
                  retVal = SELECTION_NOT_FOUND;
				  if ( _trace.isTracing(CATMDLTrace_CIT.DEBUG) )
					_trace.traceText("PPRComboBoxUtils.fillComboBox " + cb.getName() +" :" + newSelection + " not found !");
		        }
		      }
		    }
		  } else if ( changeSelection && newSelection!=null && cb.getEditable()) {
            cb.setSelection(newSelection);
            retVal = SELECTION_CHANGED;
		  }
		 return retVal;
		}

		public static void fillComboBox(CATComboBox cb, PPRNLSStringIF[] newList)
		{ fillComboBox(cb, newList, null, false);
		}

		public static void fillComboBox(CATComboBox cb, PPRNLSStringArrayIF newList)
		{ fillComboBox(cb, newList, null, false);
		}
	}
}
