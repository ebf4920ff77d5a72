/*
 * Links Word application events to add-in actions. Assigning App attaches handlers for document
 * open, document change and before-close, detaching them from any previous instance first. Opening
 * runs the open routine and a change refreshes the menu. Closing may check the document in,
 * depending on a config setting and a one-shot skip flag.
 */
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace STWord
{
	[ProgId("STWord.AppEvents"), Guid("F66A3CC9-39D5-3AC1-849B-7BE36EF69F8D"), ComVisible(true)]
    public class AppEvents
    {
        public AppEvents() : base()
        {
        }

        [AccessedThroughProperty("App")]
		private Microsoft.Office.Interop.Word.Application _App;
		public virtual Microsoft.Office.Interop.Word.Application App
		{
			get
			{
				return _App;
			}
			set
			{
				// Unhooking the old instance before replacing it keeps handlers from firing twice
				// or from a stale application.
				if (_App != null)
				{
					_App.DocumentOpen -= App_DocumentOpen;
					_App.DocumentChange -= App_DocumentChange;
					_App.DocumentBeforeClose -= App_DocumentBeforeClose;
				}
				_App = value;
				if (_App != null)
				{
					_App.DocumentOpen += App_DocumentOpen;
					_App.DocumentChange += App_DocumentChange;
					_App.DocumentBeforeClose += App_DocumentBeforeClose;
				}
			}
		}

		private void App_DocumentOpen(Document Doc)
		{
			STOpen.ExecOpen();
		}

		private void App_DocumentChange()
		{
			STMenu.ST_EnableMenu();
		}

		private void App_DocumentBeforeClose(Document Doc, ref bool Cancel)
		{
			// The skip flag is cleared when used, so it suppresses only the next close.
			if (STGlobalFunc.gIgnoreCheckInOnClose == true)
			{
				STGlobalFunc.gIgnoreCheckInOnClose = false;
				return;
			}
			string CheckInOnClose = "$Local\\" + STGlobalVars.ApplicationName + "\\CheckInOnClose";
			string WorkLocally = STGlobalFunc.ST_GetConfigSetting(ref CheckInOnClose);
			// UCase makes the setting match case-insensitively, so "yes" and "Yes" both enable
			// check-in.
			if (Strings.UCase(WorkLocally) == "YES")
			{
				short CurrentState = STLifeCycle.ST_GetState();
				// Only states 0 and 2 trigger a check-in, and Cancel is never set, so the close
				// always goes ahead.
				if (CurrentState == 0 || CurrentState == 2)
				{
					STGlobalFunc.gIgnoreCloseOnCheckIn = true;
					STLifeCycle.CheckIn();
				}
			}
		}
	}
}
