/*
 * Shows a line chart of saved motion-detection readings and summary statistics over them.
 * MotionReport is a serializable pair of a timestamp and a percentage. MotionReportForm takes an
 * ArrayList of these at construction and plots it on Load, in order: set up the axes, size the
 * pane, build the curve, then compute the statistics. "Load Report" replaces the list with one
 * read from a .mrp file through a binder that limits the types it will accept, and redraws the
 * chart.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph;
using BrileTor.SystemFramework;
using BrileTor.ExtendedInterface;

namespace BrileTor.PhotoVideo
{
	/// <summary>
	/// BinaryFormatter writes the private fields by name, so renaming dt or _percent stops existing
	/// .mrp files from loading.
	/// </summary>
	[Serializable]
	public class MotionReport
	{
		private DateTime dt;
		private int _percent;

		/// <summary>
		/// Stamps the reading with the local time at construction, with zero percent.
		/// </summary>
		public MotionReport()
		{
			dt = DateTime.Now;
			_percent = 0;
		}

		public MotionReport(int per)
		{
			dt = DateTime.Now;
			_percent = per;
		}

		public DateTime Time
		{
			get { return dt; }
			set { dt = value; }
		}

		public int Percent
		{
			get { return _percent; }
			set { _percent = value; }
		}
	}

	[CLSCompliant(true)]
	public class MotionReportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelGraph;
		private System.Collections.ArrayList reportList;
		private double[] xAxisValues;
		private int median = 0;
		private double total = 0, mean = 0, stdDev = 0 ;
		private ZedGraph.ZedGraphControl zedGraphControlLevel;
		private System.Windows.Forms.ImageList imageListIcons;
		private BrileTor.ExtendedInterface.XPButton xpButtonLoadReport;
		private BrileTor.ExtendedInterface.XPButton xpButtonClose;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Keeps a reference to the caller's list rather than a copy. Nothing is drawn until the
		/// Load event.
		/// </summary>
		public MotionReportForm(System.Collections.ArrayList list)
		{
			InitializeComponent();

			reportList = list;

			openFileDialog.Filter = "Motion Report (mrp)|*.mrp";

			// Report files are looked for under Data\Reports below the executable's folder.
			String openPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"Data\Reports");
			openFileDialog.InitialDirectory = openPath;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MotionReportForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelGraph = new System.Windows.Forms.Panel();
			this.zedGraphControlLevel = new ZedGraph.ZedGraphControl();
			this.panel3 = new System.Windows.Forms.Panel();
			this.xpButtonClose = new BrileTor.ExtendedInterface.XPButton();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.xpButtonLoadReport = new BrileTor.ExtendedInterface.XPButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panelGraph.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(648, 16);
			this.panel1.TabIndex = 34;
			// 
			// panelGraph
			// 
			this.panelGraph.Controls.Add(this.zedGraphControlLevel);
			this.panelGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGraph.Location = new System.Drawing.Point(0, 16);
			this.panelGraph.Name = "panelGraph";
			this.panelGraph.Size = new System.Drawing.Size(648, 422);
			this.panelGraph.TabIndex = 35;
			// 
			// zedGraphControlLevel
			// 
			this.zedGraphControlLevel.IsShowPointValues = false;
			this.zedGraphControlLevel.Location = new System.Drawing.Point(8, 0);
			this.zedGraphControlLevel.Name = "zedGraphControlLevel";
			this.zedGraphControlLevel.PointValueFormat = "G";
			this.zedGraphControlLevel.Size = new System.Drawing.Size(632, 312);
			this.zedGraphControlLevel.TabIndex = 34;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.xpButtonClose);
			this.panel3.Controls.Add(this.xpButtonLoadReport);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 366);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(648, 72);
			this.panel3.TabIndex = 36;
			// 
			// xpButtonClose
			// 
			this.xpButtonClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonClose.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonClose.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonClose.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonClose.ImageIndex = 1;
			this.xpButtonClose.ImageList = this.imageListIcons;
			this.xpButtonClose.Location = new System.Drawing.Point(528, 32);
			this.xpButtonClose.Name = "xpButtonClose";
			this.xpButtonClose.Pressed = false;
			this.xpButtonClose.TabIndex = 29;
			this.xpButtonClose.Text = "Close";
			this.xpButtonClose.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xpButtonLoadReport
			// 
			this.xpButtonLoadReport.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonLoadReport.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
			this.xpButtonLoadReport.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonLoadReport.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Default;
			this.xpButtonLoadReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonLoadReport.ImageIndex = 0;
			this.xpButtonLoadReport.ImageList = this.imageListIcons;
			this.xpButtonLoadReport.Location = new System.Drawing.Point(392, 32);
			this.xpButtonLoadReport.Name = "xpButtonLoadReport";
			this.xpButtonLoadReport.Pressed = false;
			this.xpButtonLoadReport.Size = new System.Drawing.Size(96, 23);
			this.xpButtonLoadReport.TabIndex = 28;
			this.xpButtonLoadReport.Text = "Load Report";
			this.xpButtonLoadReport.Type = BrileTor.ExtendedInterface.ButtonType.Normal;
			this.xpButtonLoadReport.Click += new System.EventHandler(this.xpButtonLoadReport_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 363);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(648, 3);
			this.splitter1.TabIndex = 37;
			this.splitter1.TabStop = false;
			// 
			// MotionReportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 438);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panelGraph);
			this.Controls.Add(this.panel1);
			this.Name = "MotionReportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Motion Report";
			this.Resize += new System.EventHandler(this.MotionReportForm_Resize);
			this.Load += new System.EventHandler(this.MotionReportForm_Load);
			this.panelGraph.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets the Y axis to 0–100 percent. The X maximum of 100 is only a starting value, because
		/// CreateReportCurve replaces it with the number of readings. The pane rectangle must be
		/// set before the curve is built so that AxisChange scales to the current control size.
		/// </summary>
		private void MotionReportForm_Load(object sender, System.EventArgs e)
		{
			zedGraphControlLevel.GraphPane.XAxis.MajorGrid.IsVisible = true;
			zedGraphControlLevel.GraphPane.YAxis.MajorGrid.IsVisible = true;

			zedGraphControlLevel.GraphPane.Y2Axis.IsVisible = true;
			zedGraphControlLevel.GraphPane.XAxis.IsVisible = true;
			zedGraphControlLevel.GraphPane.YAxis.IsVisible = true;
			zedGraphControlLevel.GraphPane.Title.IsVisible = true;
			zedGraphControlLevel.GraphPane.Title.Text = "Motion Report";
			zedGraphControlLevel.GraphPane.XAxis.Title.IsVisible = true;
			zedGraphControlLevel.GraphPane.YAxis.Title.IsVisible = true;

			zedGraphControlLevel.GraphPane.XAxis.Scale.Min = 0;
			zedGraphControlLevel.GraphPane.XAxis.Scale.Max = 100;
			zedGraphControlLevel.GraphPane.YAxis.Scale.Min = 0;
			zedGraphControlLevel.GraphPane.YAxis.Scale.Max = 100;

			zedGraphControlLevel.GraphPane.XAxis.Title.Text = "Time";
			zedGraphControlLevel.GraphPane.YAxis.Title.Text = "Percentage of Motion Detected";

			SetChartPaneSize();

			CreateReportCurve();
		}

		private void CreateReportCurve()
		{
			// X values are sample indexes rather than times, so the axis runs from 0 to Count with
			// one unit per reading.
			zedGraphControlLevel.GraphPane.XAxis.Scale.Max = reportList.Count;

			Color aColor = Color.DarkGray;
			DateTime firstDate = DateTime.Now;
			DateTime lastDate = DateTime.Now;

			xAxisValues = new double[reportList.Count];

			double[] e2 = new double[reportList.Count];

			for (int i = 0; i < reportList.Count; i++)
			{
				MotionReport mr = (MotionReport)reportList[i];

				// Only the first and last timestamps are kept, for the "FROM … TO …" legend text.
				if (i == 0)
					firstDate = mr.Time;
				else if (i == (reportList.Count - 1))
					lastDate = mr.Time;

				xAxisValues[i] = (double)i;
				e2[i] = (double)mr.Percent;
			}

			aColor = Color.Green;
			// Fill the chart curve with values
			zedGraphControlLevel.GraphPane.CurveList.Clear();

			LineItem aCurve;
			string sChartTitle = "FROM " + Utils.LongDateTime(firstDate) + " TO " + Utils.LongDateTime(lastDate);
			aCurve = zedGraphControlLevel.GraphPane.AddCurve(sChartTitle, xAxisValues, e2, aColor, SymbolType.Triangle);
			aCurve.Line.Width = 1.5f;
			// The area under the curve is filled with a vertical gradient from red to the curve
			// colour.
			aCurve.Line.Fill = new ZedGraph.Fill(Color.Red, aColor, 90f);
			aCurve.Line.IsSmooth = true;
			aCurve.Line.SmoothTension = 0.6f;

			aCurve.Symbol.Fill = new ZedGraph.Fill(Color.White);
			aCurve.Symbol.Size = 1f;

			// AxisChange recomputes the axis scales using a Graphics object for measurement, and
			// Invalidate then repaints the control with the new curve.
			using (Graphics g = CreateGraphics())
			{
				zedGraphControlLevel.GraphPane.AxisChange(g);
			}

			zedGraphControlLevel.Invalidate(true);

			//4) get the graph value				
			CaculateReportValues(e2);
		}

		private void SetChartPaneSize()
		{
			System.Drawing.Rectangle ChartPanelBounds = zedGraphControlLevel.ClientRectangle;
			zedGraphControlLevel.GraphPane.Rect = ChartPanelBounds;
		}

		/// <summary>
		/// Treats each percentage as a weight on its index and stores the results in the total,
		/// mean, stdDev and median fields. For example, with values {10, 30}: total = 40, mean =
		/// (0·10 + 1·30)/40 = 0.75, stdDev = sqrt((0.5625·10 + 0.0625·30)/40) ≈ 0.433. For the
		/// median, the cutoff is 20, and the running sum 10 then 40 first reaches it at index 1.
		/// </summary>
		private void CaculateReportValues(double[] values)
		{
			int i;
			int nx = values.Length;

			total = 0;
			mean = 0;
			stdDev = 0;

			//most probablility outcomes
			for (i = 0; i < nx; ++i)
			{
				double x = values[i];
				total += x;
				mean += i * x;
			}

			mean /= total;

			//standard deviation
			for (i = 0; i < nx; ++i)
			{
				double x = values[i];
				stdDev += (float)Math.Pow(i - mean, 2) * x;
			}

			stdDev = (float)Math.Sqrt(stdDev / total);

			//calculate the median
			int mid_value = (int)(total / 2);

			// Stops at the first index where the cumulative integer-truncated weight reaches half
			// the total.
			for (median = 0, i = 0; median < nx; ++median)
			{
				i += (int)values[median];

				if (i >= mid_value) break;
			}
		}

		/// <summary>
		/// Keeps the graph 20 px narrower and 100 px shorter than its panel.
		/// </summary>
		private void MotionReportForm_Resize(object sender, System.EventArgs e)
		{
			this.zedGraphControlLevel.Width = this.panelGraph.Width - 20;
			this.zedGraphControlLevel.Height = this.panelGraph.Height - 100;
		}

		/// <summary>
		/// If the user cancels, nothing changes. If deserializing fails, the stream is closed, an
		/// error is shown and the current list stays. An empty file leaves the chart as it is.
		/// Otherwise the loaded list replaces reportList and is plotted.
		/// </summary>
		private void xpButtonLoadReport_Click(object sender, System.EventArgs e)
		{
			DialogResult result = openFileDialog.ShowDialog();

			if (result == DialogResult.OK)
			{
				Stream openStream = File.Open(openFileDialog.FileName, FileMode.Open);
				BinaryFormatter bFormatter = new BinaryFormatter();
				bFormatter.Binder = new MotionReportBinder();
				System.Collections.ArrayList lis;
				try
				{
					lis = (System.Collections.ArrayList)
						bFormatter.Deserialize(openStream);
				}
				catch (Exception ex)
				{
					openStream.Close();
					MessageBox.Show(this, "Cannot load motion report: " + ex.Message, "Motion Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				openStream.Close();

				if (lis.Count > 0)
				{
					if (reportList.Count > 0)
						reportList.Clear();

					reportList = lis;

					CreateReportCurve();
				}
			}
		}

		/// <summary>
		/// Restricts report files to the types a motion report is made of.
		/// </summary>
		private sealed class MotionReportBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Types are matched by full name only, and the assembly name is ignored. ArrayList
				// stores its items through an object[], and MotionReport's fields are DateTime and
				// int. Any other type throws SerializationException, which the load handler
				// reports to the user.
				if (typeName == typeof(MotionReport).FullName)
					return typeof(MotionReport);
				if (typeName == typeof(System.Collections.ArrayList).FullName)
					return typeof(System.Collections.ArrayList);
				if (typeName == typeof(object[]).FullName)
					return typeof(object[]);
				if (typeName == typeof(DateTime).FullName)
					return typeof(DateTime);
				if (typeName == typeof(int).FullName)
					return typeof(int);

				throw new SerializationException("Unexpected type in motion report: " + typeName);
			}
		}
	}
}
