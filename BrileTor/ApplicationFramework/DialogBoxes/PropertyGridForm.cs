/*
 * A dialog that shows a property grid for one graphic object, one page, or a list of objects. For
 * a list, the left-hand list view gets an entry for each object, plus one for each direct child of
 * a group. Each entry's Tag holds its object, and selecting an entry shows that object in the
 * grid. The Close button only closes the form.
 */
namespace BrileTor.ApplicationFramework.DialogBoxes
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;
	using BrileTor.GraphicObjects;

	public class PropertyGridForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PropertyGrid propertyGridObject;
		private System.Windows.Forms.ListView listViewObjects;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.ImageList imageListProperty;
		/// <summary>
		/// Set only by the list constructor, so it stays null for the single-object and page
		/// constructors.
		/// </summary>
		private ArrayList m_ObjectList;

		public PropertyGridForm(GraphicObject obj)
		{
			InitializeComponent();
			propertyGridObject.SelectedObject = obj;
			propertyGridObject.ExpandAllGridItems();
		}

		public PropertyGridForm(ArrayList objList)
		{
			InitializeComponent();
			// The first object is shown before any list entry is picked, so an empty list throws
			// here.
			GraphicObject go = (GraphicObject)objList[0];
			propertyGridObject.SelectedObject = go;
			propertyGridObject.CollapseAllGridItems();

			m_ObjectList = objList;
			for(int i = 0; i < m_ObjectList.Count; i++) 
			{
				go = (GraphicObject)m_ObjectList[i];
				// IIndex picks the entry's icon from imageListProperty.
				ListViewItem item = new ListViewItem(go.Caption, (int)go.IIndex);
				item.Tag = go;
				listViewObjects.Items.Add(item);
				// Comparing full type names matches GraphicGroup exactly, not derived types, and
				// only one level of children is added.
				if (go.GetType().ToString() == "BrileTor.GraphicObjects.GraphicGroup") 
				{
					GraphicGroup gg = (GraphicGroup)go;
					for (int j = 0; j < gg.ChildCount; j++) 
					{
						GraphicObject child = gg.GetObjectAt(j);
						ListViewItem childItem = new ListViewItem(child.Caption, (int)child.IIndex);
						childItem.Tag = child;
						listViewObjects.Items.Add(childItem);
					}
				}
			}
		}

		public PropertyGridForm(GraphicPage obj)
		{
			InitializeComponent();
			propertyGridObject.SelectedObject = obj;
			propertyGridObject.CollapseAllGridItems();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyGridForm));
			this.propertyGridObject = new System.Windows.Forms.PropertyGrid();
			this.listViewObjects = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageListProperty = new System.Windows.Forms.ImageList(this.components);
			this.Ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// propertyGridObject
			// 
			this.propertyGridObject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left));
			this.propertyGridObject.CommandsBackColor = System.Drawing.Color.LightGray;
			this.propertyGridObject.CommandsVisibleIfAvailable = true;
			this.propertyGridObject.LargeButtons = false;
			this.propertyGridObject.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridObject.Location = new System.Drawing.Point(136, 8);
			this.propertyGridObject.Name = "propertyGridObject";
			this.propertyGridObject.Size = new System.Drawing.Size(360, 368);
			this.propertyGridObject.TabIndex = 0;
			this.propertyGridObject.Text = "propertyGrid1";
			this.propertyGridObject.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridObject.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// listViewObjects
			// 
			this.listViewObjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeader1});
			this.listViewObjects.FullRowSelect = true;
			this.listViewObjects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewObjects.Location = new System.Drawing.Point(8, 16);
			this.listViewObjects.MultiSelect = false;
			this.listViewObjects.Name = "listViewObjects";
			this.listViewObjects.Size = new System.Drawing.Size(120, 304);
			this.listViewObjects.SmallImageList = this.imageListProperty;
			this.listViewObjects.TabIndex = 1;
			this.listViewObjects.View = System.Windows.Forms.View.List;
			this.listViewObjects.SelectedIndexChanged += new System.EventHandler(this.listViewObjects_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 120;
			// 
			// imageListProperty
			// 
			this.imageListProperty.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListProperty.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListProperty.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListProperty.ImageStream")));
			this.imageListProperty.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Ok
			// 
			this.Ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Ok.Location = new System.Drawing.Point(16, 352);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(88, 24);
			this.Ok.TabIndex = 2;
			this.Ok.Text = "Close";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// PropertyGridForm
			// 
			this.AcceptButton = this.Ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 390);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Ok,
																		  this.listViewObjects,
																		  this.propertyGridObject});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "PropertyGridForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PropertyGridForm";
			this.ResumeLayout(false);

		}
		#endregion

		private void listViewObjects_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so this loop runs at most once. Clearing the selection leaves
			// the grid on its last object.
			foreach(ListViewItem item in listViewObjects.SelectedItems)
			{
				GraphicObject go = item.Tag as GraphicObject;
				if (go != null)
				{
					propertyGridObject.SelectedObject = go;
				}
			}

		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
