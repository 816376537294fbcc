using System;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms;
using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoBrowser;
using BrileTor.GraphicObjects;
using BrileTor.FilterManager;
using BrileTor.PhotoCalendar;

namespace BrileTor.PhotoAlbum
{
    public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
    {
        #region Dispose method
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // These steps run whether disposing is true or false, and each null check lets Dispose
            // finish even when a field was never set.
            if (commandManager != null)
            {
                commandManager.Dispose();
            }

            if (this.cbManager != null) 
            {
                cbManager.Dispose();
            }

            if (this.colorEnanceManager != null)
            {
                this.colorEnanceManager.Dispose();
            }

            if (this.autoLevelManager != null)
            {
                this.autoLevelManager.Dispose();
            }

            if (this._afterPage != null)
                this._afterPage.Dispose();
            if (this._savedPage != null)
                this._savedPage.Dispose();

            #region Destroy the Preview module
            if (photoPreview != null)
                this.photoPreview.Dispose();
            #endregion Destroy the Preview module

            #region Dispose document manager
            if (this.docManager != null)
                this.docManager.Dispose();
            #endregion Dispose document manager

            #region Dispose the log
            if (this.fileLogger != null)
            {
                this.fileLogger.Close();
            }
            #endregion Dispose the log

            if (listViewManager != null)
            {
                // A newly built delegate for the same method on this window still removes the
                // existing subscription, because delegate removal matches by target and method.
                listViewManager.ColumnSorted -= new ColumnSortedHandler(listViewManager_ColumnSorted); 
            }

            if (disposing)
            {
                // Application.Idle is static, so the application would keep referencing this
                // window and calling OnAppIdle until the handler is removed.
                Application.Idle -= new System.EventHandler(this.OnAppIdle);

                if (license != null)
                {
                    license.Dispose();
                    // Clearing the field makes any later Dispose call skip the license.
                    license = null;
                }
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Called last so the form's own resources are released after the parts above.
            base.Dispose(disposing);
        }
        #endregion Dispose method
    }
}
