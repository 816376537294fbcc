/*
 * A base form that adds each instance to UserApplicationContext.Forms when a current context
 * exists, and removes it once closed.
 */
using System;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework {
	public class UserForm : System.Windows.Forms.Form {
		public UserForm() {
			if (UserApplicationContext.Current != null) {
				UserApplicationContext.Forms.Add(this);
			}
		}

		/// <summary>
		/// base.OnClosed runs first, so Closed handlers still find this form in the list.
		/// </summary>
		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			if (UserApplicationContext.Current != null) {
				UserApplicationContext.Forms.Remove(this);
			}
		}
	}
}
