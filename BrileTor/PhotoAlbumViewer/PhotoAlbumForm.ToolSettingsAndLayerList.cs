/*
 * Keeps the line, fill and text tool-setting panels in step with the shared ApplicationSettings
 * object in both directions, sizes those panels to the collapsible bar, and drives the layer list
 * of the current page. The settings methods either copy control values into the settings or load
 * the settings back into the controls, chosen by a flag plus the form-wide bInitToolSettingPanels
 * guard. Colour buttons hold the chosen colour in their BackColor, and their click handlers then
 * call the matching settings method to store it. In the layer list, an item click starts a drag
 * carrying the row index and toggles per-column flags, bMouseDown gates the drop, and a drop
 * reorders layers on the page. Most handlers catch every exception and log it twice, with full
 * detail at Debug level and a short line at Exception level.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrileTor.ApplicationConfiguration;
using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;

namespace BrileTor.PhotoAlbumViewer
		{
		public partial class PhotoAlbumForm : System.Windows.Forms.Form,IProgressCallback,IMessageFilter
			{
			#region SetControls
			/// <summary>
			/// Saves only when bSave is true and the panels are not being initialized; otherwise it
			/// restores, so a save request made during initialization reloads the controls from app
			/// instead. The style combo index is cast straight to LineStyle, so the combo items
			/// must stay in enum order. Indexes used here are 1 single colour, 2 hatch, 3
			/// two-colour gradient, 4 texture and 5 path gradient.
			/// </summary>
			private void LineSettings(ApplicationSettings app, bool bSave)
				{
				try
					{
					//save changes
					if(bSave && !bInitToolSettingPanels)
						{
						//save all settings
						app.LineStyle = (LineStyle)this.cmbLineStyle.SelectedIndex;
						// The NumericUpDown value is a decimal, so it is narrowed to float for
						// storage.
						app.LineWidth = (float)this.nudLineWidth.Value;
						if(cmbLineStyle.SelectedIndex == 2)
							{
							// The hatch index is cast to HatchStyle, which relies on
							// PopulateHatchComboBoxs listing its items in HatchStyle value order.
							app.LineHatchStyle = (System.Drawing.Drawing2D.HatchStyle)this.cmbLineHatch.SelectedIndex;
							app.LineForegroundColor = this.buttonLineColor1.BackColor;
							app.LineBackgroundColor = this.buttonLineColor2.BackColor;
							}
						else if(cmbLineStyle.SelectedIndex == 3)
							{
							// The gradient list is rebuilt each save with exactly two colours:
							// colour button 1 first, colour button 2 second.
							app.LineGradientColorList.Clear();
							app.LineGradientColorList.Add(this.buttonLineColor1.BackColor);
							app.LineGradientColorList.Add(this.buttonLineColor2.BackColor);
							}
						else if(cmbLineStyle.SelectedIndex == 5)
							{
							// cmbGradientMode is shared with the fill panel, so its index is read
							// here as a PathGradientMode.
							app.LinePathGradientMode = (PathGradientMode)this.cmbGradientMode.SelectedIndex;
							app.LineCenterColor = this.buttonLineColor1.BackColor;
							app.LineSurroundColor = this.buttonLineColor2.BackColor;
							}
						else if(cmbLineStyle.SelectedIndex == 1) app.LineColor = this.buttonLineColor1.BackColor;
						// For style 0 or 4 only the style and width are stored above, yet the
						// settings are still marked changed.
						app.SettingsChanged = true;
						}
					else
						{
						//restore current settings
						nudLineWidth.Value = (Decimal)app.LineWidth;
						// Alignment, dash style, caps and join are loaded here, but the save
						// branch never writes them back.
						this.cmbLineStyle.SelectedIndex = (int)app.LineStyle;
						this.cmbAlignment.SelectedIndex = (int)app.PenAlignment;
						this.cmbDashStyle.SelectedIndex = (int)app.DashStyle;
						this.cmbEndCap.SelectedIndex = (int)app.EndCap;
						this.cmbStartCap.SelectedIndex = (int)app.StartCap;
						this.cmbLineJoin.SelectedIndex = (int)app.LineJoin;
						if(cmbLineStyle.SelectedIndex == 2)
							{
							this.cmbLineHatch.SelectedIndex = (int)app.LineHatchStyle;
							buttonLineColor1.BackColor = app.LineForegroundColor;
							buttonLineColor2.BackColor = app.LineBackgroundColor;
							}
						else if(cmbLineStyle.SelectedIndex == 3)
							{
							// With fewer than two stored gradient colours, the buttons keep
							// whatever colours they already show.
							if(app.LineGradientColorList.Count>1)
								{
								buttonLineColor1.BackColor = (Color)app.LineGradientColorList[0];
								buttonLineColor2.BackColor = (Color)app.LineGradientColorList[1];
								}
							}
						else if(cmbLineStyle.SelectedIndex == 5)
							{
							buttonLineColor1.BackColor = app.LineCenterColor;
							buttonLineColor2.BackColor = app.LineSurroundColor;
							}
						else if(cmbLineStyle.SelectedIndex == 4)
							{
							// A null texture leaves the texture button's current image in place.
							if(app.LineTexture != null)
								{
								this.buttonLineTexture.SetImage(app.LineTexture,buttonLineTexture.Width,buttonLineTexture.Height);
								}
							}
						else if(cmbLineStyle.SelectedIndex == 1) this.buttonLineColor1.BackColor = app.LineColor;
						}
					}
				catch(Exception err)
					{
					// The exception is swallowed, so controls or settings may be left partly
					// updated.
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:LineSettings - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:LineSettings - Error");
					}
				}
			/// <summary>
			/// Mirrors LineSettings for the fill panel, using the same save/restore guard. Here
			/// cmbGradientMode means a LinearGradientMode for style 3, a PathGradientMode for style
			/// 5 and a WrapMode for style 4.
			/// </summary>
			private void FillSettings(ApplicationSettings app, bool bSave)
				{
				try
					{
					//save changes
					if(bSave && !bInitToolSettingPanels)
						{
						//save all settings
						app.FillStyle = (FillStyle)this.cmbFillStyle.SelectedIndex;
						if(cmbFillStyle.SelectedIndex == 2)
							{
							app.FillHatchStyle = (System.Drawing.Drawing2D.HatchStyle)this.cmbFillHatch.SelectedIndex;
							app.FillForegroundColor = this.buttonFillColor1.BackColor;
							app.FillBackgroundColor = this.buttonFillColor2.BackColor;
							}
						else if(cmbFillStyle.SelectedIndex == 3)
							{
							// The combo index is cast to LinearGradientMode, so the combo must
							// currently list those modes in enum order.
							app.FillLinearGradientMode = (System.Drawing.Drawing2D.LinearGradientMode)this.cmbGradientMode.SelectedIndex;
							app.FillGradientColorList.Clear();
							app.FillGradientColorList.Add(this.buttonFillColor1.BackColor);
							app.FillGradientColorList.Add(this.buttonFillColor2.BackColor);
							// An empty box keeps the previous repeat count. Text like "abc" makes
							// Convert.ToInt16 throw after the colour list has already been
							// rebuilt, so SettingsChanged stays unset. Values outside
							// -32768..32767 throw as well.
							if(textBoxGradientRepeats.Text.Length > 0)
								{
								app.FillGradientRepeats = (int)Convert.ToInt16(this.textBoxGradientRepeats.Text);
								}
							}
						else if(cmbFillStyle.SelectedIndex == 5)
							{
							app.FillPathGradientMode = (PathGradientMode)this.cmbGradientMode.SelectedIndex;
							app.FillCenterColor = this.buttonFillColor1.BackColor;
							app.FillSurroundColor = this.buttonFillColor2.BackColor;
							}
						else if(cmbFillStyle.SelectedIndex == 4)
							{
							// For the texture style, the shared mode combo index is stored as the
							// texture WrapMode.
							app.WrapMode = (System.Drawing.Drawing2D.WrapMode)this.cmbGradientMode.SelectedIndex;
							}
						else if(cmbFillStyle.SelectedIndex == 1) app.FillColor = this.buttonFillColor1.BackColor;
						app.SettingsChanged = true;
						}
					else
						{
						//restore current settings
						this.cmbFillStyle.SelectedIndex = (int)app.FillStyle;
						if(cmbFillStyle.SelectedIndex == 2)
							{
							this.cmbFillHatch.SelectedIndex = (int)app.FillHatchStyle;
							buttonFillColor1.BackColor = app.FillForegroundColor;
							buttonFillColor2.BackColor = app.FillBackgroundColor;
							}
						else if(cmbFillStyle.SelectedIndex == 3)
							{
							if(app.FillGradientColorList.Count>1)
								{
								buttonFillColor1.BackColor = (Color)app.FillGradientColorList[0];
								buttonFillColor2.BackColor = (Color)app.FillGradientColorList[1];
								}
							// The repeat count is always written back, even when it is zero.
							this.textBoxGradientRepeats.Text = app.FillGradientRepeats.ToString();
							this.cmbGradientMode.SelectedIndex = (int)app.FillLinearGradientMode;
							}
						else if(cmbFillStyle.SelectedIndex == 5)
							{
							buttonFillColor1.BackColor = app.FillCenterColor;
							buttonFillColor2.BackColor = app.FillSurroundColor;
							this.cmbGradientMode.SelectedIndex = (int)app.FillPathGradientMode;
							}
						else if(cmbFillStyle.SelectedIndex == 4)
							{
							// The mode combo is refilled from WrapMode so it matches what the save
							// branch reads for style 4.
							this.cmbGradientMode.SelectedIndex = (int)app.WrapMode;
							if(app.FillTexture != null)
								{
								this.buttonFillTexture.SetImage(app.FillTexture,buttonFillTexture.Width,buttonFillTexture.Height);
								}
							}
						else if(cmbFillStyle.SelectedIndex == 1) this.buttonFillColor1.BackColor = app.FillColor;
						}
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:FillSettings - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:FillSettings - Error");
					}
				}
			/// <summary>
			/// Mirrors the other settings methods for text. The save branch tests the enum value
			/// rather than the combo index and does not set SettingsChanged. Font choice is stored
			/// by buttonFontDialog_Click, not here.
			/// </summary>
			private void TextSettings(ApplicationSettings app, bool bSave)
				{
				try
					{
					//save changes
					if(bSave  && !bInitToolSettingPanels)
						{
						//save all settings
						app.TextStyle = (LineStyle)this.cmbTextStyle.SelectedIndex;
						if(app.TextStyle == LineStyle.Hatched)
							{
							app.TextHatchStyle = (System.Drawing.Drawing2D.HatchStyle)this.cmbTextHatch.SelectedIndex;
							app.TextForegroundColor = this.buttonTextColor1.BackColor;
							app.TextBackgroundColor = this.buttonTextColor2.BackColor;
							}
						else if(app.TextStyle == LineStyle.Gradient)
							{
							app.TextStartColor = this.buttonTextColor1.BackColor;
							app.TextEndColor = this.buttonTextColor2.BackColor;
							}
						else if(app.TextStyle == LineStyle.PathGradient)
							{
							app.TextCenterColor = this.buttonTextColor1.BackColor;
							app.TextSurroundColor = this.buttonTextColor2.BackColor;
							}
						else if(app.TextStyle == LineStyle.Solid) app.TextColor = this.buttonTextColor1.BackColor;
						}
					else
						{
						//restore setttings
						this.cmbTextStyle.SelectedIndex = (int)app.TextStyle;
						// The vertical-text checkbox is only refreshed when a font is stored.
						if(app.Font != null)
							{
							this.cmbFont.Text = app.Font.Name;
							this.nudFontSize.Value = (Decimal)app.Font.SizeInPoints;
							this.checkBoxBold.Checked = app.Font.Bold;
							this.checkBoxItalic.Checked = app.Font.Italic;
							this.checkBoxStrikeout.Checked = app.Font.Strikeout;
							this.checkBoxUnderline.Checked = app.Font.Underline;
							this.checkBoxVerticalText.Checked = app.VerticalText;
							}
						else
							{
							// With no stored font, the restore branch writes a 10-point generic
							// serif font into the settings, so loading can change app.
							this.cmbFont.Text = "Times New Roman";
							app.Font = new Font(FontFamily.GenericSerif,10);
							}
						// The restore branch switches on combo index while the save branch uses
						// enum names; both rely on index and LineStyle value lining up.
						if(cmbTextStyle.SelectedIndex == 1)
							{
							buttonTextColor1.BackColor = app.TextColor;
							}
						else if(cmbTextStyle.SelectedIndex == 2)
							{
							this.cmbTextHatch.SelectedIndex = (int)app.TextHatchStyle;
							buttonTextColor1.BackColor = app.TextForegroundColor;
							buttonTextColor2.BackColor = app.TextBackgroundColor;
							}
						else if(cmbTextStyle.SelectedIndex == 3)
							{
							buttonTextColor1.BackColor = app.TextStartColor;
							buttonTextColor2.BackColor = app.TextEndColor;
							}
						else if(cmbTextStyle.SelectedIndex == 5)
							{
							buttonTextColor1.BackColor = app.TextCenterColor;
							buttonTextColor2.BackColor = app.TextSurroundColor;
							}
						else if(cmbTextStyle.SelectedIndex == 4)
							{
							if(app.TextTexture != null)
								{
								this.buttonTextTexture.SetImage(app.TextTexture,buttonTextTexture.Width,buttonTextTexture.Height);
								}
							}
						}
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:TextSettings - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:TextSettings - Error");
					}
				}
			/// <summary>
			/// Derives every width from the bar width. For example, a bar width of 200 gives nWidth
			/// 185 and nOffset 190. Panels become 190, the list and speech tab 185, and property
			/// grids 175. The speech inputs become 150, and column 4 becomes 103.
			/// </summary>
			private void AdjustToolSettingPanelSize()
				{
				try
					{
					int nWidth = collapsiblePanelBarMain.Width-15;
					int nOffset = collapsiblePanelBarMain.Width-10;
					this.collapsiblePanelLayer.Width = nOffset;
					this.collapsiblePanelDrawingSettings.Width = nOffset;
					this.collapsiblePanelSpeech.Width = nOffset;			
					this.listViewLayerList.Width = nWidth;
					this.propertyGridLayer.Width = nWidth-10;
					this.propertyGridPage.Width = nWidth-10;
					this.propertyGridObject.Width = nWidth-10;
					this.tabControlSpeech.Width = nWidth;
					this.pictureBoxSpeech.Width = nWidth;
					// Inputs never shrink below 82 pixels. A bar width of 120 gives nWidth 105,
					// and 105-35 is 70, so the 82 floor applies.
					if((nWidth-35)>82)
						{
						this.MicVolume.Width = nWidth - 35;
						this.textBoxSpeechAccuracy.Width = nWidth - 35;
						this.textBoxSpeechText.Width = nWidth - 35;
						}
					else
						{
						this.MicVolume.Width = 82;
						this.textBoxSpeechAccuracy.Width = 82;
						this.textBoxSpeechText.Width = 82;
						}
					// Assumes the list has at least five columns; otherwise the index throws and
					// is logged below.
					if((listViewLayerList.Width-75)>82)
						listViewLayerList.Columns[4].Width = listViewLayerList.Width - 82;
					else
						listViewLayerList.Columns[4].Width = 80;
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:AdjustToolSettingPanelSize - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:AdjustToolSettingPanelSize - Error");
					}
				}
			/// <summary>
			/// Clearing first keeps repeated calls from appending duplicates. The same 53 item
			/// objects are then added to all three hatch combos, so each combo index equals a
			/// HatchStyle value.
			/// </summary>
			private void PopulateHatchComboBoxs()
				{
				try
					{
					this.cmbLineHatch.Items.Clear();
					this.cmbFillHatch.Items.Clear();
					this.cmbTextHatch.Items.Clear();
					IconComboBoxItem[] anItems = new IconComboBoxItem[53];
					for(int i=0;i<53;i++)
						{
						anItems[i] = new IconComboBoxItem();
						}
					anItems[0].Text = "HatchStyleHorizontal";
					anItems[1].Text = "HatchStyleVertical";
					anItems[2].Text = "HatchStyleForwardDiagonal";
					anItems[3].Text = "HatchStyleBackwardDiagonal";
					anItems[4].Text = "HatchStyleCross";
					anItems[5].Text = "HatchStyleDiagonalCross";
					anItems[6].Text = "HatchStyle05Percent";
					anItems[7].Text = "HatchStyle10Percent";
					anItems[8].Text = "HatchStyle20Percent";
					anItems[9].Text = "HatchStyle25Percent";
					anItems[10].Text = "HatchStyle30Percent";
					anItems[11].Text = "HatchStyle40Percent";
					anItems[12].Text = "HatchStyle50Percent";
					anItems[13].Text = "HatchStyle60Percent";
					anItems[14].Text = "HatchStyle70Percent";
					anItems[15].Text = "HatchStyle75Percent";
					anItems[16].Text = "HatchStyle80Percent";
					anItems[17].Text = "HatchStyle90Percent";
					anItems[18].Text = "HatchStyleLightDownwardDiagonal";
					anItems[19].Text = "HatchStyleLightUpwardDiagonal";
					anItems[20].Text = "HatchStyleDarkDownwardDiagonal";
					anItems[21].Text = "HatchStyleDarkUpwardDiagonal";
					anItems[22].Text = "HatchStyleWideDownwardDiagonal";
					anItems[23].Text = "HatchStyleWideUpwardDiagonal";
					anItems[24].Text = "HatchStyleLightVertical";
					anItems[25].Text = "HatchStyleLightHorizontal";
					anItems[26].Text = "HatchStyleNarrowVertical";
					anItems[27].Text = "HatchStyleNarrowHorizontal";
					anItems[28].Text = "HatchStyleDarkVertical";
					anItems[29].Text = "HatchStyleDarkHorizontal";
					anItems[30].Text = "HatchStyleDashedDownwardDiagonal";
					anItems[31].Text = "HatchStyleDashedUpwardDiagonal";
					anItems[32].Text = "HatchStyleDashedHorizontal";
					anItems[33].Text = "HatchStyleDashedVertical";
					anItems[34].Text = "HatchStyleSmallConfetti";
					anItems[35].Text = "HatchStyleLargeConfetti";
					anItems[36].Text = "HatchStyleZigZag";
					anItems[37].Text = "HatchStyleWave";
					anItems[38].Text = "HatchStyleDiagonalBrick";
					anItems[39].Text = "HatchStyleHorizontalBrick";
					anItems[40].Text = "HatchStyleWeave";
					anItems[41].Text = "HatchStylePlaid";
					anItems[42].Text = "HatchStyleDivot";
					anItems[43].Text = "HatchStyleDottedGrid";
					anItems[44].Text = "HatchStyleDottedDiamond";
					anItems[45].Text = "HatchStyleShingle";
					anItems[46].Text = "HatchStyleTrellis";
					anItems[47].Text = "HatchStyleSphere";
					anItems[48].Text = "HatchStyleSmallGrid";
					anItems[49].Text = "HatchStyleSmallCheckerBoard";
					anItems[50].Text = "HatchStyleLargeCheckerBoard";
					anItems[51].Text = "HatchStyleOutlinedDiamond";
					anItems[52].Text = "HatchStyleSolidDiamond";
					this.cmbLineHatch.Items.AddRange(anItems);
					this.cmbFillHatch.Items.AddRange(anItems);
					this.cmbTextHatch.Items.AddRange(anItems);
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:PopulateHatchComboBoxs - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:PopulateHatchComboBoxs - Error");
					}
				}
			#endregion
			#region listViewLayerList Methods
			/// <summary>
			/// Ends the press started in the item click, so a later drop without a fresh click is
			/// ignored.
			/// </summary>
			private void listViewLayerList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
				{
				this.bMouseDown = false;
				}
			/// <summary>
			/// The drag payload is the source row index as text, set by the item click handler. The
			/// row that GetItemIndex reports is taken as the target. For example, dragging row 0
			/// onto row 2 calls MoveLayerTo(0,2), then rebuilds the list and redraws the view.
			/// </summary>
			private void listViewLayerList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
				{
				try
					{
					if(!bMouseDown) return;
					GlacialComponents.Controls.GlacialList list_view = (GlacialComponents.Controls.GlacialList)sender;
					int Col, Row ;
					list_view.GetItemIndex(out Row, out Col);
					// Only a string payload whose allowed effect is exactly Move is accepted,
					// which matches what the item click passes to DoDragDrop.
					if (e.Data.GetDataPresent(DataFormats.StringFormat)&& e.AllowedEffect == DragDropEffects.Move ) 
						{
						string strFromRow =(string)(e.Data.GetData(System.Windows.Forms.DataFormats.Text));
						int nFromRow = Convert.ToInt16(strFromRow);
						if(Row != nFromRow && Row < (int)listViewLayerList.Items.Count && Row >=0)
							{
							// An explicit cast: a non-null child that is not a ZenteTixView throws
							// and is logged, while a null child skips the move.
							ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
							if(view != null)
								{
								ZenteTixDoc doc = view.Document;
								if(doc != null)
									{
									GraphicPage page = doc.GetCurrentPage();
									//change layer index
									page.MoveLayerTo(nFromRow,Row);
									// The list is rebuilt from the page so row order matches the
									// new layer order.
									this.PopulateLayerListViewBox();
									ZenteTixView aView = (ZenteTixView)this.ActiveMdiChild;
									aView.Invalidate(true);
									}
								}
							}
						}
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:listViewLayerList_DragDrop - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:listViewLayerList_DragDrop - Error");
					}
				}
			/// <summary>
			/// Any string payload is accepted on entry; row validity is checked in DragOver.
			/// </summary>
			private void listViewLayerList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
				{
				try
					{
					if (e.Data.GetDataPresent(DataFormats.StringFormat))
						{
						e.Effect = DragDropEffects.Move;
						}
					else
						{
						e.Effect = DragDropEffects.None;
						}
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:listViewLayerList_DragEnter - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:listViewLayerList_DragEnter - Error");
					}
				}
			/// <summary>
			/// Shows the no-drop effect when the payload is not text or the pointer is outside the
			/// existing rows, so the user cannot release onto an empty area.
			/// </summary>
			private void listViewLayerList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
				{
				try
					{
					if(!e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text)) //cancel move of layer
						{
						e.Effect = System.Windows.Forms.DragDropEffects.None;
						return;
						}
					GlacialComponents.Controls.GlacialList listview = (GlacialComponents.Controls.GlacialList)sender;
					int Col,Row;
					listview.GetItemIndex(out Row,out Col);
					int nMaxRow = (int)listViewLayerList.Items.Count;
					if(Row < 0 || Row >= nMaxRow)
						{
						e.Effect= System.Windows.Forms.DragDropEffects.None;
						return;
						}
					e.Effect = System.Windows.Forms.DragDropEffects.Move;
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:listViewLayerList_DragOver - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:listViewLayerList_DragOver - Error");
					}
				}
			/// <summary>
			/// Column c shows image 2c when its flag is on and 2c+1 when off, and a click flips
			/// between the two. For example, column 1 with image 2 becomes 3 and hides the layer,
			/// and 3 becomes 2 and shows it. Column 0 is active, 1 is visible and 2 is linked.
			/// Columns 3 and 4 only start the drag.
			/// </summary>
			private void listViewLayerList_ItemClickedEvent(object source, GlacialComponents.Controls.ClickEventArgs e)
				{
				try
					{
					ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
					GraphicPage page = null;
					GraphicLayer layer = null;
					GraphicLayer aLayer = null;
					bMouseDown = true;
					// With no selected row this index throws, and the whole click is logged and
					// ignored.
					int nRow = (int)this.listViewLayerList.SelectedIndicies[0];
					this.bLastLayer = (nRow == this.listViewLayerList.Items.Count-1);
					if(nRow >=0 && nRow < this.listViewLayerList.Items.Count)
						this.listViewLayerList.DoDragDrop(nRow.ToString(),System.Windows.Forms.DragDropEffects.Move);
					if(e.ColumnIndex == 4 || e.ColumnIndex ==3) return; 
					if(view != null)
						{
						page = view.GetDocument().GetCurrentPage();
						if(page != null && page.LayerList != null)
							{
							// Rows are assumed to line up one-to-one with page.LayerList, so the
							// clicked row index selects the layer.
							layer = (GraphicLayer)page.LayerList[e.ItemIndex];
							}
						}
					GlacialComponents.Controls.GLItem aRow = this.listViewLayerList.Items[e.ItemIndex];
					int nImageIndex = aRow.SubItems[e.ColumnIndex].ImageIndex;
					if(nImageIndex == 2*e.ColumnIndex)
						{ //toggle image index
						nImageIndex++;
						if(e.ColumnIndex == 0)
							{
							layer.IsActive = false;
							// Turning off the active layer leaves the page with no active layer,
							// which is marked with -1.
							page.ActiveLayerNumber = -1;
							this.Menu_UpdateMainMenu();
							}
						else if(e.ColumnIndex == 1)
							layer.IsVisible = false;
						else if(e.ColumnIndex == 2)
							layer.IsLinked = false;
						}
					else if(nImageIndex == (2*e.ColumnIndex+1))
						{ //toggle image index
						nImageIndex--;
						if(e.ColumnIndex == 0)
							{
							// Activating one layer deselects everything and turns every layer
							// inactive, also flipping other rows' active icons to off, so only one
							// layer stays active.
							page.DeselectAll();
							for(int i =0; i<page.LayerList.Count;i++)
								{
								aLayer = page.GetLayerAt(i);
								aLayer.IsActive = false;
								if(listViewLayerList.Items[i].SubItems[0].ImageIndex == 0)
									listViewLayerList.Items[i].SubItems[0].ImageIndex = 1;
								}
							page.ActiveLayerNumber = e.ItemIndex;
							layer.IsActive = true;
							this.Menu_UpdateMainMenu();
							}
						else if(e.ColumnIndex == 1)
							layer.IsVisible = true;
						else if(e.ColumnIndex == 2)
							layer.IsLinked = true;
						}
					// The row icon is updated last so it reflects the flag just set.
					aRow.SubItems[e.ColumnIndex].ImageIndex = nImageIndex;
					view.Invalidate(true);
					}
				catch(Exception err)
					{
					this.fileLogger.Log(SystemFramework.Logging.Level.Debug,"MainWin:listViewLayerList_ItemClickedEvent - " + err.ToString());
					this.fileLogger.Log(SystemFramework.Logging.Level.Exception,"MainWin:listViewLayerList_ItemClickedEvent - Error");
					}
				}
			#endregion
			#region collapsibleSplitterPreview methods
			/// <summary>
			/// m_bLastState remembers the splitter's last collapsed state, so clicks that do not
			/// change it do nothing. Preview images are rebuilt only when the splitter has just
			/// expanded and a document is open.
			/// </summary>
			private void collapsibleSplitterPreview_Click(object sender, System.EventArgs e)
				{
				if(this.m_bLastState == this.collapsibleSplitterPreview.IsCollapsed) return;
				this.m_bLastState = this.collapsibleSplitterPreview.IsCollapsed;
				if(!m_bLastState) 
					{
					ZenteTixView view = (ZenteTixView)this.ActiveMdiChild;
					if(view != null)
						{
						ZenteTixDoc doc = view.Document;
						if(doc != null)
							{
							this.Preview_AddImages(doc);
							}
						}
					}
				}
			#endregion
			#region buttonFontDialog methods
			/// <summary>
			/// The dialog starts from the stored font and text colour. Cancel changes nothing. On
			/// OK the font, colour and vertical flag from GdiVerticalFont are stored, then the
			/// style checkboxes, size and name controls are refreshed to match.
			/// </summary>
			private void buttonFontDialog_Click(object sender, System.EventArgs e)
				{
				ApplicationSettings app = this.m_SettingsManager.AppSettings;
				this.fontDlg.Font = app.Font;
				this.fontDlg.Color = app.TextColor;
				DialogResult rtn = this.fontDlg.ShowDialog();
				if(rtn == DialogResult.OK)
					{
					app.Font = this.fontDlg.Font;
					app.TextColor = this.fontDlg.Color;
					app.VerticalText = this.fontDlg.Font.GdiVerticalFont;
					this.checkBoxBold.Checked = this.fontDlg.Font.Bold;
					this.checkBoxItalic.Checked = this.fontDlg.Font.Italic;
					this.checkBoxStrikeout.Checked = this.fontDlg.Font.Strikeout;
					this.checkBoxUnderline.Checked = this.fontDlg.Font.Underline;
					nudFontSize.Value = (Decimal)fontDlg.Font.SizeInPoints;
					cmbFont.Text = app.Font.Name;
					}
				}
			#endregion
			#region Tool setting textbutton methods
			/// <summary>
			/// The picked colour goes into the button first because LineSettings reads button
			/// colours when saving. Cancelling the picker leaves both the button and the settings
			/// unchanged.
			/// </summary>
			private void buttonLineColor1_Click(object sender, System.EventArgs e)
				{
				BrileTor.SystemFramework.ColorPicker dlg = new ColorPicker();
				DialogResult rtn = dlg.ShowDialog();
				if(rtn == DialogResult.OK)
					{
					this.buttonLineColor1.BackColor = dlg.Color;
					ApplicationSettings app = this.m_SettingsManager.AppSettings;
					if(app != null) LineSettings(app,true);					
					}
				}
			/// <summary>
			/// Same flow as colour button 1, for the second line colour slot, such as the hatch
			/// background or gradient end.
			/// </summary>
			private void buttonLineColor2_Click(object sender, System.EventArgs e)
				{
				BrileTor.SystemFramework.ColorPicker dlg = new ColorPicker();
				DialogResult rtn = dlg.ShowDialog();
				if(rtn == DialogResult.OK)
					{
					this.buttonLineColor2.BackColor = dlg.Color;
					ApplicationSettings app = this.m_SettingsManager.AppSettings;
					if(app != null) LineSettings(app,true);
					}
				}
			/// <summary>
			/// Stores the first fill colour through FillSettings. Which setting receives it depends
			/// on the fill style currently selected.
			/// </summary>
			private void buttonFillColor1_Click(object sender, System.EventArgs e)
				{
				BrileTor.SystemFramework.ColorPicker dlg = new ColorPicker();
				DialogResult rtn = dlg.ShowDialog();
				if(rtn == DialogResult.OK)
					{
					this.buttonFillColor1.BackColor = dlg.Color;
					ApplicationSettings app = this.m_SettingsManager.AppSettings;
					if(app != null) FillSettings(app,true);					
					}
				}
			/// <summary>
			/// Second fill colour slot. Like the others, the settings are only written when the
			/// picker returns OK.
			/// </summary>
			private void buttonFillColor2_Click(object sender, System.EventArgs e)
				{
				BrileTor.SystemFramework.ColorPicker dlg = new ColorPicker();
				DialogResult rtn = dlg.ShowDialog();
				if(rtn == DialogResult.OK)
					{
					this.buttonFillColor2.BackColor = dlg.Color;
					ApplicationSettings app = this.m_SettingsManager.AppSettings;
					if(app != null) FillSettings(app,true);
					}
				}
			#endregion
		}
	}
