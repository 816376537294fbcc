/*
 * Shows a small modal dialog where a custom paper width and height are typed, each with its own
 * unit list, and returns them in inches. The constructor fills both text boxes, either from the
 * caller's values or from the designer defaults rewritten in the current culture. Clicking OK
 * parses both boxes with the current culture, converts each one through ToInches using its own
 * combo box, and stores the results in the two fields the properties read. Both buttons carry a
 * DialogResult, so either one closes the dialog after its Click handler runs.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.ExtendedInterface;


namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Summary description for CustomSizeForm.
	/// </summary>
    [CLSCompliant(true)]
	public class CustomSizeForm : System.Windows.Forms.Form
    {
        #region var

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxWidth;
        private System.Windows.Forms.TextBox textBoxHeight;
        private System.Windows.Forms.ComboBox comboBoxWidthUnit;
        private System.Windows.Forms.ComboBox comboBoxHeightUnit;
        private System.Windows.Forms.LinkLabel linkLabelWidth;
        private System.Windows.Forms.LinkLabel linkLabelHeight;
        private XPButton xpButtonOk;
        private XPButton xpButtonCancel;

        /// <summary>
        /// Holds inches after a successful OK, and zero if parsing failed or OK was never clicked.
        /// </summary>
        private float m_width;
        private float m_height;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region properties
        /// <summary>
        /// Stays 0 unless OK was clicked, because only the OK handler assigns it.
        /// </summary>
        public float CustomWidth
        {
            get {return m_width;}
        }

        /// <summary>
        /// Holds inches and follows the width's rule, so it is either parsed together with the
        /// width or zero together with it.
        /// </summary>
        public float CustomHeight
        {
            get {return m_height; }
        }
        #endregion

        #region construct and destruct

        /// <summary>
        /// The caller's values are shown under the default "inches" unit, so OK returns them
        /// unchanged only if they are already in inches.
        /// </summary>
        public CustomSizeForm(float width, float height)
		{
			InitializeComponent();
            // If either value is zero, both boxes show the designer defaults of 3.5 and 5.0 in the current culture.
            if( ( width != 0 ) && ( height != 0 ) )
            {
                // ToString uses the current culture, the same one the OK handler parses with.
                this.textBoxWidth.Text = width.ToString();
                this.textBoxHeight.Text = height.ToString();

            }
            else
            {
                // The designer text uses a dot, so it is read with the invariant culture and
                // written back in the current one. Under a comma culture "3.5" becomes "3,5",
                // which the OK handler can then parse.
                this.textBoxWidth.Text = Double.Parse(this.textBoxWidth.Text, CultureInfo.InvariantCulture).ToString();
                this.textBoxHeight.Text = Double.Parse(this.textBoxHeight.Text, CultureInfo.InvariantCulture).ToString();
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        	#region Code erzeugt von Windows Form-Designer 

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
		/// 
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.comboBoxWidthUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxHeightUnit = new System.Windows.Forms.ComboBox();
            this.linkLabelWidth = new System.Windows.Forms.LinkLabel();
            this.linkLabelHeight = new System.Windows.Forms.LinkLabel();
            this.xpButtonOk = new XPButton();
            this.xpButtonCancel = new XPButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Width:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Height:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Location = new System.Drawing.Point(72, 24);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(64, 20);
            this.textBoxWidth.TabIndex = 2;
            this.textBoxWidth.Text = "3.5";
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Location = new System.Drawing.Point(72, 56);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(64, 20);
            this.textBoxHeight.TabIndex = 3;
            this.textBoxHeight.Text = "5.0";
            // 
            // comboBoxWidthUnit
            // 
            this.comboBoxWidthUnit.Items.AddRange(new object[] {
                                                                   "inches",
                                                                   "centermeters",
                                                                   "millimeters"});
            this.comboBoxWidthUnit.Location = new System.Drawing.Point(152, 24);
            this.comboBoxWidthUnit.Name = "comboBoxWidthUnit";
            this.comboBoxWidthUnit.Size = new System.Drawing.Size(72, 21);
            this.comboBoxWidthUnit.TabIndex = 4;
            this.comboBoxWidthUnit.Text = "inches";
            // 
            // comboBoxHeightUnit
            // 
            this.comboBoxHeightUnit.Items.AddRange(new object[] {
                                                                    "inches",
                                                                    "centermeters",
                                                                    "millimeters"});
            this.comboBoxHeightUnit.Location = new System.Drawing.Point(152, 56);
            this.comboBoxHeightUnit.Name = "comboBoxHeightUnit";
            this.comboBoxHeightUnit.Size = new System.Drawing.Size(72, 21);
            this.comboBoxHeightUnit.TabIndex = 5;
            this.comboBoxHeightUnit.Text = "inches";
            // 
            // linkLabelWidth
            // 
            this.linkLabelWidth.Location = new System.Drawing.Point(240, 24);
            this.linkLabelWidth.Name = "linkLabelWidth";
            this.linkLabelWidth.Size = new System.Drawing.Size(64, 23);
            this.linkLabelWidth.TabIndex = 6;
            this.linkLabelWidth.TabStop = true;
            this.linkLabelWidth.Text = "(0.3...8.5)";
            this.linkLabelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelHeight
            // 
            this.linkLabelHeight.Location = new System.Drawing.Point(240, 56);
            this.linkLabelHeight.Name = "linkLabelHeight";
            this.linkLabelHeight.Size = new System.Drawing.Size(72, 23);
            this.linkLabelHeight.TabIndex = 7;
            this.linkLabelHeight.TabStop = true;
            this.linkLabelHeight.Text = "(0.3...14.0)";
            this.linkLabelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xpButtonOk
            // 
            this.xpButtonOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonOk.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonOk.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonOk.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Seven;
            this.xpButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.xpButtonOk.Location = new System.Drawing.Point(120, 96);
            this.xpButtonOk.Name = "xpButtonOk";
            this.xpButtonOk.Pressed = false;
            this.xpButtonOk.TabIndex = 10;
            this.xpButtonOk.Text = "Ok";
            this.xpButtonOk.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            this.xpButtonOk.Click += new System.EventHandler(this.xpButtonOk_Click);
            // 
            // xpButtonCancel
            // 
            this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Rectangle;
            this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
            this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Seven;
            this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xpButtonCancel.Location = new System.Drawing.Point(224, 96);
            this.xpButtonCancel.Name = "xpButtonCancel";
            this.xpButtonCancel.Pressed = false;
            this.xpButtonCancel.TabIndex = 11;
            this.xpButtonCancel.Text = "Cancel";
            this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
            // 
            // CustomSizeForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 134);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.xpButtonCancel,
                                                                          this.xpButtonOk,
                                                                          this.linkLabelHeight,
                                                                          this.linkLabelWidth,
                                                                          this.comboBoxHeightUnit,
                                                                          this.comboBoxWidthUnit,
                                                                          this.textBoxHeight,
                                                                          this.textBoxWidth,
                                                                          this.label2,
                                                                          this.label1});
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomSizeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Paper Size";
            this.ResumeLayout(false);

        }
        #endregion //code generated by winFormeDesigne

        #endregion

        #region event handling

        /// <summary>
        /// Any text other than the two metric names, including "inches" or text typed into the
        /// editable combo box, is returned unchanged as inches. Example: 10 centimeters gives 10 /
        /// 2.54 ≈ 3.94 inches.
        /// </summary>
        private static float ToInches(float value, ComboBox unit)
        {
            switch (unit.Text)
            {
                case "centermeters": return value / 2.54f;
                case "millimeters": return value / 25.4f;
                default: return value;
            }
        }

        private void xpButtonOk_Click(object sender, System.EventArgs e)
        {

            try
            {
                m_width = ToInches((float)Convert.ToDouble(this.textBoxWidth.Text), this.comboBoxWidthUnit);
                m_height = ToInches((float)Convert.ToDouble(this.textBoxHeight.Text), this.comboBoxHeightUnit);
            }
            catch (Exception)
            {
                // Width may already hold a parsed value when height fails, so both are reset
                // together; callers then see either two parsed values or two zeros.
                m_height = 0.0f;
                m_width = 0.0f;
            }
        }
        #endregion
	}
}
