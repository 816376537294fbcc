/*
 * Adds new layers to the active page and handles every command of the View menu for the main form.
 * Each layer method shows NewLayerForm, deactivates the existing layers, builds one active
 * GraphicLayer from the dialog values, inserts it, then repopulates the layer list and marks the
 * document dirty. Inserting a frame layer also opens FrameEffectsForm: while that dialog is open,
 * its ObjectChanged event runs FrameEffectObjectHandler, which rewrites the last layer, and Cancel
 * removes that layer again. ViewMenuHandler maps a clicked MenuItem to one handler. The zoom and
 * rotation handlers clear their menu group, change the active ZenteTixView and invalidate it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;

using Microsoft.Win32;

using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.DialogBoxes;
using BrileTor.ApplicationFramework.RulerControl;


using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoAlbumViewer   
{
    /// <summary>
    /// PhotoAlbumForm Class:  Represents the Photo Album Main Form Class.
    /// </summary>
    public partial class PhotoAlbumForm : Form, IMessageFilter, IProgressCallback
    {
		// Layers Methods:
        #region ____Layers Methods


		#region ____________LayerInsertFrame()


		/// <summary>
		/// LayerInsertFrame()
		/// </summary>
		/// <returns>void</returns>
		private void LayerInsertFrame(StretchMode mode)
		{
			// Any exception from the dialogs, the casts or the layer calls ends in the catch
			// below. It is logged twice, as full text at Debug level and as a short marker at
			// Exception level, and nothing is shown to the user.
			try 
			{
				NewLayerForm dlg = new NewLayerForm();
				dlg.LayerName = "PhotoFrame Layer";
				DialogResult ret = dlg.ShowDialog();               
				if( ret == DialogResult.OK ) 
				{
					// The bottom layer (index 0) must hold a GraphicImage as its first object,
					// because its bitmap becomes the source picture for FrameEffectsForm. Any
					// other object type makes the cast throw, and the catch logs it.
					GraphicPage p = ActivePage();
					GraphicLayer layer = new GraphicLayer ();
					Bitmap bitmap = null;
					for ( int i = 0; i < p.LayerList.Count; i++ )
					{
						GraphicLayer lay = p.GetLayerAt(i);
 
						if( i == 0 ) //<- The first layer
						{
							GraphicImage gi = ( GraphicImage )lay.GetObjectAt(0);
							bitmap = gi.Bitmap;
						}
						// Every existing layer, including layer 0, is deactivated so the new frame
						// layer is the only active one.
						lay.IsActive = false;
					}
					layer.Title = dlg.LayerName;
					layer.IsActive = true;
					layer.IsLinked = dlg.IsLinked;
					layer.CodingColor = dlg.CodingColor;
					layer.LayerOpacity = dlg.LayerOpacity;
					layer.LayerMode = LayerMode.Frame;
					layer.StretchMode = mode;
					
					// The new layer starts empty. The event handler and the cancel branch both
					// address the layer at index Count - 1, so they rely on InsertMode.Top leaving
					// the new layer at the end of LayerList.
					p.InsertNewLayer(layer,InsertMode.Top);

					// The dialog gets the base bitmap and the page's position size. Each change it
					// reports goes to FrameEffectObjectHandler, which rewrites the new layer while
					// the dialog is still open.
					FrameEffectsForm form = new FrameEffectsForm(bitmap, p.Position.Size);
					form.ObjectChanged += new FrameEffectEventHandler(FrameEffectObjectHandler);

					ret = form.ShowDialog();
					if ( ret == DialogResult.OK ) 
					{
						this.GetCurrentDocument().isDirty = true;
						this.PopulateLayerListViewBox();
					}
					else
					{
						// On Cancel the frame layer is removed again, together with any object the
						// handler put into it, so the page returns to its earlier layer count.
						// This path does not mark the document dirty.
						p.RemoveLayer(p.LayerList.Count - 1);
					}
                    
					
					// A new delegate for the same method and target compares equal, so this
					// detaches the handler attached above.
					form.ObjectChanged -= new FrameEffectEventHandler(FrameEffectObjectHandler);
					this.Invalidate(true);
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "LayerInsertFrame - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "LayerInsertFrame - Error");
			}
		}


		#endregion

		#region ____________FrameEffectObjectHandler()

		/// <summary>
		/// FrameEffectObjectHandler()
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns>void</returns>
		private void FrameEffectObjectHandler(Object sender, FrameEffectEventArgs e)
		{
			// A null object is ignored and leaves the frame layer's current content in place.
			if( e.graphicObject == null ) 
				return;

			GraphicPage p = ActivePage();
			// The frame layer is the last layer, as inserted by LayerInsertFrame. Its first object
			// is removed before a new one is added, so repeated events replace the frame image
			// instead of stacking images.
			GraphicLayer lay = p.GetLayerAt(p.LayerList.Count - 1);
			lay.RemoveObject(lay.GetObjectAt(0));

			// The type test compares the object's ToString() text. An object whose text differs
			// only clears the layer and adds nothing.
			if( e.graphicObject.ToString() == "GraphicImage" )
			{
				GraphicImage gi = (GraphicImage)e.graphicObject;
				// A new GraphicImage is built from the dialog's bitmap at the page's Size, instead
				// of adding the dialog's object itself. The frame source was sized by
				// Position.Size.
				GraphicImage newGraphic = new GraphicImage(gi.Bitmap, p.Size);
				lay.AddObject(newGraphic);
			}
			this.Invalidate(true);
		}


		#endregion

		#region ____________LayerInsertMask()


		/// <summary>
		/// LayerInsertMask()
		/// </summary>
		/// <returns>void</returns>
		private void LayerInsertMask (StretchMode mode)
		{
			// Works like LayerInsertFrame but without the effects dialog. If there is no active
			// child, the cast gives null, the next line throws, and the catch logs it.
			try 
			{
				NewLayerForm dlg = new NewLayerForm();
				dlg.LayerName = "Mask Layer";
				DialogResult ret = dlg.ShowDialog();
				if( ret == DialogResult.OK ) 
				{
					ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
					GraphicPage p = view.Document.GetCurrentPage();
					GraphicLayer layer = new GraphicLayer ();
					// All layers are deactivated first so the new mask layer is the only active
					// one.
					for ( int i = 0; i < p.LayerList.Count; i++ )
					{
						GraphicLayer lay = p.GetLayerAt(i);
						lay.IsActive = false;
					}
	
					layer.Title = dlg.LayerName;
					layer.IsActive = true;
					layer.IsLinked = dlg.IsLinked;
					layer.CodingColor = dlg.CodingColor;
					layer.LayerOpacity = dlg.LayerOpacity;
					layer.LayerMode = LayerMode.Mask;
					layer.StretchMode = mode;
					// Unlike the frame layer, a mask layer goes to the bottom of the stack, and
					// LayerROP keeps whatever default GraphicLayer has.
					p.InsertNewLayer(layer,InsertMode.Bottom);

					PopulateLayerListViewBox();
					GetCurrentDocument().isDirty = true;
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "LayerInsertMask - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "LayerInsertMask - Error");
			}
		}


		#endregion

		#region ____________InsertNewVectorLayer()


		/// <summary>
		/// InsertNewVectorLayer()
		/// </summary>
		/// <returns>void</returns>
		private void InsertNewVectorLayer()
		{
			try 
			{
				// The dialog opens in vector mode. The suggested name comes from the current page,
				// so the view and page are read before ShowDialog. With no active child,
				// view.Document throws and the catch logs it.
				NewLayerForm dlg = new NewLayerForm(LayerMode.Vector);				
                ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				GraphicPage p = view.Document.GetCurrentPage();
				dlg.LayerName = p.NextVectorLayerName();				
                DialogResult ret = dlg.ShowDialog();
				if( ret == DialogResult.OK ) 
				{
					// Selections are cleared before the new layer becomes the only active one.
					p.DeselectAll();
					GraphicLayer layer = new GraphicLayer ();
					for ( int i = 0; i < p.LayerList.Count; i++ )
					{
						GraphicLayer lay = p.GetLayerAt(i);
						lay.IsActive = false;
					}
	
					layer.Title = dlg.LayerName;
					layer.IsActive = true;
					layer.IsLinked = dlg.IsLinked;
					layer.CodingColor = dlg.CodingColor;
					layer.LayerOpacity = dlg.LayerOpacity;
					// Mode, raster operation and insert position all come from the dialog here,
					// whereas the mask and frame methods set them in code.
					layer.LayerMode = dlg.LayerMode;
					layer.LayerROP = dlg.RasterOperation;
					p.InsertNewLayer(layer,dlg.LayerOrder);

					PopulateLayerListViewBox();
					GetCurrentDocument().isDirty = true;
				}
			}
			catch(Exception ex)
			{
				// The log text says InsertNewLayer rather than this method's name, so search for
				// that string when reading logs.
				this.fileLogger.Log(Level.Debug, "InsertNewLayer - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "InsertNewLayer - Error");
			}
		}


		#endregion

		#region ____________LayerImport()


		/// <summary>
		/// LayerImport()
		/// </summary>
		/// <returns>void</returns>
		private void LayerImport()
		{
			try 
			{
				// With no active child the cast gives null and the method does nothing.
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view!= null ) 
				{
					GraphicPage p = ActivePage();
	
					GraphicLayer layer = new GraphicLayer ();
					StringBuilder sb = new StringBuilder();
					// The filter is a sequence of description|pattern pairs separated by '|', and
					// the first pair lists every supported extension. The parts must pair up, or
					// setting Filter throws ArgumentException.
					sb.Append("Image Files(*.BMP;*.JPG;*.JPEG;*.PNG;*.GIF;*TIFF;*.TIF;*.EXIF;*.EMF;*.WMF;*.ICO)|" + "*.BMP;*.JPG;*.JPEG;*.PNG;*.GIF;*TIFF;*.TIF;*.EXIF;*.EMF;*.WMF;*.ICO|");
					sb.Append("Bitmap Files (*.BMP)|*.BMP |JPEG Files (*.JPG;*JPEG)|*.JPG;*JPEG|");
					sb.Append("PNG Files (*.PNG)|*.PNG |GIF Files (*.GIF)|*.GIF|TIF Files (*.TIFF;*TIF)|*TIFF;*.TIF|");
					sb.Append("EXIF Files (*.EXIF)|*.EXIF |META Files (*.EMF;*.WMF)|*.EMF;*.WMF|ICON Files (*.ICO)|*.ICO");
					openFileDialogMain.Filter = sb.ToString();
					openFileDialogMain.FileName = "";
					openFileDialogMain.CheckFileExists = true;
					openFileDialogMain.CheckPathExists = true;
					DialogResult ret = openFileDialogMain.ShowDialog();
					if(ret == DialogResult.OK) 
					{
	
						// The picture is sized to the page's position size, like the frame source
						// in LayerInsertFrame.
						GraphicImage graphic = new GraphicImage(
							openFileDialogMain.FileName, 
							p.Position.Size, 
							true);
						layer.AddObject(graphic);
						layer.LayerMode = LayerMode.Normal;
						// The layer is titled with the file name including its extension, for
						// example holiday.gif.
						FileInfo fi = new FileInfo(this.openFileDialogMain.FileName);						
						layer.Title= fi.Name ;
						// Only a .gif extension, in any letter case, is tested. Each GIF import
						// overwrites the page's CanAnimate flag, so a still GIF clears it, while
						// other formats leave the flag as it was.
						if( fi.Extension.Equals(".gif", StringComparison.OrdinalIgnoreCase) )
						{
							p.CanAnimate = ImageAnimator.CanAnimate(graphic.Bitmap);								
							if( p.CanAnimate)
							{
								// Only an animatable GIF replaces the page's AnimatorImage. A
								// still GIF leaves the earlier one in place with CanAnimate false.
								p.AnimatorImage = graphic.Bitmap;
							}
						}
    					  
						// AddLayer is used instead of InsertNewLayer, and the other layers'
						// IsActive flags are left as they are, so the imported layer does not
						// become the only active layer.
						p.AddLayer(layer);
					}
					// These two lines run even when the file dialog is cancelled, so a cancelled
					// import still refreshes the list and marks the document dirty.
					PopulateLayerListViewBox();
					this.GetCurrentDocument().isDirty = true;
				}
			}
			catch(Exception ex)
			{
				this.fileLogger.Log(Level.Debug, "LayerImport - " + ex.ToString());
				this.fileLogger.Log(Level.Exception, "LayerImport - Error");
			}
		}

        #endregion

		#endregion




		#region ____View Menu Methods


		/// <summary>
		/// ViewMenuHandler()
		/// </summary>
		/// <param name="item"></param>
		private void ViewMenuHandler(MenuItem item)
		{

			//Ruler Meausurments:

			if( item == this.menuItemViewMeasInches)			
			{
				// Items are matched by reference, in order. The first match runs and returns, and
				// an item that matches none does nothing. Each unit branch sets RulerScaleMode,
				// clears the four unit marks, checks its own item, then reloads every child form
				// under the new mode.
				this.RulerScaleMode = enumScaleMode.Inch;
				UncheckAllMeasMenuItems();
				this.menuItemViewMeasInches.Checked= true;			
				ReloadAllChildFormsForScaleMode();
				return;
			}

			if ( item == this.menuItemViewMeasCM)
			{
				this.RulerScaleMode = enumScaleMode.CM;			
				UncheckAllMeasMenuItems();
				this.menuItemViewMeasCM.Checked = true; 
				ReloadAllChildFormsForScaleMode();
				return;
			}

			if ( item == this.menuItemViewMeasPoints)
			{
				this.RulerScaleMode = enumScaleMode.Point;			
				UncheckAllMeasMenuItems();
				this.menuItemViewMeasPoints.Checked = true;					
				ReloadAllChildFormsForScaleMode();
				return;
			}

			if(item == this.menuItemViewMeasPixels)
			{
				this.RulerScaleMode = enumScaleMode.Pixel;
				UncheckAllMeasMenuItems();					
				this.menuItemViewMeasPixels.Checked = true;
				ReloadAllChildFormsForScaleMode();					
				return;
			}



			// Zoom Options:

			if ( item == this.menuItemViewActualSize )
			{
				// Each zoom item goes to a handler that clears the whole zoom group before
				// checking its own item.
				ViewActualSize();
				return;
			}
		
			if ( item == this.menuItemViewAnimationStart )
			{
				this.ViewAnimationStart();
				return;
			}

			if ( item == this.menuItemViewAnimationStop )
			{
				this.ViewAnimationStop();
				return;
			}

			if(item == this.menuItemViewAutoPlayStart)
			{
				this.ViewAutoPlayStart();
				return;
			}

			if(item == this.menuItemViewAutoPlayStop)
			{
				this.ViewAutoPlayStop();
				return;
			}

			if(item == this.menuItemViewFit)
			{
				ViewFit();      
				return;
			}
				
			if( item == this.menuItemViewFullScreen)
			{
				this.ViewFullScreen();
				return;
			}
				

			if(item == this.menuItemViewGridLine)
			{
				this.ViewGridLine();
				return;
			}

			if(item == this.menuItemViewOptions)
			{
				this.ViewOptions();
				return;
			}

			if(item == this.menuItemViewRuler)
			{
				this.ViewRuler();
				return;
			}
				
			if( item == this.menuItemViewWaterEffect)
			{
				this.ViewWaterEffect();
				return;
			}

			if(item == this.menuItemViewZoom25)
			{
				ViewZoom25();
				return;
			}

			if(item == this.menuItemViewZoom50)
			{
				ViewZoom50();
				return;
			}
		

 
			if(item == this.menuItemViewZoom100)
			{
				ViewZoom100();
				return;
			}

			if(item == this.menuItemViewZoom150)
			{
				ViewZoom150();
				return;
			}

			if(item == this.menuItemViewZoom200)
			{
				ViewZoom200();
				return;
			}

			if(item == this.menuItemViewZoom300)
			{
				ViewZoom300();
				return;
			}

			if(item == this.menuItemViewZoom500)
			{
				ViewZoom500();
				return;
			}

				


			// Rotate Options:


			if(item == this.menuItemViewRotate180)
			{
				// Each rotation item goes to a handler that clears the six rotation marks before
				// acting.
				ViewRotate180();
				return;
			}

			if(item == this.menuItemViewRotate90CCW)
			{
				ViewRotate90CCW();
				return;
			}

			if(item == this.menuItemViewRotate90CW)
			{
				ViewRotate90CW();
				return;
			}
			
			if(item == this.menuItemViewRotateFree)
			{
				ViewRotateFree();
				return;
			}

			if(item == this.menuItemViewRotateLandscape)
			{
				ViewRotateLandscape();
				return;
			}

			if(item == this.menuItemViewRotatePortrait)
			{
				ViewRotatePortrait();
				return;
			}

			//UI Items			
			if(item == this.menuItemViewToolbar)
			{
				// The UI items toggle their own check mark and visibility in their handlers.
				this.ViewToolbar();                 
				return;
			}

			if(item == this.menuItemViewStatusbar)
			{
				this.ViewStatusbar();
				return;
			}
				

			if(item == this.menuItemViewPreviewPane)
			{
				this.ViewPreviewPane();
				return;
			}
        
			if(item == this.menuItemViewReports)
			{
				this.ViewReports();
				return;
			}			

			if(item == this.menuItemViewRefresh)
			{
				// Refresh is the last test, so it needs no return.
				this.ViewRefresh();
			}


		}

		/// <summary>
		/// ViewRefresh()
		/// </summary>
		private void ViewRefresh()
		{
			// Repaints the active view and its child controls, and nothing is recomputed. Any
			// other form type as the active child makes the cast throw.
			ZenteTixView form = (ZenteTixView)this.ActiveMdiChild;
			
			if( form !=null )
			{										
				form.Invalidate(true);				
			}
		}

		/// <summary>
		/// ViewToolbar()
		/// </summary>
		/// <returns>void</returns>
		private void ViewToolbar()
		{			
			// Both toolbars are flipped from their own visibility rather than set from the check
			// mark, so they match the menu only while they start in the same state. ViewFullScreen
			// sets them directly and leaves this check mark unchanged.
			this.menuItemViewToolbar.Checked= !this.menuItemViewToolbar.Checked;
			this.toolBarMain.Visible = !this.toolBarMain.Visible;
			this.toolBarTools.Visible = !this.toolBarTools.Visible;

		}

		/// <summary>
		/// ViewStatusbar()
		/// </summary>
		/// <returns>void</returns>
		private void ViewStatusbar()
		{
			// The check mark and the status bar are flipped separately, in the same way as the
			// toolbars.
			this.menuItemViewStatusbar.Checked= !this.menuItemViewStatusbar.Checked;
			this.statusBarMain.Visible = ! this.statusBarMain.Visible;
		}


		/// <summary>
		/// ViewPreviewPane()
		/// </summary>
		/// <returns>void</returns>
		private void ViewPreviewPane()
		{
			// The check mark decides visibility: after the toggle, checked shows the splitter,
			// group box and preview control, and unchecked hides all three.
			this.menuItemViewPreviewPane.Checked = !this.menuItemViewPreviewPane.Checked;
			if( this.menuItemViewPreviewPane.Checked )
			{
				this.collapsibleSplitterPreview.Show();
				this.groupBoxPreview.Show();
				this.m_Preview.Show();
						
				// When the pane is shown, it is filled from the active document if there is one.
				// Hiding it does not clear its images.
				ZenteTixView psv = (ZenteTixView)this.ActiveMdiChild;
				if( psv != null )
				{
					ZenteTixDoc doc = psv.Document;									
					Preview_AddImages(doc);
				}
			}
			else
			{
				this.collapsibleSplitterPreview.Hide();
				this.groupBoxPreview.Hide();
				this.m_Preview.Hide();			
			}
		}

		

		
		
		/// <summary>
		/// ViewFullScreen()
		/// </summary>
		/// <returns>void</returns>
		private void ViewFullScreen()
		{

			// Both branches maximize the window, and only the border style and toolbar visibility
			// differ. Leaving full screen shows both toolbars even if the Toolbar item had hidden
			// them.
			this.menuItemViewFullScreen.Checked = !this.menuItemViewFullScreen.Checked;
			if( this.menuItemViewFullScreen.Checked == false )
			{				
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.WindowState = FormWindowState.Maximized;

				this.toolBarMain.Visible = true;
				this.toolBarTools.Visible = true;
				
            }
			else
			{
				this.FormBorderStyle = FormBorderStyle.None;
				this.WindowState = FormWindowState.Maximized;

				this.toolBarMain.Visible = false;
				this.toolBarTools.Visible = false;
			}

			// The active child is repainted after the frame changes.
			if( this.ActiveMdiChild != null )
			{
				this.ActiveMdiChild.Invalidate(true);
			}
		}
	
		/// <summary>
		/// ViewReports()
		/// </summary>
		/// <returns>void</returns>
		private void ViewReports()
		{			
			// Passes the call to the framework's code timer, which produces its report.
			BrileTor.ApplicationFramework.CodeTimer.CodeTime.Report();			
		}


		/// <summary>
		/// UncheckAllMeasMenuItems()
		/// </summary>
		private void UncheckAllMeasMenuItems()
		{
			// Clears all four unit items, and the caller then checks the chosen one.
			this.menuItemViewMeasPixels.Checked = false;			
			this.menuItemViewMeasInches.Checked = false;			
			this.menuItemViewMeasPoints.Checked = false;			
			this.menuItemViewMeasCM.Checked = false;			

		}


		/// <summary>
		/// UncheckAllZoomItems()
		/// </summary>
		private void UncheckAllZoomItems()
		{
			// Fit, actual size and stretch share this group with the percentage zooms, so after a
			// handler runs with an active view exactly one display choice is checked.
			this.menuItemViewFit.Checked=false;
			this.menuItemViewActualSize.Checked=false;
			this.menuItemViewZoom25.Checked=false;			
			this.menuItemViewZoom50.Checked=false;			
			this.menuItemViewZoom100.Checked=false;			
			this.menuItemViewZoom150.Checked=false;			
			this.menuItemViewZoom200.Checked=false;			
			this.menuItemViewZoom300.Checked=false;			
			this.menuItemViewZoom500.Checked=false;			
            this.menuItemViewZoomStretch.Checked= false;
		}
		

		/// <summary>
		/// ViewFit()
		/// </summary>
		/// <returns>void</returns>
		public void ViewFit()
		{
			try 
			{
				// The group is cleared before the null check, so with no active child every zoom
				// item ends up unchecked and nothing else changes.
				this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.FitToWindow;
					this.menuItemViewFit.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				// The view handlers show the full exception text in a message box instead of
				// logging it.
				MessageBox.Show(e.ToString());
			}
		}


		/// <summary>
		/// ViewActualSize()
		/// </summary>
		/// <returns>void</returns>
		private void ViewActualSize()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.ActualSize;
					this.menuItemViewActualSize.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// ViewZoom25()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoom25()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.Zoom;
					// The menu percentage maps to the factor as percent / 100: 25% gives 0.25f,
					// 150% gives 1.5f and 500% gives 5.0f.
					view.ZoomFactor = .25f;
					this.menuItemViewZoom25.Checked = true;					
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// ViewZoom50()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoom50()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.Zoom;
					view.ZoomFactor = .5f;
					this.menuItemViewZoom50.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// ViewZoom100()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoom100()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.Zoom;
					view.ZoomFactor = 1.0f;
					this.menuItemViewZoom100.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}


		/// <summary>
		/// ViewZoom150()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoom150()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.Zoom;
					view.ZoomFactor = 1.5f;
					this.menuItemViewZoom150.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}


		/// <summary>
		/// ViewZoom200()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoom200()
		{
			try 
			{
				this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.Zoom;
					view.ZoomFactor = 2.0f;
					this.menuItemViewZoom200.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}


		/// <summary>
		/// ViewZoom300()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoom300()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.Zoom;
					view.ZoomFactor = 3.0f;
					this.menuItemViewZoom300.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}


		/// <summary>
		/// ViewZoom500()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoom500()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					view.DisplayMode = DisplayMode.Zoom;
					view.ZoomFactor = 5.0f;
					this.menuItemViewZoom500.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// ViewZoomStretch()
		/// </summary>
		/// <returns>void</returns>
		private void ViewZoomStretch()
		{
			try 
			{
                this.UncheckAllZoomItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					// Stretch sets only the display mode, and ZoomFactor keeps its previous value.
					view.DisplayMode = DisplayMode.Stretch;
					this.menuItemViewZoomStretch.Checked = true;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}


		/// <summary>
		/// ViewAnimationStart()
		/// </summary>
		/// <returns>void</returns>
		private void ViewAnimationStart()
		{			
			try 
			{				
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{								
					// Start and stop are called with null for both sender and event arguments.
					view.StartAnimation(null,null); 
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// ViewAnimationStop()
		/// </summary>
		/// <returns>void</returns>
		private void ViewAnimationStop()
		{			
			try 
			{
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
                if (view != null)
				{
					view.StopAnimation(null,null);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}



		/// <summary>
		/// ViewOptions()
		/// </summary>
		/// <returns>void</returns>
		private void ViewOptions()
		{
			// The dialog result is ignored here, so any effect on AppSettings happens inside the
			// dialog itself.
			OptionsDialog dlg = new OptionsDialog(this.m_SettingsManager.AppSettings);
			dlg.ShowDialog();
		}

		/// <summary>
		/// ViewAutoPlayStart()
		/// </summary>
		/// <returns>void</returns>
		private void ViewAutoPlayStart()
		{
			// Starting auto-play only shows the speed track bar and calls Show_speed, while
			// stopping hides the bar and disables timerClock.
			this.trackBarTimer.Visible = true;
			this.Show_speed();
		}

		/// <summary>
		/// ViewAutoPlayStop()
		/// </summary>
		/// <returns>void</returns>
		private void ViewAutoPlayStop()
		{
			this.trackBarTimer.Visible = false;
			this.timerClock.Enabled = false;
		}



		/// <summary>
		/// ViewWaterEffect()
		/// </summary>
		/// <returns>void</returns>

		private void ViewWaterEffect()
		{
			GraphicPage p;

			ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
			if( view != null ) 
			{
                p = view.GetDocument().GetCurrentPage();
				if( p != null )
				{
					// The whole page is flattened at its own size into one 32-bit ARGB bitmap,
					// which is then scaled to fit a 500 by 500 box.
					Bitmap source =	p.Rasterize((int)p.Size.Width,(int)p.Size.Height,(PixelFormat.Format32bppArgb));

					Size initialSize = new Size(500, 500);

					Size size = BestFitSize(source, initialSize.Width, initialSize.Height);

					// GetThumbnailImage returns a new bitmap, so the full-size source can be
					// disposed once the thumbnail exists, and the form gets only the small copy.
					Bitmap bmp = (Bitmap)source.GetThumbnailImage(size.Width, size.Height, null, IntPtr.Zero);
					WaterEffectsForm form=new WaterEffectsForm(bmp);
					source.Dispose();
					// The form takes the thumbnail's size and is shown modally.
					form.Size = size;
					form.ShowDialog();
				}
			}
		}




		/// <summary>
		/// UncheckAllRotationItems()
		/// </summary>
		/// <returns>void</returns>
		private void UncheckAllRotationItems()
		{
			// Clears the six rotation items, and each rotation handler then checks its own.
			this.menuItemViewRotate90CCW.Checked = false;
			this.menuItemViewRotate90CW.Checked = false;
			this.menuItemViewRotate180.Checked = false;
			this.menuItemViewRotatePortrait.Checked = false;
			this.menuItemViewRotateLandscape.Checked = false;
			this.menuItemViewRotateFree.Checked = false;


		}
		

		/// <summary>
		/// ViewRotate90CCW()
		/// </summary>
		/// <returns>void</returns>
		private void ViewRotate90CCW()
		{
			try 
			{
				// As in the zoom group, the check marks are cleared before the null check.
				this.UncheckAllRotationItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					this.menuItemViewRotate90CCW.Checked = true;
					// Turns are relative, and this method does not wrap the angle. From 0, three
					// clicks request -90, -180 and -270 unless the Rotation property normalizes
					// them.
					view.Rotation -=90;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}
		
		/// <summary>
		/// ViewRotate90CW()
		/// </summary>
		/// <returns>void</returns>
		public void ViewRotate90CW()
		{
			try 
			{
				this.UncheckAllRotationItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					this.menuItemViewRotate90CW.Checked = true;
					// Adds 90 to the current angle, so from 270 this requests 360.
					view.Rotation +=90;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}
		
		/// <summary>
		/// ViewRotate180()
		/// </summary>
		/// <returns>void</returns>
		private void ViewRotate180()
		{
			try 
			{
				this.UncheckAllRotationItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					this.menuItemViewRotate180.Checked = true;
					// Turns half way from the current angle, so two clicks return to the starting
					// value.
					view.Rotation +=180;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// ViewRotatePortrait()
		/// </summary>
		/// <returns>void</returns>
		private void ViewRotatePortrait()
		{
			try 
			{
				this.UncheckAllRotationItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					this.menuItemViewRotatePortrait.Checked = true;
					// A null current page throws on the next line, and the catch shows it.
					GraphicPage p = view.Document.GetCurrentPage();

					// Portrait and landscape set an absolute angle from the page's shape, so
					// repeated clicks give the same result. An 800 by 600 page gets 90 here and 0
					// in landscape, and a square page gets 0 here and 90 in landscape.
					if ( p.Size.Width > p.Size.Height )
						view.Rotation = 90;
					else
						view.Rotation = 0;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// ViewRotateLandscape()
		/// </summary>
		/// <returns>void</returns>
		private void ViewRotateLandscape()
		{
			try 
			{
				this.UncheckAllRotationItems();
				ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
				if( view != null ) 
				{
					this.menuItemViewRotateLandscape.Checked = true;
					GraphicPage p = view.Document.GetCurrentPage();

					if ( p.Size.Width > p.Size.Height )
						view.Rotation = 0;
					else
						view.Rotation = 90;
					view.Invalidate(true);
				}
			}
			catch(Exception e) 
			{
				MessageBox.Show(e.ToString());
			}
		}
		
		/// <summary>
		/// ViewRotateFree()
		/// </summary>
		/// <returns>void</returns>
		private void ViewRotateFree()
		{ 
		}


		/// <summary>
		/// ViewGridLine()
		/// </summary>
		/// <returns>void</returns>
		private void ViewGridLine()
		{
			// The check mark is toggled first and then copied to m_ShowGrid and to every open
			// child, so all three agree afterwards.
			this.menuItemViewGridLine.Checked = !this.menuItemViewGridLine.Checked;
			this.m_ShowGrid = this.menuItemViewGridLine.Checked;

			// Every MDI child must be a ZenteTixView. The foreach casts each one, and any
			// other form type throws InvalidCastException, which nothing here catches.
			foreach(ZenteTixView psv in this.MdiChildren)
			{	                
				// Invalidate only queues a repaint of each child.
				psv.ShowGrid = this.m_ShowGrid;
                psv.Invalidate();
			}
		}

		/// <summary>
		/// ViewRuler()
		/// </summary>
		/// <returns>void</returns>
		private void ViewRuler()
		{            
			// The ruler flag is kept in m_ShowRuler, and unlike the grid it is not set on each
			// child here.
			this.menuItemViewRuler.Checked = !this.menuItemViewRuler.Checked;
			this.m_ShowRuler = this.menuItemViewRuler.Checked;

			// Same cast rule as ViewGridLine: every MDI child must be a ZenteTixView.
			foreach(ZenteTixView psv in this.MdiChildren)
			{
                psv.Invalidate();
                // Update runs each queued repaint at once, before ReloadAllChildForms rebuilds the
                // children.
                psv.Update();
			}
            
			this.ReloadAllChildForms();            
		}

		#endregion 

	}
}
