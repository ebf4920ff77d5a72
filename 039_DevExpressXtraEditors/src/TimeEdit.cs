/*
 * Time editor whose edit value starts as today's date and is read back as a DateTime through a
 * lenient conversion. Its mask manager uses a time-specific copy of the mask with the format mask
 * supplied by Properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors {
	[Designer("DevExpress.XtraEditors.Design.TimeEditDesigner, DevExpress.XtraEditors.v6.3.Design"), ToolboxItem(true),
	 ToolboxBitmap(typeof(BaseEdit), "Bitmaps.TimeEdit.bmp")]
	public class TimeEdit : BaseSpinEdit {
		public TimeEdit() {
			fOldEditValue = fEditValue = DateTime.Today;
		}

		[Browsable(false)]
		public override string EditorTypeName { get { return "TimeEdit"; } }

		[ Description("Gets an object containing properties, methods and events specific to the time editor."),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Properties")]
		public new RepositoryItemTimeEdit Properties { get { return base.Properties as RepositoryItemTimeEdit; } }

		[Browsable(false), Bindable(false)]
		public override string Text {
			get { return base.Text; }
			// Assignments are ignored; the text follows the edit value instead.
			set { }
		}

		/// <summary>
		/// A TimeSpan becomes the DateTime with the same tick count, so 2 hours gives 02:00 on the
		/// minimum date. Other values are parsed from ToString(); a parse failure, or null making
		/// ToString throw, yields DateTime.MinValue.
		/// </summary>
		static DateTime ConvertObjectToDateTime(object val) {
			if(val is DateTime) return (DateTime)val;
			if(val is TimeSpan) return new DateTime(((TimeSpan)val).Ticks);
			try {
				return DateTime.Parse(val.ToString());
			} catch {
				return DateTime.MinValue;
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Description("Gets or sets the currently edited time value."), Category("Appearance")]
		public DateTime Time {
			get { return ConvertObjectToDateTime(EditValue); }
			set { EditValue = value; }
		}

		/// <summary>
		/// The caller's mask is copied into a TimeEditMaskProperties and its EditMask is replaced
		/// by Properties.GetFormatMask for the same culture, leaving the original unchanged.
		/// </summary>
		protected internal override MaskManager CreateMaskManager(MaskProperties mask) {
			MaskProperties timeMask = new TimeEditMaskProperties();
			timeMask.Assign(mask);
			timeMask.EditMask = Properties.GetFormatMask(mask.EditMask, mask.Culture);
			return base.CreateMaskManager(timeMask);
		}
	}
}
