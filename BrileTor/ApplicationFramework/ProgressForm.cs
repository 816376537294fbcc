/*
 * Holds the data a progress display might carry: a saved page, an after page, an object list, a
 * document, a file size and a count. It keeps them as plain get/set properties over private fields
 * on a ProgressBaseForm subclass. The constructor builds the designer container first and then
 * gives the form an empty object list. Every progress hook overridden here has an empty body, so
 * calls through them change no state in this form.
 */
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
    /// ProgressForm form
	/// </summary>
	public class ProgressForm : ProgressBaseForm
	{
        private GraphicPage _savedPage;
        private GraphicPage _afterPage;
        private ArrayList _objectList;
		private Document	_document;
		private float		_fileSize;
		private int			_count;
        private System.ComponentModel.Container components = null;

		public ProgressForm()
		{
            InitializeComponent();
			// Runs after InitializeComponent so ObjectList is an empty list rather than null until
			// a caller replaces it; the setter accepts null too.
			_objectList = new ArrayList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released, and only on an explicit dispose;
			// base.Dispose runs on both paths.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Designer generated code
        /// <summary>
        /// Designer support including under one section.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "ProgressForm";
        }
        #endregion

		#region Property
		/// <summary>
		/// SavedPage and AfterPage override the base properties with plain field storage; the value
		/// is kept and returned as given, with no checks.
		/// </summary>
		public override GraphicPage SavedPage
		{
			get
			{
				return _savedPage;
			}
			set
			{
                _savedPage = value;
			}
		}

		public override GraphicPage AfterPage
		{
			get
			{
                return _afterPage;
			}
			set
			{
                _afterPage = value;
			}
		}

		public ArrayList ObjectList
		{
			get
			{
				return _objectList;
			}
			set
			{
				_objectList = value;
			}
		}

        public Document Document
		{
			get
			{
				return _document;
			}
			set
			{
				_document = value;
			}
		}

		/// <summary>
		/// FileSize is a float and Count an int, both stored as given with no range check, so
		/// negative values are kept as they are.
		/// </summary>
		public float FileSize
		{
			get
			{
				return _fileSize;
			}
			set
			{
				_fileSize = value;
			}
		}

		public int Count
		{
			get
			{
				return _count;
			}
			set
			{
				_count = value;
			}
		}
		#endregion

		/// <summary>
		/// Text, range, step and preview requests that reach this form through these overrides
		/// leave its fields and display unchanged.
		/// </summary>
		protected override void DoSetText(string text)
		{
		}

		protected override void DoShowForm(object doc)
		{
		}

		protected override void DoShowPreview(object doc)
		{
		}

		protected override void DoIncrement(int val)
		{
		}

		protected override void DoStepTo(int val)
		{
		}

		protected override void DoBegin(int minimum, int maximum)
		{
		}

		protected override void DoBegin()
		{
		}

		protected override void DoSetRange(int minimum, int maximum)
		{
		}

		protected override void DoEnd()
		{
		}

		protected override void DoPreviewEnd()
		{
		}

		protected override void UpdateStatusText(int count)
		{
		}
	}
}
