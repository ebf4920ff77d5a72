/*
 * Shows a yes/no question whose text and answer handler come from the dialog's document
 * parameters. On the first onDocumentChanged, the document is split into the _inputs table using
 * '/' and '=' as separators. The title and question are looked up in the message catalog under
 * Component and MsgId, and /pN markers in them are replaced with input values. The UserAnswer
 * class name is then recorded. The three control keys are removed, so only the remaining entries
 * reach the handler. OK or Cancel creates the handler by reflection, passes it the inputs and the
 * answer, and then unstacks the document manager. Any lookup or creation failure is reported
 * through the session's assert.
 */
using System;
namespace com.quavanex.PPRNBJdialog
{
	using CATDialog = com.quavanex.catjdialog.CATDialog;
	using CATDialogBox = com.quavanex.catjdialog.CATDialogBox;
	using CATDocumentManager = com.quavanex.catjdialog.CATDocumentManager;
	using CATLabel = com.quavanex.catjdialog.CATLabel;
	using CATNotification = com.quavanex.catjdialog.CATNotification;
	using CATUserDialog = com.quavanex.catjdialog.CATUserDialog;
	using ParametersServices = com.quavanex.PPRNBbase.utils.ParametersServices;
	using CATMessageCatalog = com.quavanex.catjsystem.CATMessageCatalog;
	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using CloneNotSupportedException = java.lang.CloneNotSupportedException;
	using InstantiationException = java.lang.InstantiationException;
	using StringBuffer = java.lang.StringBuffer;
	using ClassNotFoundException = java.lang.ClassNotFoundException;
	using IllegalAccessException = java.lang.IllegalAccessException;
	using NoSuchMethodException = java.lang.NoSuchMethodException;
	using Object = java.lang.Object;
	using Constructor = java.lang.reflect.Constructor;
	using InvocationTargetException = java.lang.reflect.InvocationTargetException;
	using Hashtable = java.util.Hashtable;
	public class PPRAskBox:CATUserDialog
	{
		/// <summary>
		/// setTitle/getTitle, setMessage/getMessage and every assert call use these widgets, so
		/// they must be set before those calls run; nothing in this class assigns them.
		/// </summary>
		public CATDialogBox _dialogBox;
		public CATLabel _lblMsg;
		private System.String _userAnswerClassName;
		/// <summary>
		/// Stays null until the document is first parsed. The null check in onDocumentChanged uses
		/// it as a flag, so later document changes never re-parse or change the texts.
		/// </summary>
		private Hashtable _inputs;
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog");
		public PPRAskBox(CATDialog iParent, System.String iName):base(iParent, iName, "PPRAskBox")
		{
			_userAnswerClassName = null;
			_inputs = null;
		}
		public PPRAskBox()
		{
			_userAnswerClassName = null;
			_inputs = null;
		}
		public override void  onDocumentChanged(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			if (_trace.isTracing(1))
				_trace.traceText("PPRAskBox.onDocumentChanged ");
            
			if (_inputs == null)
			{
				_inputs = ParametersServices.extractParameters(CATDocumentManager.getDocument(iDialog), '/', '=');
                
				System.String key;
				key = (System.String) _inputs.get("Component");
				System.String msgId;
				msgId = (System.String) _inputs.get("MsgId");
				// Both keys are needed; if either is missing, the title and message keep their
				// current values. Each catalog entry is applied only when found.
				if (key != null && msgId != null)
				{
					CATMessageCatalog mc;
					mc = iDialog.getSession().getMessageCatalog();
                    
					System.String title;
					title = mc.get(key, msgId + ".AskTitle");
					if (title != null)
						setTitle(replaceParameters(title, _inputs));
                    
					System.String msg;
					msg = mc.get(key, msgId + ".AskQuestion");
					if (msg != null)
						setMessage(replaceParameters(msg, _inputs));
				}
				// These keys are removed whether or not they were present, so the handler never
				// receives them through setInputs.
				_inputs.remove("Component");
				_inputs.remove("MsgId");
                
				System.String c;
				c = (System.String) _inputs.get("UserAnswer");
				if (c != null)
					setUserAnswerClassName(c);
				_inputs.remove("UserAnswer");
			}
		}
		public override void  onOK(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			// The handler runs before the dialog is unstacked, so it still receives the live
			// dialog box.
			this.userAnswer(true);
			CATDocumentManager.getDocumentManager(iDialog).unstack();
		}
		public override void  onCancel(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			userAnswer(false);
			CATDocumentManager.getDocumentManager(iDialog).unstack();
		}
		public override void  setTitle(System.String iTitle)
		{
			_dialogBox.setTitle(iTitle);
		}
		public override System.String getTitle()
		{
			return _dialogBox.getTitle();
		}
		public virtual void  setMessage(System.String iMsg)
		{
			_lblMsg.setTitle(iMsg);
		}
		public virtual System.String getMessage()
		{
			return _lblMsg.getTitle();
		}
		public virtual void  setUserAnswerClassName(System.String className)
		{
			_userAnswerClassName = className;
		}
		/// <summary>
		/// Returns the class name stored by the one-argument overload, or null if none was set.
		/// </summary>
		public virtual System.String setUserAnswerClassName()
		{
			return _userAnswerClassName;
		}
		private void  userAnswer(bool isYes)
		{
			// A new handler instance is created for every answer. When creation fails, nothing is
			// called and the caller still unstacks.
			PPRAskBoxUserAnswer userAnswer = instanciateUserAnswer();
			if (userAnswer != null)
			{
				userAnswer.setInputs(_inputs);
				userAnswer.userAnswered(_dialogBox, isYes);
			}
		}
		private PPRAskBoxUserAnswer instanciateUserAnswer()
		{
			// With no class name set, an assert is raised and null is returned.
			if (_userAnswerClassName == null)
			{
				_dialogBox.getSession().assert("PPRAskBox", "Unknown UserAnswer", "UserAnswer not set");
				return null;
			}
            
			try
			{
				java.lang.Class c;
				// The class must be loadable by name, have a public no-argument constructor, and
				// implement PPRAskBoxUserAnswer. Each failure gets its own assert text.
				c = java.lang.Class.forName(_userAnswerClassName);
				Constructor constructor;
				constructor = c.getConstructor(new java.lang.Class[0]);
				System.Object obj;
                
				obj = constructor.newInstance(new System.Object[0]);
				if (!(obj is PPRAskBoxUserAnswer))
				{
					_dialogBox.getSession().assert("PPRAskBox", "Unknown UserAnswer", _userAnswerClassName + " Not Instance of PPRAskBoxUserAnswer");
					return null;
				}
				return (PPRAskBoxUserAnswer) obj;
			}
            
			catch (ClassNotFoundException)
			{
				_dialogBox.getSession().assert("PPRAskBox", "Unknown UserAnswer", "ClassNotFoundException " + _userAnswerClassName);
			}
            
			catch (NoSuchMethodException)
			{
				_dialogBox.getSession().assert("PPRAskBox", "Unknown UserAnswer", "NoSuchMethodException " + _userAnswerClassName + "()");
			}
            
			catch (InvocationTargetException)
			{
				_dialogBox.getSession().assert("PPRAskBox", "Unknown UserAnswer", "InvocationTargetException " + _userAnswerClassName + "()");
			}
            
			catch (IllegalAccessException)
			{
				_dialogBox.getSession().assert("PPRAskBox", "Unknown UserAnswer", "IllegalAccessException " + _userAnswerClassName + "()");
			}
            
			catch (InstantiationException)
			{
				_dialogBox.getSession().assert("PPRAskBox", "Unknown UserAnswer", "InstantiationException " + _userAnswerClassName + "()");
			}
			// Reached only after one of the caught exceptions. Any other exception from the
			// reflective calls propagates to onOK/onCancel.
			return null;
		}
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static System.String replaceParameters(System.String iMsg, Hashtable parameters)
		{
			// Replaces each "/p" marker and the decimal digits after it with the value stored
			// under "P" plus that number. For example, "Delete /p1 now?" with P1=file.txt yields
			// "Delete file.txt now?": the marker is found at 7, the digit scan stops at index 10,
			// "Delete " and the value are appended, and the scan resumes at index 10 for " now?".
			// A marker with no digits looks up "P0".
			if (iMsg == null) return null;
			// With no parameters, the text is returned as is, including any markers.
			if (parameters == null || parameters.size() == 0) return iMsg;
			StringBuffer msg = new StringBuffer(iMsg.Length);
			int index;
			int oldIndex = 0;
			for (; ; )
			{
				index = iMsg.IndexOf("/p", oldIndex);
				if (index >= 0)
				{
					int i = index + 2;
					int number = 0;
					while (i < iMsg.Length)
					{
						char c = iMsg[i];
						if (! System.Char.IsDigit(c))
							break;
						number = number * 10 + (c - '0');
						i++;
					}
					System.String paramValue = (System.String) parameters.get("P" + number);
					msg.append(iMsg.Substring(oldIndex, (index) - (oldIndex)));
					msg.append(paramValue);
					oldIndex = i;
				}
				else
				{
					msg.append(iMsg.Substring(oldIndex));
					break;
				}
			}
			return msg.ToString();
		}
	}
}
