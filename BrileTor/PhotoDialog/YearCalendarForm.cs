/*
 * Shows a MonthlyCalendarControl that fills the window below a one-button toolbar, and saves an
 * image of the window when that button is pressed. Each click builds a new FormPrinting over the
 * whole form, sets its options, then writes the capture to a path made from the application
 * startup folder plus "\Form".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.PhotoCalendar;
using BrileTor.PhotoDialog.Printing;

namespace BrileTor.PhotoDialog
{
  [CLSCompliant(true)]
  public class YearCalendarForm : System.Windows.Forms.Form
  {
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.ToolBar toolBar1;
    private System.Windows.Forms.ToolBarButton toolBarButton1;
    private BrileTor.PhotoCalendar.MonthlyCalendarControl MonthlyCalendarControl;
    /// <summary>
    /// Replaced on every toolbar click by CreateFormPrintingObject, so SetProperties must run after
    /// it to configure the current instance.
    /// </summary>
    private BrileTor.PhotoDialog.Printing.FormPrinting fp;

    public YearCalendarForm()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if ( components != null ) 
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.toolBar1 = new System.Windows.Forms.ToolBar();
      this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
      this.MonthlyCalendarControl = new BrileTor.PhotoCalendar.MonthlyCalendarControl();
      this.SuspendLayout();
      // 
      // toolBar1
      // 
      this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                 this.toolBarButton1});
      this.toolBar1.DropDownArrows = true;
      this.toolBar1.Name = "toolBar1";
      this.toolBar1.ShowToolTips = true;
      this.toolBar1.Size = new System.Drawing.Size(624, 39);
      this.toolBar1.TabIndex = 1;
      this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
      // 
      // toolBarButton1
      // 
      this.toolBarButton1.Text = "Print";
      // 
      // MonthlyCalendarControl
      // 
      this.MonthlyCalendarControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MonthlyCalendarControl.Location = new System.Drawing.Point(0, 39);
      this.MonthlyCalendarControl.Name = "MonthlyCalendarControl";
      this.MonthlyCalendarControl.Size = new System.Drawing.Size(624, 527);
      this.MonthlyCalendarControl.StartDate = new System.DateTime(2004, 12, 19, 10, 45, 30, 623);
      this.MonthlyCalendarControl.TabIndex = 0;
      // 
      // YearCalendarForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(624, 566);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                   this.MonthlyCalendarControl,
                                                                   this.toolBar1});
      this.Name = "YearCalendarForm";
      this.Text = "YearCalendarForm";
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The toolbar holds only toolBarButton1, so any button click prints without checking e.Button.
    /// </summary>
    private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      CreateFormPrintingObject(this);
      SetProperties();
      // The wait cursor covers the capture, which runs synchronously on the UI thread.
      this.Cursor = Cursors.WaitCursor;
      fp.PrintToTifFile(Application.StartupPath + @"\Form"); 
      this.Cursor = Cursors.Default;
      MessageBox.Show("Image has been saved in file Form.tif (Application folder)");
    }

    private void CreateFormPrintingObject(Control c)
    {
      fp = new FormPrinting(c);
    }

    private void SetProperties()
    {
      fp.TextBoxBoxed = true;
      fp.TabControlBoxed =true;
      fp.LabelInBold = true;
      fp.PrintPreview = true;
      fp.DisabledControlsInGray = true;
      fp.PageNumbering = true;
      fp.Orientation = FormPrinting.OrientationENum.Portrait;
      fp.DelegatePrintingReportTitle = null;
    }

  }
}
