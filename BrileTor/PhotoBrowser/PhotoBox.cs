/*
 * A collapsible side bar that stacks tab buttons vertically and shows the selected tab's ListView
 * between the tabs above it and those pinned to the bottom. Tab changes queue MoveObject and
 * SizeObject entries in arrMoveList and arrSizeList. A 20 ms timer advances each entry one phase
 * per tick and drops it once it reaches its end phase. The same tick watches the cursor: after
 * Delay ms away with autohide on, it shrinks the control to XOffset wide, and it widens it again
 * on hover. Held scroll buttons repeat, and item clicks, tab changes and state changes go to
 * delegates set through the Set*Delegate methods.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// This is the actual controller for the windows NTB emulation
	/// consists of Buttons and the list beside and combines them
	/// </summary>
	public class PhotoBox : UserControl
	{
		public delegate void OnPhotoBoxClick(int TabIndex,int ItemIndex);
		public delegate void OnPhotoBoxTabChanged(int TabIndex);
		public delegate void OnPhotoBoxStateChanged(int State);
		private System.ComponentModel.IContainer components;
		private ImageList imageList1;
		private Timer timer1;
		/// <summary>
		/// ScrollButtonX is the shared left edge of both scroll buttons. ListWidth is always
		/// ButtonWidth+100, so lists run past the buttons and under the right-docked splitter.
		/// </summary>
		private int ScrollButtonX = 0, ButtonWidth, ListWidth;
		private Button ScrollButton1=new Button();
		private Button ScrollButton2=new Button();
		private int ButtonHeight=18;
		private Splitter splitter1;
		private Label Title;
		private Button CloseButton;
		private Button Pioneza;
		private ImageList ButtonImageList;
		private ToolTip toolTip;
		private ContextMenu contextMenu1;
		private MenuItem Menu_Dock_Left;
		private MenuItem Menu_Dock_Right;
		private MenuItem Menu_Autohide;
		private MenuItem Menu_Hide;
		private MenuItem Menu_About;

		/// <summary>
		/// XOffset is the width of the left strip and also the compressed width of the whole
		/// control. YOffset is the top of the first tab button, just below Title.
		/// </summary>
		private int XOffset=22, YOffset=20;
		private int RightMargin=5;
		private int Acceleration=2;
		private bool Bounce=true;
		/// <summary>
		/// Delay is in milliseconds and is compared against the accumulated delay counter in
		/// TimerTick.
		/// </summary>
		private int Delay=2000;
		/// <summary>
		/// DoneMove reflects only arrMoveList: the timer sets it true once no button moves are
		/// pending. Tab_Click ignores clicks until then.
		/// </summary>
		private bool DoneMove=true;
		private bool Retreat=true;
		/// <summary>
		/// RetreatCommand and ExpandCommand are latches set by Compress, Expand, hover and
		/// Picture_Click. TimerTick keeps stepping the width until the target is reached, and then
		/// clears them.
		/// </summary>
		private bool RetreatCommand=false;
		private bool ExpandCommand=false;
		private string Separator=".";

		/// <summary>
		/// Holds one of the States values. It changes only through ChangeState, so listeners hear
		/// each transition once.
		/// </summary>
		private int state=(int)States.Extended;
		private enum States:int{Compressed=1,Compressing=2,Extended=3,Extending=4};

		private ContextMenu CMenu=null;
		OnPhotoBoxClick OnTBClick=null;
		OnPhotoBoxTabChanged OnTBTabChanged=null;
		OnPhotoBoxStateChanged OnTBStateChanged=null;


		/// <summary>
		/// VisibleLV is the list currently opened under the selected tab. Its Y position is what
		/// SelectedTab and SetSize use to work out the selected index.
		/// </summary>
		private System.Windows.Forms.ListView VisibleLV=new ListView();
		private System.Collections.ArrayList arrTabs=new ArrayList();
		private System.Collections.ArrayList arrMoveList=new ArrayList();
		private System.Collections.ArrayList arrSizeList=new ArrayList();
		/// <summary>
		/// Animation length in timer ticks. The TabTime property converts it to and from
		/// milliseconds.
		/// </summary>
		private int EndFaze = 20, StartFaze = 0;
		/// <summary>
		/// delay is the hover/idle counter for autohide. sbdelay counts how long a scroll button
		/// has been held before repeating starts.
		/// </summary>
		private int delay = 0;
		private int sbdelay = 0;
		private bool SB1Down=false;
		private bool SB2Down=false;
		private PictureBox Picture;
		private Panel panel;

		public PhotoBox(Size sz, int Button_Height,ContextMenu Menu)
		{
			InitializeComponent();
			Size=sz;
			CMenu=Menu;
			// For a 192-wide control, this gives ButtonWidth 192-22-2-5=163, ListWidth 263 and
			// ScrollButtonX 192-19-5=168.
			ButtonWidth = ClientRectangle.Width - XOffset-2-RightMargin;
			// A negative height keeps the default of 18.
			ButtonHeight= (Button_Height<0)? ButtonHeight:Button_Height;
			ListWidth = ButtonWidth+100;
			ScrollButtonX = ClientRectangle.Width-19-RightMargin;
			ScrollButton1.ImageAlign=ContentAlignment.MiddleCenter;
			ScrollButton1.Location= new Point(ScrollButtonX,YOffset);
			ScrollButton1.Size=new Size(17,ButtonHeight);
			ScrollButton1.Name = "button";
			ScrollButton1.Image=imageList1.Images[0];
			ScrollButton1.FlatStyle=FlatStyle.Popup;
			ScrollButton1.MouseUp+=new MouseEventHandler(SB1_MouseUp);
			ScrollButton1.MouseDown+=new MouseEventHandler(SB1_MouseDown);
			this.Controls.Add(ScrollButton1);

			ScrollButton2.ImageAlign=ContentAlignment.MiddleCenter;
			ScrollButton2.Location= new Point(ScrollButtonX,YOffset);
			ScrollButton2.Size=new Size(17,ButtonHeight);
			ScrollButton2.Name = "button";
			ScrollButton2.Image=imageList1.Images[1];
			ScrollButton2.FlatStyle=FlatStyle.Popup;
			ScrollButton2.MouseUp+=new MouseEventHandler(SB2_MouseUp);
			ScrollButton2.MouseDown+=new MouseEventHandler(SB2_MouseDown);
			this.Controls.Add(ScrollButton2);
            
		}

		public void SetClickDelegate(OnPhotoBoxClick OnTBxClick)
		{
			OnTBClick=OnTBxClick;
		}

		public void SetTabChangedDelegate(OnPhotoBoxTabChanged OnTBTabChange)
		{
			OnTBTabChanged=OnTBTabChange;
		}

		public void SetStateChangedDelegate(OnPhotoBoxStateChanged OnTBStateChange)
		{
			OnTBStateChanged=OnTBStateChange;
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoBox));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.Picture = new System.Windows.Forms.PictureBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.Title = new System.Windows.Forms.Label();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.Menu_Dock_Left = new System.Windows.Forms.MenuItem();
			this.Menu_Dock_Right = new System.Windows.Forms.MenuItem();
			this.Menu_Autohide = new System.Windows.Forms.MenuItem();
			this.Menu_Hide = new System.Windows.Forms.MenuItem();
			this.Menu_About = new System.Windows.Forms.MenuItem();
			this.CloseButton = new System.Windows.Forms.Button();
			this.Pioneza = new System.Windows.Forms.Button();
			this.ButtonImageList = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(15, 15);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 20;
			this.timer1.Tick += new System.EventHandler(this.TimerTick);
			// 
			// Picture
			// 
			this.Picture.Image = ((System.Drawing.Bitmap)(resources.GetObject("Picture.Image")));
			this.Picture.Name = "Picture";
			this.Picture.Size = new System.Drawing.Size(20, 121);
			this.Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Picture.TabIndex = 0;
			this.Picture.TabStop = false;
			this.Picture.Click += new System.EventHandler(this.Picture_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(189, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 456);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			this.splitter1.Paint += new System.Windows.Forms.PaintEventHandler(this.Splitter_Paint);
			this.splitter1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Splitter_MouseMove);
			this.splitter1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Splitter_MouseDown);
			// 
			// Title
			// 
			this.Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Title.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.Title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Title.ContextMenu = this.contextMenu1;
			this.Title.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Title.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.Title.Location = new System.Drawing.Point(21, 2);
			this.Title.Name = "Title";
			this.Title.Size = new System.Drawing.Size(166, 17);
			this.Title.TabIndex = 3;
			this.Title.Text = "PhotoBox";
			this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.Menu_Dock_Left,
																						 this.Menu_Dock_Right,
																						 this.Menu_Autohide,
																						 this.Menu_Hide,
																						 this.Menu_About});
			// 
			// Menu_Dock_Left
			// 
			this.Menu_Dock_Left.Index = 0;
			this.Menu_Dock_Left.Text = "Dock Left";
			this.Menu_Dock_Left.Visible = false;
			this.Menu_Dock_Left.Click += new System.EventHandler(this.Menu_Dock_Left_Click);
			// 
			// Menu_Dock_Right
			// 
			this.Menu_Dock_Right.Index = 1;
			this.Menu_Dock_Right.Text = "Dock Right";
			this.Menu_Dock_Right.Visible = false;
			this.Menu_Dock_Right.Click += new System.EventHandler(this.Menu_Dock_Right_Click);
			// 
			// Menu_Autohide
			// 
			this.Menu_Autohide.Checked = true;
			this.Menu_Autohide.Index = 2;
			this.Menu_Autohide.Text = "AutoHide";
			this.Menu_Autohide.Click += new System.EventHandler(this.Menu_Autohide_Click);
			// 
			// Menu_Hide
			// 
			this.Menu_Hide.Index = 3;
			this.Menu_Hide.Text = "Hide";
			this.Menu_Hide.Click += new System.EventHandler(this.Menu_Hide_Click);
			// 
			// Menu_About
			// 
			this.Menu_About.Index = 4;
			this.Menu_About.Text = "About";
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.CloseButton.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.CloseButton.Font = new System.Drawing.Font("Lucida Console", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CloseButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.CloseButton.Location = new System.Drawing.Point(168, 3);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(16, 15);
			this.CloseButton.TabIndex = 4;
			this.CloseButton.Text = "X";
			this.toolTip.SetToolTip(this.CloseButton, "Hide");
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// Pioneza
			// 
			this.Pioneza.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.Pioneza.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.Pioneza.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Pioneza.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Pioneza.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.Pioneza.Image = ((System.Drawing.Bitmap)(resources.GetObject("Pioneza.Image")));
			this.Pioneza.ImageIndex = 0;
			this.Pioneza.ImageList = this.ButtonImageList;
			this.Pioneza.Location = new System.Drawing.Point(151, 3);
			this.Pioneza.Name = "Pioneza";
			this.Pioneza.Size = new System.Drawing.Size(16, 15);
			this.Pioneza.TabIndex = 5;
			this.toolTip.SetToolTip(this.Pioneza, "Auto Hide");
			this.Pioneza.Click += new System.EventHandler(this.Pioneza_Click);
			// 
			// ButtonImageList
			// 
			this.ButtonImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ButtonImageList.ImageSize = new System.Drawing.Size(15, 15);
			this.ButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ButtonImageList.ImageStream")));
			this.ButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel
			// 
			this.panel.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left));
			this.panel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(21, 456);
			this.panel.TabIndex = 6;
			// 
			// PhotoBox
			// 
			this.Controls.Add(this.Picture);
			this.Controls.Add(this.Pioneza);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.Title);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel);
			this.Name = "PhotoBox";
			this.Size = new System.Drawing.Size(192, 456);
			this.Load += new System.EventHandler(this.PhotoBox_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region PhotoBox functions

		/// <summary>
		/// Wraps the caption and image into a PhotoBoxTab and defers to the overload that does the
		/// layout and animation.
		/// </summary>
		public void AddTab(string Caption, int ImgIndex,ImageList ImgList)
		{
			PhotoBoxTab Tab=new PhotoBoxTab();
			Tab.Caption=Caption;
			Tab.ImgIndex=ImgIndex;
			Tab.ImgList=ImgList;
			AddTab(Tab);
		}

		public void AddTab(PhotoBoxTab Tab)
		{
			int Count=arrTabs.Count;
			// Refuses the tab when five rows would no longer fit. For height 456, ButtonHeight 18
			// and YOffset 20, refusal starts at Count 20, so at most 20 tabs fit.
			if(ClientRectangle.Height<=((Count+5)*ButtonHeight+YOffset))
			{
				MessageBox.Show("You cannot add more tabs because it will fill up the list space");
				return ;
			}

			Tab.button.FlatStyle=FlatStyle.Popup;
			Tab.button.ImageAlign=ContentAlignment.BottomLeft;
			if(VisibleLV==null)
			{
				Tab.button.Location = new Point(XOffset,(ButtonHeight+2)*Count+YOffset);
			}
			else
			{
				// The new button first appears just below the open list, and the MoveObjects
				// queued at the end slide it into its stacked slot.
				Tab.button.Location= new Point(XOffset,VisibleLV.Location.Y+VisibleLV.Height);
			}
			Tab.button.Size=new Size(ButtonWidth,ButtonHeight);
			Tab.button.Name = "button";
			Tab.button.TextAlign=ContentAlignment.MiddleLeft;
			Tab.button.TabIndex=0;
			Tab.button.Text=Tab.Caption;
			Tab.button.ImageList=Tab.ImgList;
			Tab.button.ImageIndex=Tab.ImgIndex;
			Tab.button.Show();
			Tab.button.Click+=new EventHandler(Tab_Click);

			ListView lv=Tab.ListV;
			lv.Columns.Add(Tab.Caption,ButtonWidth-20,HorizontalAlignment.Left);
			lv.FullRowSelect=true;
			lv.HeaderStyle = ColumnHeaderStyle.None;
			lv.ContextMenu=CMenu;
			lv.LabelEdit=true;
			lv.MultiSelect=false;
			lv.View=View.Details;
			lv.BorderStyle=BorderStyle.None;
			lv.MouseDown+=new MouseEventHandler(Mouse_Down);
			lv.Click+=new EventHandler(List_Click);


			// p is where the new list rests, one row below the new button's final slot. s fills
			// the remaining height minus one more row. With Count 0 and height 456, p.Y is 40 and
			// s.Height is 456-40-20=396.
			Point p=new Point(XOffset,(Count+1)*(ButtonHeight+2)+YOffset);
			Size s=new Size(ListWidth,(ClientRectangle.Height-(ButtonHeight+2) * (Count+2))-YOffset);

			ScrollButton1.Location=new Point(ScrollButtonX,p.Y-(ButtonHeight+2));
			ScrollButton2.Location=new Point(ScrollButtonX,p.Y+s.Height);

			lv.Location=new Point(XOffset,Tab.button.Location.Y+ButtonHeight+2);
			lv.Size=new Size(ListWidth,0); 
			// Pending animations are snapped to their end first, so the new targets start from
			// settled positions.
			EndAllMovement();
			SizeObject so=new SizeObject(lv,StartFaze,EndFaze,s,p,true,Acceleration,Bounce);
			arrSizeList.Add(so);
			if(VisibleLV!=null)
			{
				// The previously open list shrinks to zero height in place while the new one
				// grows.
				so=new SizeObject (VisibleLV ,StartFaze,EndFaze,new Size(ButtonWidth,0) ,VisibleLV.Location,false,Acceleration,Bounce);
				arrSizeList.Add(so);
			}
			lv.SmallImageList=Tab.ImgList;
			Controls.Add(Tab.button);
			Controls.Add(lv);
			
			ScrollButton1.BringToFront();
			ScrollButton2.BringToFront();
            
			arrTabs.Add(Tab);
			// The new tab becomes the selected one. Every button is then sent to its top-stacked
			// slot (ButtonHeight+2)*i+YOffset.
			SetVisibleLV(lv);

			for(int i=0;i<arrTabs.Count;i++)
			{
				MoveObject mo=new MoveObject(GetTab(i).button,StartFaze,EndFaze,new Point(XOffset,(ButtonHeight+2)*i+YOffset),Acceleration,Bounce);
				arrMoveList.Add(mo);
			}
			// Only the last (selected) button is narrowed, to make room for ScrollButton1 beside
			// it.
			ResizeButtons(arrTabs.Count-1,-1);
		}
		/// <summary>
		/// On an out-of-range index, shows a message box and returns null.
		/// </summary>
		public PhotoBoxTab GetTab(int Index)
		{
			if(Index>=arrTabs.Count ||Index<0)
			{
				MessageBox.Show("Invalid Tab index at GetTab:"+Index.ToString());
				return null;
			}
			return (PhotoBoxTab)arrTabs[Index];
		}

		public void AddItem(string Caption,int ImageIndex,int TabIndex)
		{
			PhotoBoxItem Item=new PhotoBoxItem();
			Item.Caption=Caption;
			Item.ImageIndex=ImageIndex;
			AddItem(Item,TabIndex);
		}
		public void AddItem( PhotoBoxItem Item, int TabIndex)
		{
			if(TabIndex> arrTabs.Count-1 || TabIndex<0)
			{
				MessageBox.Show("Invalid Index value given to AddItem");
				return;
			}
			// The item is recorded on the tab and added as a ListView row. Each add reselects row
			// 0, not the new row.
			GetTab(TabIndex).AddItem(Item);
			GetTab(TabIndex).ListV.Items.Add(Item.Caption,Item.ImageIndex);
			GetTab(TabIndex).ListV.Items[0].Selected=true;
			
		}

		/// <summary>
		/// Opens the clicked tab. Buttons above the clicked one stay at the top and the ones after
		/// it go to the bottom stack, while the old list collapses and the new list grows between
		/// them.
		/// </summary>
		private void Tab_Click(object sender, System.EventArgs e)
		{
			// Clicks are ignored while button moves are still running.
			if(!DoneMove)return;
			Button b=(Button)(sender);
			Point tab_point=b.Location;

			// The selected tab's button sits exactly one row above the open list, so clicking it
			// does nothing.
			if(tab_point.Y==VisibleLV.Location.Y-(ButtonHeight+2))
				return;
			int middle;
			if(tab_point.Y < VisibleLV.Location.Y)
			{
				
				// Recovers the index from the button's top-stacked Y. With ButtonHeight 18 and
				// YOffset 20, a button at Y 60 gives (61-20)/20=2.
				middle= (tab_point.Y+1-YOffset) /(ButtonHeight+2);
				int bottom=ClientRectangle.Bottom;
				int count=0;
				count=arrTabs.Count-1;
				while(count>middle)
				{
					// Pins each later tab to the bottom. With 4 tabs and bottom 456, tab 3 goes to
					// 436 and tab 2 to 416.
					MoveObject mo=new MoveObject(GetTab(count).button,StartFaze,EndFaze,new Point(XOffset,bottom-(((arrTabs.Count-count))*(ButtonHeight+2))),Acceleration,Bounce);
					arrMoveList.Add(mo);
					count--;
				}

				//reverse move down the list view+ButtonHeight+2
				int vlvindex=(VisibleLV.Location.Y-(ButtonHeight+2)-YOffset)/(ButtonHeight+2);
                vlvindex++;
                VisibleLV.BringToFront();
       
				SizeObject so=new SizeObject(VisibleLV,StartFaze,EndFaze,new Size(ListWidth,0),new Point(XOffset,bottom-(((arrTabs.Count-(vlvindex))*(ButtonHeight+2)))),false,Acceleration,Bounce);
				arrSizeList.Add(so);
				
				//move the selected tab up
				GetTab(middle).ListV.Show();
				SetVisibleLV(GetTab(middle).ListV);
				
			
				//now reverse the selected
				Size s=new Size(ListWidth,bottom-((ButtonHeight+2)*arrTabs.Count)-YOffset);
				VisibleLV.Size=new Size(ListWidth,0);
				
				so=new SizeObject(VisibleLV,StartFaze,EndFaze,s,VisibleLV.Location,true,Acceleration,Bounce);
				arrSizeList.Add(so);
				VisibleLV.SendToBack();

				// The selected button and the one below it are narrowed, because ScrollButton1 and
				// ScrollButton2 sit beside them. For the last tab, only its own button is
				// narrowed.
				if((middle+1)>=arrTabs.Count)
				{
					ResizeButtons(middle,-1);
				}
				else
				{
					ResizeButtons(middle,middle+1);
				}

				Point tempp=ScrollButton1.Location;
				tempp.Y=GetTab(middle).button.Location.Y;
				ScrollButton1.Location=tempp;
				// ScrollButton2 starts just under the selected button and slides down with the
				// growing list's bottom edge.
				ScrollButton2.Location=new Point(ScrollButtonX,GetTab(middle).button.Location.Y+(ButtonHeight+2));
			
				MoveObject mo1=new MoveObject(ScrollButton2,StartFaze,EndFaze,new Point(ScrollButtonX,VisibleLV.Location.Y+s.Height),Acceleration,Bounce);
				arrMoveList.Add(mo1);

				if(OnTBTabChanged!=null)OnTBTabChanged(middle);
			}
			else
			{
				// The clicked button is below the open list. With 4 tabs, bottom 456 and the list
				// at height 356, tab 1 sits at 396, and (396-356+2-20)/20 gives 1.
				middle= (tab_point.Y-VisibleLV.Size.Height+2-YOffset)/(ButtonHeight+2);

				// Tabs up to the clicked one return to their top slots, while later tabs keep
				// their bottom positions.
				for(int i=0;i<=middle;i++)
				{
					MoveObject mo=new MoveObject(GetTab(i).button,StartFaze,EndFaze,new Point(XOffset,(ButtonHeight+2)*i+YOffset),Acceleration,Bounce);
					arrMoveList.Add(mo);
				}


				SizeObject so=new SizeObject(VisibleLV,StartFaze,EndFaze,new Size(ListWidth,0),VisibleLV.Location,false,Acceleration,Bounce);
				arrSizeList.Add(so);
				//move the selected tab up
				GetTab(middle).ListV.Show();
				SetVisibleLV(GetTab(middle).ListV);
				
				ListView lv=VisibleLV;
				
				// Every list is first reset to full height. If the clicked tab is the last, its
				// list is then made one row shorter.
				ResizeLists(-1);
				if(middle<arrTabs.Count-1)
				{
					ResizeButtons(middle,middle+1);
				}
				
				else
				{
					ResizeLists(middle);
					ResizeButtons(middle,-1);
				}

				ScrollButton1.Location=new Point(ScrollButtonX,GetTab(middle).button.Location.Y);

			
				MoveObject mo1=new MoveObject(ScrollButton1,StartFaze,EndFaze,new Point(ScrollButtonX,lv.Location.Y-(ButtonHeight+2)),Acceleration,Bounce);
				arrMoveList.Add(mo1);
			
				// Computed before lv is collapsed below, so ScrollButton2 lands at the full list's
				// bottom edge.
				ScrollButton2.Location=new Point(ScrollButtonX,VisibleLV.Location.Y+VisibleLV.Size.Height);

				// s and tempp keep the list's resting size and place. The list is then restarted
				// at zero height just under the button's current bottom position, and grows while
				// moving up to tempp.
				Size s=lv.Size;
				Point tempp=lv.Location;
				lv.Size=new Size(ListWidth,0);
				
				Point point=new Point(XOffset,GetTab(middle).button.Location.Y);
				lv.Location=new Point(XOffset,point.Y+ButtonHeight+2);
				so=new SizeObject(GetTab(middle).ListV,StartFaze,EndFaze,s,tempp,true,Acceleration,Bounce);
				arrSizeList.Add(so);
				
				if(OnTBTabChanged!=null)OnTBTabChanged(middle);
			
			}
		}

		/// <summary>
		/// The splitter is raised after each switch so the wider list does not draw over it.
		/// </summary>
		private void SetVisibleLV(ListView lv)
		{
			VisibleLV=lv;
			splitter1.BringToFront();
		}
		/// <summary>
		/// Narrows tabs i1 and i2 by 19 pixels (the 17-wide scroll button plus a gap) and restores
		/// all other buttons to ButtonWidth; -1 names no tab. It also realigns both scroll buttons
		/// to ScrollButtonX, which SetSize may have changed.
		/// </summary>
		private void ResizeButtons(int i1, int i2)
		{
			for(int i=0;i<arrTabs.Count;i++)
			{
				Point p=ScrollButton1.Location;
				p.X=ScrollButtonX;
				ScrollButton1.Location=p;
				p=ScrollButton2.Location;
				p.X=ScrollButtonX;
				ScrollButton2.Location=p;
				if(i==i1 ||i==i2)
				{
					Size s=GetTab(i).button.Size;
					s.Width=ButtonWidth-19;
					GetTab(i).button.Size=s;
				}
				else
				{
					Size s=GetTab(i).button.Size;
					s.Width=ButtonWidth;
					GetTab(i).button.Size=s;
				}
			}
		}

		/// <summary>
		/// Sets every list to the height left below all buttons, and makes list i one row shorter;
		/// -1 shortens none.
		/// </summary>
		private void ResizeLists(int i)
		{
			for(int j=0;j<arrTabs.Count;j++)
			{
				Size size=new Size(ListWidth,(ClientRectangle.Height-(ButtonHeight+2) * arrTabs.Count-YOffset));
				GetTab(j).ListV.Size=size;
				if(j==i)
				{
					size=GetTab(j).ListV.Size;
					size.Height-=(ButtonHeight+2);
					GetTab(j).ListV.Size=size;
				}
			}
		}


		/// <summary>
		/// Runs each timer interval and drives all animation, autohide and scroll-button repeat.
		/// </summary>
		private void TimerTick(object sender, System.EventArgs e)
		{
			Point mouseptr=this.PointToClient(Cursor.Position);
			Rectangle mouseptrr=new Rectangle(mouseptr,new Size(1,1));
			bool Expand=false;
			// Hover counts only inside the control and outside the panel's client rectangle, so
			// the left strip itself does not trigger expansion.
			if(ClientRectangle.IntersectsWith(mouseptrr) && 
				!panel.ClientRectangle.IntersectsWith(mouseptrr))
			{
				Expand=true;
				ExpandCommand=true;
			}
			if(arrMoveList.Count>0)
				DoneMove=false;
			else DoneMove=true;
   
			for(int i=0;i<arrMoveList.Count;i++)
			{
				MoveObject mo=(MoveObject)arrMoveList[i];
				mo.Increment_State();
				if(mo.faze==mo.endfaze)
				{
					// Finished entries are removed and i is stepped back, so the entry that slides
					// into slot i is not skipped.
					arrMoveList.RemoveAt(i);
					i--;
				}
			}
			for(int i=0;i<arrSizeList.Count;i++)
			{
				SizeObject so=(SizeObject)arrSizeList[i];
				so.Increment_State();
				if(so.faze==so.endfaze)
				{
					arrSizeList.RemoveAt(i);
					i--;
				}
			}
			ScrollButton1.BringToFront();
			ScrollButton2.BringToFront();
			// Without a forced Compress, the countdown grows by the interval (at least 20) on each
			// tick without hover. With Delay 2000 and interval 20, shrinking starts on the 101st
			// such tick and then takes 10 pixels per tick.
			if(RetreatCommand||(!Expand && (delay+=((timer1.Interval<20)?20:timer1.Interval))>Delay &&Retreat))
			{
				ExpandCommand=false;
				Size s=this.Size;
				if(s.Width>XOffset)
				{
					s.Width-=10;
					this.Size=s;
					ChangeState((int)States.Compressing);
				}
				else 
				{
					// Clamps to exactly XOffset and hides the splitter, so only the strip stays
					// visible.
					s.Width=XOffset;
					splitter1.Hide();
					this.Size=s;
					delay=0;
					ChangeState((int)States.Compressed);
					RetreatCommand=false;
				}
			}
			// While hovered, ExpandCommand is set on every tick, so this branch runs each tick and
			// zeroes delay. The retreat countdown therefore restarts whenever the cursor leaves.
			if(ExpandCommand ||(Expand && (delay+=20)>10))
			{
                
				Size s=this.Size;
				if(s.Width<ButtonWidth+XOffset+RightMargin)
				{
					s.Width+=20;
					this.Size=s;
					ChangeState((int)States.Extending);
				}
				else 
				{
					// The final width is XOffset+ButtonWidth+2+RightMargin, which reverses the
					// ButtonWidth formula from the constructor.
					s.Width=XOffset+ButtonWidth+2+RightMargin;
					splitter1.Show();
					this.Size=s;
					delay=0;
					ChangeState((int)States.Extended);
					ExpandCommand=false;
				}
			}
			if(SB1Down)
			{
				// The first scroll happens on MouseDown. With interval 20, repeating starts when
				// sbdelay passes 300 on the 16th tick, and then +20-20 keeps it there so it
				// scrolls every tick.
				if((sbdelay+=((timer1.Interval<20)?20:timer1.Interval))>300)
				{
					ScrollUp();
					sbdelay-=20;
				}
			}
			if(SB2Down)
			{
				if((sbdelay+=((timer1.Interval<20)?20:timer1.Interval))>300)
				{
					ScrollDown();
					sbdelay-=20;
				}
			}
            
		}

		/// <summary>
		/// Clicking an item selects it, notifies, and starts a copy drag. The drag text is the
		/// column header (the tab caption) plus Separator plus the item text, e.g. "Photos.Beach".
		/// </summary>
		private void Mouse_Down(object sender, MouseEventArgs e)
		{
			this.OnMouseDown(e);
			ListView lv=(ListView)sender;
			ListViewItem lvi=lv.GetItemAt(e.X,e.Y);
			if(lvi==null)
				return;
			List_Click(sender,e);
			lv.DoDragDrop(lv.Columns[0].Text+Separator+lv.SelectedItems[0].Text,DragDropEffects.Copy);
		}
		/// <summary>
		/// Applies a new size and relays out the buttons, lists and scroll buttons. Returns false
		/// when the size is below the tab minimum or narrower than XOffset+50.
		/// </summary>
		public bool SetSize(Size sz)
		{
			bool d;
			// d is false only when compressed and the width is unchanged, and then the button and
			// scroll-button geometry are kept. When compressed, only the height is applied.
			if(state==(int)States.Compressed && sz.Width!=this.Width)
				d=true;
			else if(state!=(int)States.Compressed)
				d=true;
			else d=false;

			if(state==(int)States.Compressed)
				this.Size=new Size(Width,sz.Height);
			else
				this.Size=sz;
			//check if size fits within tab requirements and min size
			if(state!=(int)States.Compressed)
			{
				if(sz.Height<=(arrTabs.Count+5)*ButtonHeight+YOffset ||sz.Width<XOffset+50)
				{
					return false;
				}
			}


			if(d)
			{
				ButtonWidth=sz.Width-XOffset-2-RightMargin;
			}
			ListWidth=ButtonWidth+100;
			if(d)
			{
				ScrollButtonX=sz.Width-19-RightMargin;
			}
			int bottom=ClientRectangle.Bottom;
            
			// Same index math as SelectedTab. A list at Y 40 gives (40-18+3-20)/20=0. An unplaced
			// list at Y 0 gives -35/20=-1, and scroll buttons are then parked at the top.
			int currentptr= (VisibleLV.Location.Y-ButtonHeight+2+1-YOffset) /(ButtonHeight+2);
   
          
			if(currentptr <0) //negative then all items will be inside of the main bounduries
			{
				ScrollButton2.Location=new Point(ScrollButtonX,YOffset+ButtonHeight+2);
				ScrollButton1.Location=new Point(ScrollButtonX,YOffset);
				return true;
			}
			if(currentptr<arrTabs.Count-1)
			{
				ResizeButtons(currentptr,currentptr+1);
			}
			else
			{
				ListView lv=GetTab(currentptr).ListV;
				// When the last tab is open, its list is sized to leave one spare row under the
				// buttons, matching ResizeLists for the last index.
				lv.Size=new Size(ListWidth,ClientRectangle.Height-YOffset-((arrTabs.Count+1)*(ButtonHeight+2)));
				ResizeButtons(currentptr,-1);
			}
			
			ScrollButton2.Location=new Point(ScrollButtonX,GetTab(currentptr).ListV.Location.Y+GetTab(currentptr).ListV.Size.Height);
			
			ScrollButton1.Location=new Point(ScrollButtonX,GetTab(currentptr).button.Location.Y);

			
			int count=0;
			count=arrTabs.Count-1;
			// Tabs after the selected one are re-pinned to the new bottom edge without animation.
			while(count>currentptr)
			{
				((PhotoBoxTab)arrTabs[count]).button.Location=new Point(XOffset,bottom-(((arrTabs.Count-count))*(ButtonHeight+2)));
				count--;
			}
            
			count=0;
			for(;count<arrTabs.Count;count++)
			{
				// Keeps the single column 20 pixels narrower than the buttons, as set in AddTab.
				GetTab(count).ListV.Columns[0].Width=ButtonWidth-20;
			}

			return true;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// Toggles autohide, swaps the pin image, and shifts the control by XOffset: left when
		/// pinned open, right when autohide is turned back on.
		/// </summary>
		private void Pioneza_Click(object sender, System.EventArgs e)
		{
			if(Retreat)
			{
				Retreat=false;
				Pioneza.Image=ButtonImageList.Images[1];
				Point p=this.Location;
				p.X-=XOffset;
				this.Location=p;
			}
			else 
			{Retreat=true;
				Pioneza.Image=ButtonImageList.Images[0];
				Point p=this.Location;
				p.X+=XOffset;
				this.Location=p;}

		}

		public bool RemoveTab(int Index)
		{
			if(Index>=arrTabs.Count || arrTabs.Count==0 ||Index<0)
			{
				MessageBox.Show("Index out of range at RemoveTab:"+Index.ToString());
				return false;
			}
			EndAllMovement();

			// Removing the last of several tabs selects the one before it through the normal click
			// path.
			if(Index==arrTabs.Count-1 && Index!=0)
			{
				Controls.Remove(GetTab(Index).button);
				Controls.Remove(GetTab(Index).ListV);
				arrTabs.RemoveAt(Index);
				Tab_Click(GetTab(Index-1).button,new EventArgs());
			}
			else if(Index==0 && arrTabs.Count ==1)
			{
				Controls.Remove(GetTab(Index).button);
				Controls.Remove(GetTab(Index).ListV);
				arrTabs.RemoveAt(Index);
				// With no tabs left, a fresh unattached ListView stands in so later calls still
				// have a list to query, and SelectedTab reads negative.
				VisibleLV=new ListView();
			}
			else
			{
				Controls.Remove(GetTab(Index).button);
				Controls.Remove(GetTab(Index).ListV);
				arrTabs.RemoveAt(Index);
				VisibleLV.Hide();
				int i=0;


				// Later tabs move up one row, with each list kept one row under its button. After
				// the loop i is the last index, so the last tab becomes the open one and grows
				// from zero height.
				for(i=Index;i<arrTabs.Count;i++)
				{
					Point p=GetTab(i).button.Location;
					p.Y=(ButtonHeight+2) * i +YOffset;
					GetTab(i).button.Location=p;
					p=GetTab(i).ListV.Location;
					p.Y=(ButtonHeight+2)  *(i+1) + YOffset;
					GetTab(i).ListV.Location=p;
				}
				i--;
				SetVisibleLV(GetTab(i).ListV);
				VisibleLV.Show();
				ResizeButtons(i,-1);
				ResizeLists(i);
				Size s=VisibleLV.Size;
				VisibleLV.Size=new Size(ListWidth,0);
				SizeObject so=new SizeObject(VisibleLV,StartFaze,EndFaze,s,VisibleLV.Location,true,Acceleration,Bounce);
				arrSizeList.Add(so);
				ScrollButton1.Location=new Point(ClientRectangle.Width-19,VisibleLV.Location.Y-(ButtonHeight+2));
				ScrollButton2.Location=new Point(ClientRectangle.Width-19,VisibleLV.Location.Y+s.Height);
			}
			return true;
		}

		/// <summary>
		/// Finishes every queued animation at once. Each entry is set one phase before EndFaze and
		/// stepped once, so it lands on its final position or size. The i--,i++ step keeps i at 0
		/// while removing from the head.
		/// </summary>
		public void EndAllMovement()
		{
			for(int i=0;i<arrSizeList.Count;i--,i++)
			{
				((SizeObject)arrSizeList[i]).faze=EndFaze-1;
				((SizeObject)arrSizeList[i]).Increment_State();
				arrSizeList.RemoveAt(i);
			}
			for(int i=0;i<arrMoveList.Count;i--,i++)
			{
				((MoveObject)arrMoveList[i]).faze=EndFaze-1;
				((MoveObject)arrMoveList[i]).Increment_State();
				arrMoveList.RemoveAt(i);
			}
		}
		public int GetTabCount()
		{
			return arrTabs.Count;
		}
		public int SelectedTab
		{
			// Derived from the open list's Y. A list at Y 40 gives (40-20+1-20)/20=0.
			get{return ((VisibleLV.Location.Y-(ButtonHeight+2) +1- YOffset ) / (ButtonHeight+2));}
			set
			{int i=value;
				if(i>=arrTabs.Count||i<0)
				{
					MessageBox.Show("Invalid Index at SelectedTab:"+i.ToString());
					return;
				}
				// Selecting works as a simulated button click, so it is ignored while buttons are
				// moving or when the tab is already open.
				Tab_Click(GetTab(i).button,new EventArgs());
			}
		}
		public bool RemoveItem(int TabIndex, int ItemIndex)
		{
			if(TabIndex>=arrTabs.Count||TabIndex<0)
			{
				MessageBox.Show("Invalid TabIndex at RemoveItem:"+TabIndex.ToString());
				return false;
			}
			if(ItemIndex>=GetTab(TabIndex).ListV.Items.Count||ItemIndex<0)
			{
				MessageBox.Show("Invalid ItemIndex at RemoveItem:"+ItemIndex.ToString());
				return false;
			}
			GetTab(TabIndex).ListV.Items.RemoveAt(ItemIndex);
			return true;
		}

		
		private void Splitter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Capturing the mouse keeps MouseMove events coming while the drag leaves the 3-pixel
			// splitter.
			splitter1.Capture=true;
		}

		private void Splitter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
				Size s=this.Size;
				// e.X is relative to the splitter, so dragging 10 pixels right on a 192-wide
				// control asks for width 202. Widths of 72 or less are ignored.
				s.Width=e.X+ClientRectangle.Width;
				if(s.Width>XOffset+50)
				{
					
					EndAllMovement();
					SetSize(s);
					if(e.X>0)
					{
						this.Invalidate();
						this.Update();
					}
				}
			}
		}

		private void Splitter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
			int bottom=e.ClipRectangle.Bottom;
			int top=e.ClipRectangle.Top;
			// Four one-pixel vertical lines, from light to black, give the splitter its edge look.
			e.Graphics.DrawLine(Pens.LightGray,new Point(0,top),new Point(0,bottom));
			e.Graphics.DrawLine(Pens.DarkGray,new Point(1,top),new Point(1,bottom));
			e.Graphics.DrawLine(Pens.Black,new Point(2,top),new Point(2,bottom));
			e.Graphics.DrawLine(Pens.Black,new Point(3,top),new Point(3,bottom));
		}

		private void Menu_Autohide_Click(object sender, System.EventArgs e)
		{
			// Reuses the pin button's toggle and then mirrors the resulting Retreat flag in the
			// menu check mark.
			Pioneza_Click(Pioneza,new EventArgs());
			MenuItem m=(MenuItem) sender;
			if(Retreat)
				m.Checked=true;
			else m.Checked=false;
		}

		private void Menu_Hide_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void Menu_Dock_Left_Click(object sender, System.EventArgs e)
		{
			Dock=DockStyle.Left;
		}

		private void Menu_Dock_Right_Click(object sender, System.EventArgs e)
		{
			Dock=DockStyle.Right;
		}

		public int TabTime
		{
			// Assumes 20 ms per phase: setting 500 gives 25 phases, and values under 20 give 0.
			get{return EndFaze*20;}
			set{EndFaze=value/20;}
		}
		public int DelayBeforeRetreat
		{
			get{return Delay;}
			set{Delay=value;}
		}
		public int TabAcceleration
		{
			get{return Acceleration;}
			// Values outside 1 to 10 are ignored.
			set{if(value>0&&value<11)Acceleration=value;}
		}
		public bool TabBounce
		{
			get{return Bounce;}
			set{Bounce=value;}
		}

		public int TimerInterval
		{
			get{return timer1.Interval;}
			set{timer1.Interval=value;}
		}
		public string TitleText
		{
			get{return Title.Text;}
			set{Title.Text=value;}
		}
		/// <summary>
		/// Assignments are discarded and DockStyle.None is always reported. The Dock Left and Dock
		/// Right handlers therefore do not dock the control.
		/// </summary>
		public override DockStyle Dock
		{
			set
			{
			}
			get{return DockStyle.None;}
		}
		#endregion
		private void AdjustPositions(DockStyle ds)
		{
		}

		private void PhotoBox_Load(object sender, System.EventArgs e)
		{
		}
		public System.Drawing.Image PhotoBoxImage
		{
			get{return Picture.Image;}
			set{Picture.Image=value;}
		}


		/// <summary>
		/// Only sets flags. TimerTick performs the actual width change over the following ticks.
		/// </summary>
		public void Compress()
		{
			ExpandCommand=false;
			RetreatCommand=true;
		}
		public void Expand()
		{
			ExpandCommand=true;
			RetreatCommand=false;
		}

		public string DragDropSeparatorText
		{
			get{return Separator;}
			set{Separator=value;}
		}

		public int State
		{
			get{return state;}
		}
		/// <summary>
		/// Listeners are called only on a real change, so Compressing and Extending fire once per
		/// transition, not once per tick.
		/// </summary>
		private void ChangeState(int CState)
		{
			if(state==CState)
				return;
			state=CState;
			if(OnTBStateChanged!=null)
				OnTBStateChanged(CState);
		}
		private void SB1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SB1Down=true;
			ScrollUp();
		}

		private void SB1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SB1Down=false;
			// Resetting sbdelay makes the next press wait the full 300 before repeating.
			sbdelay=0;
		}

		private void SB2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SB2Down=true;
			ScrollDown();
		}

		private void SB2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SB2Down=false;
			sbdelay=0;
		}

		public bool ScrollUp()
		{
			if(VisibleLV.Items.Count==0)return false;
			// The item at pixel (2,2) is the top visible row. The method scrolls so the row above
			// it shows, and returns false at the top or when the list is empty.
			ListViewItem M=VisibleLV.GetItemAt(2,2);
			if(M==null)return false;
			else if(M.Index==0)return false;
			else
			{
				VisibleLV.EnsureVisible(M.Index-1);
				return true;
			}
		}
		public bool ScrollDown()
		{
			if(VisibleLV.Items.Count==0)return false;
			// The item at the bottom edge is the last visible row. The method brings the next one
			// into view, and returns false at the end of the list.
			ListViewItem M=VisibleLV.GetItemAt(2,VisibleLV.Height-2);
			if(M==null)return false;
			else if(M.Index==(VisibleLV.Items.Count-1))return false;
			else
			{
				VisibleLV.EnsureVisible(M.Index+1);
				return true;
			}
		}

		private void Picture_Click(object sender, System.EventArgs e)
		{
			// Clicking the strip image forces expansion, since hovering over the strip does not
			// expand the control.
			ExpandCommand=true;
		}

		private void List_Click(object sender, System.EventArgs e)
		{
            // Hit-tests the current cursor position, so the method works the same whether it is
            // called from Click or from Mouse_Down. Nothing is selected or reported unless a click
            // delegate is set.
            Point localpoint=VisibleLV.PointToClient(Control.MousePosition);
			ListViewItem lvi=VisibleLV.GetItemAt(localpoint.X,localpoint.Y);
			if(lvi!=null && OnTBClick!=null)
			{
				lvi.Selected=true;
				OnTBClick(this.SelectedTab,lvi.Index);
			}
		}


	}
}
