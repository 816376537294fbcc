using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BrileTor.SaveFormStates
{
	/// <summary>
	/// Remembers where controls were: the controls given to SetRestoreLocation get their
	/// location and size back when their form loads, and those are saved in the user's
	/// registry (Software\BrileTor\FormSettings\form name) when it closes.
	/// </summary>
	public class FormSettings : Component
	{
		private ArrayList controls = new ArrayList();
		private ArrayList forms = new ArrayList();

		public FormSettings()
		{
		}

		public FormSettings(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>Whether control's location and size are restored. A form given here saves and restores them all.</summary>
		public void SetRestoreLocation(Control control, bool restore)
		{
			controls.Remove(control);
			if (!restore)
				return;
			controls.Add(control);
			Form form = control as Form;
			if (form != null && !forms.Contains(form))
			{
				forms.Add(form);
				form.Load += new EventHandler(OnFormLoad);
				form.Closed += new EventHandler(OnFormClosed);
			}
		}

		private static RegistryKey Key(Form form, bool write)
		{
			string path = @"Software\BrileTor\FormSettings\" + form.Name;
			return write ? Registry.CurrentUser.CreateSubKey(path) : Registry.CurrentUser.OpenSubKey(path);
		}

		private static bool Within(Form form, Control c)
		{
			return c == form || c.FindForm() == form;
		}

		/// <summary>Puts back the saved bounds of the form and its listed controls.</summary>
		private void Restore(Form form)
		{
			using (RegistryKey key = Key(form, false))
			{
				if (key == null)
					return;
				foreach (Control c in controls)
				{
					string s = key.GetValue(c.Name) as string;
					if (s == null || !Within(form, c))
						continue;
					string[] v = s.Split(',');
					if (v.Length == 4)
						c.Bounds = new Rectangle(int.Parse(v[0]), int.Parse(v[1]), int.Parse(v[2]), int.Parse(v[3]));
				}
			}
		}

		/// <summary>Saves the bounds of the form (while normal-sized) and of its listed controls.</summary>
		private void Save(Form form)
		{
			using (RegistryKey key = Key(form, true))
			{
				foreach (Control c in controls)
				{
					if (!Within(form, c) || (c == form && form.WindowState != FormWindowState.Normal))
						continue;
					Rectangle r = c.Bounds;
					key.SetValue(c.Name, r.X + "," + r.Y + "," + r.Width + "," + r.Height);
				}
			}
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			Restore((Form)sender);
		}

		private void OnFormClosed(object sender, EventArgs e)
		{
			Save((Form)sender);
		}
	}
}
