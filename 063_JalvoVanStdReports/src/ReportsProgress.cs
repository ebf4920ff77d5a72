/*
 * Relays report progress to whatever UI subscribes. Show and Close raise events asking a listener
 * to display or dismiss progress, and setting ReportName raises PropertyChanged so a bound label
 * can update. Show and each property change then pump the Windows Forms message queue, so the UI
 * repaints during long report work on the same thread.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace JalvoVan.Std.Reports
{
  /// <summary>
  /// Report progress class
  /// </summary>
  public class ReportsProgress : INotifyPropertyChanged
  {
    public event EventHandler<EventArgs> ShowProgress;
    public event EventHandler<EventArgs> CloseProgress;
    public event PropertyChangedEventHandler PropertyChanged;
    public string ReportName
    {
      get { return m_sReportName; }
      set { m_sReportName = value; OnPropertyChanged("ReportName"); }
    }

    protected void OnPropertyChanged(string name)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(name));
      }
      // Pumps pending window messages so the new name is painted before the caller continues;
      // Close does not pump.
      Application.DoEvents();
    }

    public void Show()
    {
      EventHandler<EventArgs> handler = ShowProgress;
      if (handler != null)
      {
        handler(this, new EventArgs());
      }
      Application.DoEvents();
    }

    public void Close()
    {
      EventHandler<EventArgs> handler = CloseProgress;
      if (handler != null)
      {
        handler(this, new EventArgs());
      }
    }

    /// <summary>
    /// Format label with new string
    /// </summary>
    /// <param name="sTitle">new title</param>
    public void FormatLabel(string sTitle)
    {
      try
      {
        string sReportName = this.ReportName;
        if (string.IsNullOrEmpty(sReportName)) return;
        // The current name serves as the format template and is overwritten, e.g. "Report {0}"
        // with title "Sales" becomes "Report Sales", so later calls have no placeholder left to
        // fill.
        this.ReportName = string.Format(sReportName, sTitle);
      }
      catch
      {
        throw;
      }
     }

    string m_sReportName = string.Empty;


  }

}
