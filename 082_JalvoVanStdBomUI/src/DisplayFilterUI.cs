/*
 * Shows the current BOM filter settings as one read-only strip of labels: a revision option with
 * part state and phase, a date effectivity range and a unit effectivity range. Callers push values
 * in through the filter UI interface setters. Lookup lists, option names and the date format must
 * be supplied before the values that depend on them. Each setter rewrites a label's text and then
 * forces a layout pass. OnLayout shrinks or grows every label to its preferred width and sizes
 * each panel to the sum of its labels, so the strip tracks its text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using JalvoVan.Std.Filters;
using System.Collections;
using JalvoVan.Std.Filters.UI.Logic;
using JalvoVan.Std.Filters.UI.Logic.Interfaces;
using System.Globalization;

namespace JalvoVan.Std.Bom.UI 
{

	public class DisplayFilterUI : DevExpress.XtraEditors.XtraUserControl , IFilterUI , IRevisionFilterUI , IDateFilterUI , IUnitFilterUI
	{
		/// <summary>
		/// Captions shared by every instance; a translation provider may overwrite them, and each
		/// instance shows the new text only after its own Translate runs.
		/// </summary>
		public static string RevisionFilterString = "Revision Filter";
		public static string StateString = "State";
		public static string PhaseString = "Phase";
		public static string DateEffectivityString = "Date Effectivity";
		public static string UnitEffectivityString = "Unit Effectivity";
		public static string DateEffectivityFromString = "From";
		public static string DateEffectivityToString = "To";
		public static string UnitEffectivityFromString = "From";
		public static string UnitEffectivityToString = "To";

		private System.Windows.Forms.Panel RevisionFilterPanel;
		private System.Windows.Forms.Panel DateEffectivityPanel;
		private System.Windows.Forms.Panel UnitEffectivityPanel;
		private System.ComponentModel.Container components = null;
		private int dateFilterOptionsIndex;
		private System.Windows.Forms.Label RevisionOptionLabel;
		private System.Windows.Forms.Label StateLabel;
		private System.Windows.Forms.Label PhaseLabel;
		private System.Windows.Forms.Label UnitFromLabel;
		private System.Windows.Forms.Label UnitToLabel;
		private System.Windows.Forms.Label DateFromLabel;
		private System.Windows.Forms.Label DateToLabel;
		private string dateFormat;
		private System.Windows.Forms.Label PartPhaseLabel;
		private System.Windows.Forms.Label PartStateLabel;
		private System.Windows.Forms.Label RevisionFilterLabel;
		private System.Windows.Forms.Label DateEffectivityLabel;
		private System.Windows.Forms.Label UnitEffectivityLabel;
		private System.Windows.Forms.Label DateEffectivityToLabel;
		private System.Windows.Forms.Label DateEffectivityFromLabel;
		private System.Windows.Forms.Label UnitEffectivityToLabel;
		private System.Windows.Forms.Label UnitEffectivityFromLabel;

		private ArrayList stateLookup;
		private ArrayList phaseLookup;
		private bool unitFromEnabled;
		private string unitFrom;
		private bool unitToEnabled;
		private string unitTo;

		private string[] revisionOptionsNames;
		private DateTimeFormatInfo formatInfo = new DateTimeFormatInfo();


		public DisplayFilterUI()
		{
			// The date separator is fixed so that a "/" in the date format always prints as "/",
			// whatever the current culture.
			formatInfo.DateSeparator = "/";
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The strip cannot be selected and is skipped by Tab, so it never takes focus from the
			// editors around it.
			SetStyle(ControlStyles.Selectable,false);					
			TabStop = false;
			// Replaces the designer's caption text with the current static strings, so captions
			// set before construction take effect.
			Translate();
		}

		#region Translation

		/// <summary>
		/// Opening "&lt;" and closing "&gt;" characters frame each group, with "|" between fields.
		/// With the default strings the revision group reads "&lt;opt&gt; &lt;State: s | Phase:
		/// p&gt;", and the date group reads "&lt;From: d1 | To: d2&gt;".
		/// </summary>
		public void Translate()
		{
			RevisionFilterLabel.Text = RevisionFilterString + ":";
			PartStateLabel.Text = "<" + StateString + ":";
			PartPhaseLabel.Text = PhaseString + ":";
			DateEffectivityLabel.Text = DateEffectivityString + ":";
			UnitEffectivityLabel.Text = UnitEffectivityString + ":";
			DateEffectivityFromLabel.Text = "<" + DateEffectivityFromString + ":" ;
			DateEffectivityToLabel.Text = DateEffectivityToString + ":";
			UnitEffectivityFromLabel.Text = "<" + UnitEffectivityFromString + ":";
			UnitEffectivityToLabel.Text = UnitEffectivityToString + ":";
		}

		#endregion 

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.RevisionFilterPanel = new System.Windows.Forms.Panel();
			this.PhaseLabel = new System.Windows.Forms.Label();
			this.PartPhaseLabel = new System.Windows.Forms.Label();
			this.StateLabel = new System.Windows.Forms.Label();
			this.PartStateLabel = new System.Windows.Forms.Label();
			this.RevisionOptionLabel = new System.Windows.Forms.Label();
			this.RevisionFilterLabel = new System.Windows.Forms.Label();
			this.DateEffectivityPanel = new System.Windows.Forms.Panel();
			this.DateToLabel = new System.Windows.Forms.Label();
			this.DateEffectivityToLabel = new System.Windows.Forms.Label();
			this.DateFromLabel = new System.Windows.Forms.Label();
			this.DateEffectivityFromLabel = new System.Windows.Forms.Label();
			this.DateEffectivityLabel = new System.Windows.Forms.Label();
			this.UnitEffectivityPanel = new System.Windows.Forms.Panel();
			this.UnitToLabel = new System.Windows.Forms.Label();
			this.UnitEffectivityToLabel = new System.Windows.Forms.Label();
			this.UnitFromLabel = new System.Windows.Forms.Label();
			this.UnitEffectivityFromLabel = new System.Windows.Forms.Label();
			this.UnitEffectivityLabel = new System.Windows.Forms.Label();
			this.RevisionFilterPanel.SuspendLayout();
			this.DateEffectivityPanel.SuspendLayout();
			this.UnitEffectivityPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// RevisionFilterPanel
			// 
			this.RevisionFilterPanel.Controls.Add(this.PhaseLabel);
			this.RevisionFilterPanel.Controls.Add(this.PartPhaseLabel);
			this.RevisionFilterPanel.Controls.Add(this.StateLabel);
			this.RevisionFilterPanel.Controls.Add(this.PartStateLabel);
			this.RevisionFilterPanel.Controls.Add(this.RevisionOptionLabel);
			this.RevisionFilterPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.RevisionFilterPanel.Location = new System.Drawing.Point(88, 0);
			this.RevisionFilterPanel.Name = "RevisionFilterPanel";
			this.RevisionFilterPanel.Size = new System.Drawing.Size(256, 32);
			this.RevisionFilterPanel.TabIndex = 0;
			// 
			// PhaseLabel
			// 
			this.PhaseLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.PhaseLabel.Location = new System.Drawing.Point(189, 0);
			this.PhaseLabel.Name = "PhaseLabel";
			this.PhaseLabel.Size = new System.Drawing.Size(25, 32);
			this.PhaseLabel.TabIndex = 2;
			this.PhaseLabel.Text = "label1";
			this.PhaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PartPhaseLabel
			// 
			this.PartPhaseLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.PartPhaseLabel.Location = new System.Drawing.Point(144, 0);
			this.PartPhaseLabel.Name = "PartPhaseLabel";
			this.PartPhaseLabel.Size = new System.Drawing.Size(45, 32);
			this.PartPhaseLabel.TabIndex = 4;
			this.PartPhaseLabel.Text = "Phase:";
			this.PartPhaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StateLabel
			// 
			this.StateLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.StateLabel.Location = new System.Drawing.Point(88, 0);
			this.StateLabel.Name = "StateLabel";
			this.StateLabel.Size = new System.Drawing.Size(56, 32);
			this.StateLabel.TabIndex = 2;
			this.StateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PartStateLabel
			// 
			this.PartStateLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.PartStateLabel.Location = new System.Drawing.Point(48, 0);
			this.PartStateLabel.Name = "PartStateLabel";
			this.PartStateLabel.Size = new System.Drawing.Size(40, 32);
			this.PartStateLabel.TabIndex = 1;
			this.PartStateLabel.Text = "State:";
			this.PartStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// RevisionOptionLabel
			// 
			this.RevisionOptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.RevisionOptionLabel.Location = new System.Drawing.Point(0, 0);
			this.RevisionOptionLabel.Name = "RevisionOptionLabel";
			this.RevisionOptionLabel.Size = new System.Drawing.Size(48, 32);
			this.RevisionOptionLabel.TabIndex = 0;
			this.RevisionOptionLabel.Text = "<RevisionOption>";
			this.RevisionOptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// RevisionFilterLabel
			// 
			this.RevisionFilterLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.RevisionFilterLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.RevisionFilterLabel.Location = new System.Drawing.Point(0, 0);
			this.RevisionFilterLabel.Name = "RevisionFilterLabel";
			this.RevisionFilterLabel.Size = new System.Drawing.Size(88, 32);
			this.RevisionFilterLabel.TabIndex = 0;
			this.RevisionFilterLabel.Text = "Revision Filter:";
			this.RevisionFilterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DateEffectivityPanel
			// 
			this.DateEffectivityPanel.Controls.Add(this.DateToLabel);
			this.DateEffectivityPanel.Controls.Add(this.DateEffectivityToLabel);
			this.DateEffectivityPanel.Controls.Add(this.DateFromLabel);
			this.DateEffectivityPanel.Controls.Add(this.DateEffectivityFromLabel);
			this.DateEffectivityPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.DateEffectivityPanel.Location = new System.Drawing.Point(432, 0);
			this.DateEffectivityPanel.Name = "DateEffectivityPanel";
			this.DateEffectivityPanel.Size = new System.Drawing.Size(176, 32);
			this.DateEffectivityPanel.TabIndex = 3;
			// 
			// DateToLabel
			// 
			this.DateToLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.DateToLabel.Location = new System.Drawing.Point(123, 0);
			this.DateToLabel.Name = "DateToLabel";
			this.DateToLabel.Size = new System.Drawing.Size(16, 32);
			this.DateToLabel.TabIndex = 9;
			this.DateToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DateEffectivityToLabel
			// 
			this.DateEffectivityToLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.DateEffectivityToLabel.Location = new System.Drawing.Point(80, 0);
			this.DateEffectivityToLabel.Name = "DateEffectivityToLabel";
			this.DateEffectivityToLabel.Size = new System.Drawing.Size(43, 32);
			this.DateEffectivityToLabel.TabIndex = 8;
			this.DateEffectivityToLabel.Text = "To:";
			this.DateEffectivityToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DateFromLabel
			// 
			this.DateFromLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.DateFromLabel.Location = new System.Drawing.Point(40, 0);
			this.DateFromLabel.Name = "DateFromLabel";
			this.DateFromLabel.Size = new System.Drawing.Size(40, 32);
			this.DateFromLabel.TabIndex = 1;
			this.DateFromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DateEffectivityFromLabel
			// 
			this.DateEffectivityFromLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.DateEffectivityFromLabel.Location = new System.Drawing.Point(0, 0);
			this.DateEffectivityFromLabel.Name = "DateEffectivityFromLabel";
			this.DateEffectivityFromLabel.Size = new System.Drawing.Size(40, 32);
			this.DateEffectivityFromLabel.TabIndex = 0;
			this.DateEffectivityFromLabel.Text = "From:";
			this.DateEffectivityFromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DateEffectivityLabel
			// 
			this.DateEffectivityLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.DateEffectivityLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.DateEffectivityLabel.Location = new System.Drawing.Point(344, 0);
			this.DateEffectivityLabel.Name = "DateEffectivityLabel";
			this.DateEffectivityLabel.Size = new System.Drawing.Size(88, 32);
			this.DateEffectivityLabel.TabIndex = 2;
			this.DateEffectivityLabel.Text = "Date Effectivity:";
			this.DateEffectivityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UnitEffectivityPanel
			// 
			this.UnitEffectivityPanel.Controls.Add(this.UnitToLabel);
			this.UnitEffectivityPanel.Controls.Add(this.UnitEffectivityToLabel);
			this.UnitEffectivityPanel.Controls.Add(this.UnitFromLabel);
			this.UnitEffectivityPanel.Controls.Add(this.UnitEffectivityFromLabel);
			this.UnitEffectivityPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.UnitEffectivityPanel.Location = new System.Drawing.Point(708, 0);
			this.UnitEffectivityPanel.Name = "UnitEffectivityPanel";
			this.UnitEffectivityPanel.Size = new System.Drawing.Size(212, 32);
			this.UnitEffectivityPanel.TabIndex = 5;
			// 
			// UnitToLabel
			// 
			this.UnitToLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.UnitToLabel.Location = new System.Drawing.Point(139, 0);
			this.UnitToLabel.Name = "UnitToLabel";
			this.UnitToLabel.Size = new System.Drawing.Size(16, 32);
			this.UnitToLabel.TabIndex = 7;
			this.UnitToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UnitEffectivityToLabel
			// 
			this.UnitEffectivityToLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.UnitEffectivityToLabel.Location = new System.Drawing.Point(96, 0);
			this.UnitEffectivityToLabel.Name = "UnitEffectivityToLabel";
			this.UnitEffectivityToLabel.Size = new System.Drawing.Size(43, 32);
			this.UnitEffectivityToLabel.TabIndex = 6;
			this.UnitEffectivityToLabel.Text = "To:";
			this.UnitEffectivityToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UnitFromLabel
			// 
			this.UnitFromLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.UnitFromLabel.Location = new System.Drawing.Point(40, 0);
			this.UnitFromLabel.Name = "UnitFromLabel";
			this.UnitFromLabel.Size = new System.Drawing.Size(56, 32);
			this.UnitFromLabel.TabIndex = 4;
			this.UnitFromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UnitEffectivityFromLabel
			// 
			this.UnitEffectivityFromLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.UnitEffectivityFromLabel.Location = new System.Drawing.Point(0, 0);
			this.UnitEffectivityFromLabel.Name = "UnitEffectivityFromLabel";
			this.UnitEffectivityFromLabel.Size = new System.Drawing.Size(40, 32);
			this.UnitEffectivityFromLabel.TabIndex = 3;
			this.UnitEffectivityFromLabel.Text = "From:";
			this.UnitEffectivityFromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UnitEffectivityLabel
			// 
			this.UnitEffectivityLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.UnitEffectivityLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.UnitEffectivityLabel.Location = new System.Drawing.Point(608, 0);
			this.UnitEffectivityLabel.Name = "UnitEffectivityLabel";
			this.UnitEffectivityLabel.Size = new System.Drawing.Size(100, 32);
			this.UnitEffectivityLabel.TabIndex = 4;
			this.UnitEffectivityLabel.Text = "Unit Effectivity:";
			this.UnitEffectivityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DisplayFilterUI
			// 
			this.Controls.Add(this.UnitEffectivityPanel);
			this.Controls.Add(this.UnitEffectivityLabel);
			this.Controls.Add(this.DateEffectivityPanel);
			this.Controls.Add(this.DateEffectivityLabel);
			this.Controls.Add(this.RevisionFilterPanel);
			this.Controls.Add(this.RevisionFilterLabel);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.Name = "DisplayFilterUI";
			this.Size = new System.Drawing.Size(928, 32);
			this.RevisionFilterPanel.ResumeLayout(false);
			this.DateEffectivityPanel.ResumeLayout(false);
			this.UnitEffectivityPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public int RevisionFilterOptionsIndex 
		{
			set 
			{
				// The value is an index into the names given to SetRevisionOptions. That call must
				// come first, and the index must be in range, or the array access throws.
				this.RevisionOptionLabel.Text = string.Format("<{0}>" ,this.revisionOptionsNames[value]);
				// Changing Text does not resize a label, so layout is forced to refit widths to
				// the new text.
				PerformLayout();
			}
		}

		public void EnablePartState(bool enable) 
		{

		}

		public void EnablePartPhase(bool enable) 
		{
			
		}

		/// <summary>
		/// Gets the state in a lookup value.
		/// </summary>
		/// <param name="state">The state value.</param>
		/// <returns>If the state is lookup so gets the lookup value, else gets the state.</returns>
		private string GetState (string state) 
		{
			// The "none" marker shows as an empty field rather than as the marker itself.
			if( state == RevisionFilterEditorLogic.NoneValueForRevisionLookup)
				return string.Empty;					

			try {
				// A numeric state is used as an index into the state lookup list. For example, "1"
				// with the list [A, B] shows "B".
				int key = int.Parse(state);
				return (string)this.stateLookup[key];			
		    } catch(Exception ) { // cannot replace the value
				// Any failure is caught here: text that is not a number, an index out of range, a
				// lookup list that was never set, or an entry that is not a string. In each case
				// the raw value is shown unchanged.
				return state;
			}
		}

		/// <summary>
		/// Gets the phase in a lookup value.
		/// </summary>
		/// <param name="phase">The phase value.</param>
		/// <returns>If the phase is lookup so gets the lookup value, else gets the phase.</returns>
		private string GetPhase(string phase) 
		{
			// GetPhase follows the same rules as GetState, using the phase lookup list.
			if( phase == RevisionFilterEditorLogic.NoneValueForRevisionLookup)
				return string.Empty;								

			try {
				int key = Int32.Parse(phase);			
				return (string)this.phaseLookup[key];			
			} catch(Exception) { // cannot replace the value
				return phase;
			}
		}

		public string PartPhase
		{
			set 
			{
				// The ">" closes the revision group that PartStateLabel opened with "<".
				this.PhaseLabel.Text = GetPhase(value) + ">";
				PerformLayout();
			}
		}

		public string PartState
		{
			set 
			{						
				// The " |" separates the state from the phase caption that follows.
				this.StateLabel.Text = GetState(value) + " |";
				PerformLayout();
			}
		}

		public void SetChooseAllRevisions() 
		{
			throw new NotImplementedException();
		}

		public void SetChooseLastestRevision() 
		{
			throw new NotImplementedException();
		}

		public void SetChooseLastPublicRevision() 
		{
			throw new NotImplementedException();			
		}
		
		public void SetStateLookUp(ArrayList stateLookUpValues) 
		{
			this.stateLookup = stateLookUpValues;						
		}
		
		public void SetPhaseLookUp(ArrayList phaseLookUpValues) 
		{							
		    this.phaseLookup = phaseLookUpValues;									
		}

		public void SetRevisionOptions(String[] revisionOptions)
		{
			this.revisionOptionsNames = revisionOptions;
		}

		public int DateFilterOptionsIndex 
		{
			get 
			{
				return this.dateFilterOptionsIndex;				
			}
			set 
			{				
				this.dateFilterOptionsIndex = value;				
			}
		}

		public DateTime DateFrom 
		{			
			set 
			{
				this.DateFromLabel.Text = string.Empty;
				// DateTime.MinValue means no date. The label then shows only the separator, for
				// example " |" instead of a formatted date followed by " |".
				if(value != DateTime.MinValue)
					this.DateFromLabel.Text = value.ToString(this.dateFormat, this.formatInfo);
				this.DateFromLabel.Text += " |";
				PerformLayout();
			}
		}

		public DateTime DateTo 
		{			
			set 
			{
				this.DateToLabel.Text = string.Empty;
				if(value != DateTime.MinValue)
					this.DateToLabel.Text = value.ToString(this.dateFormat, this.formatInfo);
				// The ">" closes the date group that the "From" caption opened.
				this.DateToLabel.Text += ">";
				PerformLayout();
			}
		}
		public string DateFormat 
		{
			set 
			{
				dateFormat = value;
			}
		}
		public bool AllowOverlapping 
		{
			set 
			{
			}
		}
		public void EnableDateFrom(bool enabled) 
		{
			
		}
		public void EnableDateTo(bool enabled) 
		{
			
		}
		public void EnableAllowOverlapping(bool enabled) 
		{
			
		}
		public void SetDateOptions(string[] dateOptionsValues) 
		{
			
		}

		#region IDateFilterUI Members

		bool global::JalvoVan.Std.Filters.UI.Logic.Interfaces.IDateFilterUI.Disabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}


		#endregion

		#region IUnitFilterUI Members

		bool global::JalvoVan.Std.Filters.UI.Logic.Interfaces.IUnitFilterUI.Disabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		#endregion

		#region IRevisionFilterUI Members

		bool global::JalvoVan.Std.Filters.UI.Logic.Interfaces.IRevisionFilterUI.Disabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		#endregion



		#region IUnitFilterUI Members

		

		public void SetUnitEffectivityPattern(string value)
		{
		}

		public void EnableUnitFrom(bool enable)
		{
			// The label is rewritten only when the enabled state changes. Since the flag starts
			// false, an early EnableUnitFrom(false) leaves the label as it was.
			if (this.unitFromEnabled != enable)
			{
				this.unitFromEnabled = enable;
				if(!unitFromEnabled)
				{
					// While disabled, the stored value is hidden but kept, so re-enabling shows it
					// again.
					this.UnitFromLabel.Text = " |";
				}
				else
				{
					this.UnitFromLabel.Text = this.unitFrom + " |";
				}
			}
			PerformLayout();
		}

		public void EnableUnitTo(bool enable)
		{
			if(this.unitToEnabled != enable)
			{
				this.unitToEnabled = enable;
				if(!unitToEnabled)
				{
					this.UnitToLabel.Text = ">";
				}
				else
				{
					this.UnitToLabel.Text = this.unitTo + ">";
				}				
			}
			PerformLayout();
		}

		public int UnitFilterOptionsIndex
		{
			get
			{
                throw new System.NotImplementedException();
			}
			set
			{
				
			}
		}

		public string UnitFrom
		{
			get
			{
                throw new System.NotImplementedException();
			}
			set
			{
				// The value is stored even while disabled, so a later EnableUnitFrom(true) can
				// display it.
				this.unitFrom = value;
				if(this.unitFromEnabled)
				{
					this.UnitFromLabel.Text = unitFrom + " |";
				}
				else
				{
					this.UnitFromLabel.Text = " |";
				}
				PerformLayout();
			}
		}

		public string UnitTo
		{
			get
			{
                throw new System.NotImplementedException();
			}
			set
			{
				// The same pattern as UnitFrom: always store the value, and show it only while
				// enabled, followed by the closing ">".
				this.unitTo = value;
				if(this.unitToEnabled)
				{
					this.UnitToLabel.Text = unitTo + ">";
				}
				else
				{
					this.UnitToLabel.Text = ">";
				}
				PerformLayout();
			}
		}

		public void SetUnitOptions(String[] unitOptions)
		{
			
		}

		public void EnableUnitOptions(bool enable)
		{
			
		}

		#endregion

		#region Layout

		/// <summary>
		/// Relayout the control.
		/// </summary>
		/// <param name="levent">The layout event arguments.</param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout (levent);
			// Only direct children are handled here. Panels size their own labels through
			// LayoutPanel.
			foreach (Control control in this.Controls)
			{
				if(control is Panel)
				{
					LayoutPanel((Panel)control);
				}
				else if(control is Label)
				{
					LayoutLabel((Label)control);
				}
			}
		}

		/// <summary>
		/// Re-layout the panel - calculates the size of the panel.
		/// </summary>
		/// <param name="panel">Panel to layout.</param>
		private static void LayoutPanel(Panel panel)
		{
			// The panel width becomes the sum of its labels' preferred widths. For labels of 40,
			// 30 and 50 pixels, the panel gets 120. Children that are not labels add nothing.
			int width = 0;
			foreach (Control control in panel.Controls)
			{
				if(control is Label)
				{
					Label label = (Label)control;
					LayoutLabel(label);
					width += control.Width; 
				}
			}
			panel.Width = width;
		}
		
		/// <summary>
		/// Relayout the label - sets the width of the label to the preferred width.
		/// </summary>
		/// <param name="label">The label to layout.</param>
		private static void LayoutLabel(Label label)
		{
			// Width is assigned only when it differs. A pass in which every label already fits
			// therefore changes nothing.
			if(label.Width != label.PreferredWidth)
			{
				label.Width = label.PreferredWidth;
			}
		}
		#endregion
	}
}
