/*
 * A dialog-style base form: its constructor sets a fixed border, hides the minimize and maximize
 * boxes, and centres the form on its parent. The re-declared properties pass through to the base
 * form but carry DefaultValue attributes matching those settings, so the designer treats them as
 * defaults.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework {
	public class UserDialog : UserForm {
		public UserDialog() {
			InitializeComponent();
		}

		[ DefaultValue( FormBorderStyle.FixedDialog ) ]
		public new FormBorderStyle FormBorderStyle {
			get { return base.FormBorderStyle; }
			set { base.FormBorderStyle = value; }
		}
    
		[ DefaultValue( false ) ]
		public new bool MaximizeBox {
			get { return base.MaximizeBox; }
			set { base.MaximizeBox = value; }
		}

		[ DefaultValue( false ) ]
		public new bool MinimizeBox {
			get { return base.MinimizeBox; }
			set { base.MinimizeBox = value; }
		}
    
		[ DefaultValue( FormStartPosition.CenterParent ) ]
		public new FormStartPosition StartPosition {
			get { return base.StartPosition; }
			set { base.StartPosition = value; }
		}

		private void InitializeComponent() {
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDialog";
			this.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
