using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.ScrollingAbout
{

	public partial class ScrollingAboutControl: UserControl
    {
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
        {
			if ((disposing))
            {
				if ((components != null))
                {
					components.Dispose();
				}
				if ((m_TempDrawing != null))
                {
					m_TempDrawing.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private IContainer components;
		private Timer tmeScrolling;

		[DebuggerStepThrough()]
		private void InitializeComponent()
        {
			components = new Container();
			tmeScrolling = new Timer(components);
			tmeScrolling.Tick += new EventHandler(tmeScrolling_Tick);
			BackColor = SystemColors.ControlText;
			Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			
			Name = "ctlScrollAbout";
			Click += new EventHandler(ctlScrollAbout_Click);
			VisibleChanged += new EventHandler(ctlScrollAbout_VisibleChanged);
			Load += new EventHandler(ctlScrollAbout_Load);
			SizeChanged += new EventHandler(ctlScrollAbout_SizeChanged);
			Paint += new PaintEventHandler(ctlScrollAbout_Paint);

		}
	}

}
