using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BrileTor.ModifyRegistrys
{
	/// <summary>
	/// Reads and writes named values of one subkey of HKEY_CURRENT_USER. Errors are caught;
	/// with ShowError set they are also shown in a message box.
	/// </summary>
	public class ModifyRegistry
	{
		private bool showError = false;
		private string subKey = "SOFTWARE\\" + Application.ProductName;
		private RegistryKey baseRegistryKey = Registry.CurrentUser;

		public bool ShowError
		{
			get { return showError; }
			set { showError = value; }
		}

		public string SubKey
		{
			get { return subKey; }
			set { subKey = value; }
		}

		/// <summary>
		/// The value's text, or null when the key or the value does not exist.
		/// </summary>
		public string Read(string KeyName)
		{
			try
			{
				using (RegistryKey key = baseRegistryKey.OpenSubKey(subKey))
				{
					if (key == null)
						return null;
					object value = key.GetValue(KeyName);
					return value == null ? null : value.ToString();
				}
			}
			catch (Exception e)
			{
				ShowErrorMessage(e, "Reading registry " + KeyName);
				return null;
			}
		}

		/// <summary>
		/// Stores Value (as text unless it is a number or a string) and creates the key if needed.
		/// </summary>
		public bool Write(string KeyName, object Value)
		{
			try
			{
				using (RegistryKey key = baseRegistryKey.CreateSubKey(subKey))
				{
					if (Value is int || Value is string)
						key.SetValue(KeyName, Value);
					else
						key.SetValue(KeyName, Value == null ? "" : Value.ToString());
				}
				return true;
			}
			catch (Exception e)
			{
				ShowErrorMessage(e, "Writing registry " + KeyName);
				return false;
			}
		}

		/// <summary>
		/// Removes the subkey with everything under it; a missing key is not an error.
		/// </summary>
		public bool DeleteSubKeyTree()
		{
			try
			{
				using (RegistryKey key = baseRegistryKey.OpenSubKey(subKey))
				{
					if (key == null)
						return true;
				}
				baseRegistryKey.DeleteSubKeyTree(subKey);
				return true;
			}
			catch (Exception e)
			{
				ShowErrorMessage(e, "Deleting SubKey " + subKey);
				return false;
			}
		}

		public int ValueCount()
		{
			return ValueNames().Length;
		}

		public string[] ValueNames()
		{
			try
			{
				using (RegistryKey key = baseRegistryKey.OpenSubKey(subKey))
				{
					return key == null ? new string[0] : key.GetValueNames();
				}
			}
			catch (Exception e)
			{
				ShowErrorMessage(e, "Retrieving values of " + subKey);
				return new string[0];
			}
		}

		private void ShowErrorMessage(Exception e, string Title)
		{
			if (showError)
				MessageBox.Show(e.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
