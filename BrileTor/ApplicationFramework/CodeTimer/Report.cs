namespace BrileTor.ApplicationFramework.CodeTimer{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

//
// Form to create a report
//
public class Report : System.Windows.Forms.Form
{
	private System.Windows.Forms.Button WriteReport;
	private System.Windows.Forms.Button CloseDlg;
	private System.Windows.Forms.ListView listView;

	private System.ComponentModel.Container components = null;
	/// <summary>
	/// Captured once when the dialog is built, so the list and any report saved later share the
	/// same end time, even if Write Report is clicked minutes afterwards.
	/// </summary>
	private DateTime dtNow = DateTime.Now; // time at which the report is made (since we will end the test)

	public Report()
	{
		InitializeComponent();

		//
		// make the fields in the listview
		//
		listView.View = System.Windows.Forms.View.Details;

		//
		// the columns
		//
		listView.Columns.Add("Function name", 120, System.Windows.Forms.HorizontalAlignment.Left);
		listView.Columns.Add("Function time",   80, System.Windows.Forms.HorizontalAlignment.Left);
		listView.Columns.Add("%", 				30, System.Windows.Forms.HorizontalAlignment.Left);
		listView.Columns.Add("Called",			60, System.Windows.Forms.HorizontalAlignment.Left);

		// subtract time not applicable
		TimeSpan tsTotalRunTime = dtNow - CodeTime.dtStarted;
		TimeSpan tsTotalFunctionTime = TimeSpan.FromMilliseconds(0);

		foreach(string strFunction in CodeTime.htFunctions.htData.Keys)
		{
			FunctionData fdData = CodeTime.htFunctions.GetValue(strFunction);

			// the percentage the function was working
			int nPercentWorking = checked((int)((double)fdData.tsCumulated.TotalMilliseconds*100.0/tsTotalRunTime.TotalMilliseconds));

			ListViewItem lvItem = listView.Items.Add (strFunction);

			// how long did it take
			if (fdData.tsCumulated.Minutes > 0)
			{
				lvItem.SubItems.Add(fdData.tsCumulated.TotalMinutes.ToString());
			}
			else
			{
				lvItem.SubItems.Add(fdData.tsCumulated.TotalSeconds.ToString());
			}

			lvItem.SubItems.Add(nPercentWorking.ToString());
			lvItem.SubItems.Add(fdData.nTimesCalled.ToString());

			tsTotalFunctionTime += fdData.tsCumulated;
		}

		// 
		// add tshe the time the app didnt detect
		//
		TimeSpan tsTotalOut = tsTotalRunTime - tsTotalFunctionTime;
		int nOutRunTime = checked((int)((double)tsTotalOut.TotalMilliseconds*100.0/tsTotalRunTime.TotalMilliseconds));

		// This row has no Called column.
		ListViewItem lvi = listView.Items.Add ("Time Not Monitored");
		lvi.SubItems.Add(tsTotalOut.TotalSeconds.ToString());
		lvi.SubItems.Add(nOutRunTime.ToString());
	}

	//
	// dispose of the form
	//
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

	//
	// Required method for Designer support - do not modify
	// the contents of this method with the code editor
	//
	private void InitializeComponent()
	{
		this.WriteReport = new System.Windows.Forms.Button();
		this.CloseDlg = new System.Windows.Forms.Button();
		this.listView = new System.Windows.Forms.ListView();
		this.SuspendLayout();

		//
		// WriteReport
		//
		this.WriteReport.Location = new System.Drawing.Point(24, 296);
		this.WriteReport.Name = "WriteReport";
		this.WriteReport.Size = new System.Drawing.Size(80, 23);
		this.WriteReport.TabIndex = 0;
		this.WriteReport.Text = "Write Report";
		this.WriteReport.Click += new System.EventHandler(this.WriteReport_Click);

		//
		// CloseDlg
		//
		this.CloseDlg.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.CloseDlg.Location = new System.Drawing.Point(232, 296);
		this.CloseDlg.Name = "CloseDlg";
		this.CloseDlg.TabIndex = 1;
		this.CloseDlg.Text = "Close";

		//
		// listView
		//
		this.listView.Location = new System.Drawing.Point(24, 16);
		this.listView.Name = "listView";
		this.listView.Size = new System.Drawing.Size(280, 256);
		this.listView.TabIndex = 2;

		//
		// Report
		//
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.CloseDlg;
		this.ClientSize = new System.Drawing.Size(344, 325);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {this.listView,
																	  this.CloseDlg,
																	  this.WriteReport});
		this.Name = "Report";
		this.Text = "Report";
		this.ResumeLayout(false);

	}
    private void dataGrid1_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
    {

    }

	//
	// write all the data to the file specified by the user
	//
	private void WriteReport_Click(object sender, System.EventArgs e)
	{
		// Uses the construction time, not the click time, so the file matches the list.
		TimeSpan tsTotalRunTime = dtNow - CodeTime.dtStarted; // subtract time not applicable
		TimeSpan tsTotalFunctionTime = TimeSpan.FromMilliseconds(0); // used to add the times to get a total

		SaveFileDialog sfd = new SaveFileDialog();
		sfd.DefaultExt = "txt";

		// create the file to write data to
		if (DialogResult.OK == sfd.ShowDialog())
		{
			FileInfo f = new FileInfo(sfd.FileName);
			// CreateText overwrites an existing file of that name.
			StreamWriter sw = f.CreateText();
	
			foreach(string strFunction in CodeTime.htFunctions.htData.Keys)
			{
				FunctionData fdData = CodeTime.htFunctions.GetValue(strFunction);

				sw.Write("Function " + fdData.sFunction + " was working a total of " + fdData.tsCumulated.TotalSeconds.ToString() + " seconds");

				// the percentage the function was up
				sw.Write(", which was ");
				int nPercentWorking = checked((int)((double)fdData.tsCumulated.TotalMilliseconds*100.0/tsTotalRunTime.TotalMilliseconds));
				sw.WriteLine(nPercentWorking.ToString() + "% of total running time.");

				sw.WriteLine("This function was called " + fdData.nTimesCalled.ToString() + " times.");
				sw.WriteLine("--------------------");
				tsTotalFunctionTime += fdData.tsCumulated;
			}

			// add tshe the time the app didnt detect
			TimeSpan tsTotalOut = tsTotalRunTime - tsTotalFunctionTime;
			sw.WriteLine("Time spent outside of monitored functions was " + tsTotalOut.TotalSeconds.ToString() + " seconds.");
			sw.WriteLine("Total time spent running was " + tsTotalRunTime.TotalSeconds.ToString() + " seconds.");

			sw.Close();
		}
	}
}}
