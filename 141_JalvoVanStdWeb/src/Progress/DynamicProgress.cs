/*
 * Holds progress-display state as plain records: ProgressData keeps a length, a position and two
 * caption strings, and ProcessData pairs one ProgressData with a stack, a double and a flag. No
 * setter checks or relates its values, so callers keep them consistent. ProcessData builds its
 * ProgressData and stack on first read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using JalvoVan.Std.SessionManagement;

namespace JalvoVan.Std.Web.Progress
{
	#region Auxiliary classes
	class ProgressData
	{
		#region Data members
		double length;
		double position;
		string majorCaption;
		string minorCaption;
		#endregion Data members

		public ProgressData() {}

		#region Public properties

		public double Length
		{
			set
			{
				this.length = value;
			}

			get
			{
				return this.length;
			}
		}

		public double Position
		{
			set
			{
				this.position = value;
			}

			get
			{
				return this.position;
			}
		}

		public string MajorCaption
		{
			set
			{
				this.majorCaption = value;
			}

			get
			{
				return this.majorCaption;
			}
		}

		public string MinorCaption
		{
			set
			{
				this.minorCaption = value;
			}

			get
			{
				return this.minorCaption;
			}
		}

		#endregion Public properties
	}

	class ProcessData
	{
		#region Data members
		ProgressData progress;
		Stack subProcesses;

		double normalizedValue;
		bool endProcessCalledForSubProcess;
		#endregion Data members

		public ProcessData()
		{
			// Starts false until a caller sets it.
			this.EndProcessCalledForSubProcess = false;
		}

		#region Public properties

		public ProgressData Progress
		{
			get
			{
				// Created on first read, so this getter never returns null and every later read
				// returns the same instance, keeping changes made through it.
				if(this.progress == null)
				{
					this.progress = new ProgressData();
				}
				return this.progress;
			}
		}

		public Stack SubProcesses
		{
			get
			{
				// A non-generic Stack, so items come back as object and need a cast by the caller.
				if(this.subProcesses == null)
				{
					this.subProcesses = new Stack();
				}
				return this.subProcesses;
			}
		}

		public double NormalizedValue
		{
			set
			{
				this.normalizedValue = value;
			}

			get
			{
				return this.normalizedValue;
			}
		}

		public bool EndProcessCalledForSubProcess
		{
			set
			{
				this.endProcessCalledForSubProcess = value;
			}

			get
			{
				return this.endProcessCalledForSubProcess;
			}
		}

		#endregion Public properties
	}
	#endregion Auxiliary classes
}
