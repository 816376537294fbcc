// Stand-in for Noogen.Validation (the ValidationProvider component and its ValidationRule),
// the third-party control validator used by 020 EmailAddressForm and PhoneNumberForm.
// Written from those callers: rules are checked for real and failures are shown with an ErrorProvider.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Noogen.Validation
{
	/// <summary>One rule for a control's text: required or not, and a regular expression it must match.</summary>
	public class ValidationRule
	{
		public string ErrorMessage = "%ControlName% is not valid.";
		public bool IsCaseSensitive = true;
		public bool IsRequired;
		public string RegExPattern = "";

		/// <summary>True when the text passes the rule.</summary>
		public bool IsValid(string text)
		{
			if (text == null || text.Length == 0)
				return !IsRequired;
			if (RegExPattern == null || RegExPattern.Length == 0)
				return true;
			RegexOptions options = IsCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
			return Regex.IsMatch(text, RegExPattern, options);
		}
	}

	/// <summary>Holds a rule per control, validates them all and marks the failing ones.</summary>
	public class ValidationProvider : Component
	{
		private Hashtable rules = new Hashtable();
		private Hashtable failures = new Hashtable();
		private ErrorProvider errorProvider = new ErrorProvider();

		public ValidationProvider() { }

		public ValidationProvider(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public ErrorBlinkStyle BlinkStyle
		{
			get { return errorProvider.BlinkStyle; }
			set { errorProvider.BlinkStyle = value; }
		}

		public Icon Icon
		{
			get { return errorProvider.Icon; }
			set { if (value != null) errorProvider.Icon = value; }
		}

		public void SetValidationRule(Control control, ValidationRule rule)
		{
			if (rule == null)
				rules.Remove(control);
			else
				rules[control] = rule;
		}

		/// <summary>Checks every control against its rule; true when all pass.</summary>
		public bool Validate()
		{
			failures.Clear();
			foreach (DictionaryEntry entry in rules)
			{
				Control control = (Control)entry.Key;
				ValidationRule rule = (ValidationRule)entry.Value;
				if (!rule.IsValid(control.Text))
					failures[control] = rule.ErrorMessage.Replace("%ControlName%", control.Name);
			}
			return failures.Count == 0;
		}

		/// <summary>Shows the messages of the last Validate beside the failing controls, or clears them all.</summary>
		public string ValidationMessages(bool show)
		{
			string all = "";
			foreach (Control control in rules.Keys)
			{
				string message = (string)failures[control];
				errorProvider.SetError(control, show && message != null ? message : "");
				if (message != null)
					all += message + Environment.NewLine;
			}
			return all;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				errorProvider.Dispose();
			base.Dispose(disposing);
		}
	}
}
