/*
 * Holds the data for an image-saved notification. Which fields it carries depends on the
 * constructor used: either a bitmap with its selection flag and entry, or only a file name.
 */
using System;
using System.Drawing;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbumViewer
{
    /// <summary>
    /// Event data for a saved image.
    /// </summary>
    public class ImageSavedArgs : EventArgs
    {
        private readonly Bitmap _bitmap;
        private readonly bool _bSelected;
        private readonly ImageEntry _entry;
        private readonly string _fileName;

        #region Properties
        public Bitmap NewBitmap
        {
            get { return this._bitmap; }
        }
        public bool Selected
        {
            get { return this._bSelected; }
        }
        public ImageEntry Entry
        {
            get
            {
                return this._entry;
            }
        }
        public string FileName
        {
            get { return _fileName; }
        }

        #endregion
        /// <summary>
        /// In this form FileName stays null.
        /// </summary>
        public ImageSavedArgs(Bitmap bitmap, bool selected, ImageEntry entry)
        {
            this._bitmap = bitmap;
            this._bSelected = selected;
            this._entry = entry;
        }

        /// <summary>
        /// In this form NewBitmap and Entry stay null and Selected is false.
        /// </summary>
        public ImageSavedArgs(string fileName)
        {
            this._fileName = fileName;
        }
    }
}
