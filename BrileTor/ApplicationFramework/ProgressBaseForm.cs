using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.GraphicObjects;
using BrileTor.ApplicationFramework.Documents;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// 進捗中を表示するためのベース・クラス
	/// </summary>
	/// <remarks>
	/// このクラスから派生したクラスを作成することにより進捗中を
	/// ダイアログボックスとプレビューに表示することが可能となる。
	/// また中断機能もついている。
	/// </remarks>
	public abstract class ProgressBaseForm : System.Windows.Forms.Form , IProgressCallback
	{
		/// <summary>
		/// invoke起動するメソッド用のデリゲート。(SetTextInvoker SetText)
		/// </summary>
		public delegate void SetTextInvoker(string text);

		/// <summary>
		/// invoke起動するメソッド用のデリゲート。(ShowFormInvoker ShowForm)
		/// </summary>
		public delegate void ShowFormInvoker(Object doc);

		/// <summary>
		/// invoke起動するメソッド用のデリゲート。(ShowPreviewInvoker ShowPreview)
		/// </summary>
		public delegate void ShowPreviewInvoker(Object doc);

		/// <summary>
		/// invoke起動するメソッド用のデリゲート。(IncrementInvoker Increment)
		/// </summary>
		public delegate void IncrementInvoker(int val);

		/// <summary>
		/// invoke起動するメソッド用のデリゲート。(StepToInvoker StepTo)
		/// </summary>
		public delegate void StepToInvoker(int val);

		/// <summary>
		/// invoke起動するメソッド用のデリゲート。(RangeInvoker Begin,SetRange)
		/// </summary>
		public delegate void RangeInvoker(int minimum,int maximum);

		private System.ComponentModel.Container components = null;
	
		private Documents.Command		_editCommand;
		// プレビュー用の画像パラメータオブジェクト
		private SystemFramework.ImageParam		_imageParam;

		// カラー調整プレビュー用保存画像パラメータ
		private SystemFramework.ImageParam		_prevImageParam;

		// 元画像プレビュー用の保存ページ
		public abstract GraphicPage SavedPage
		{
			get;
			set;
		}

		// 効果処理プレビュー用の保存ページ
		public abstract GraphicPage AfterPage
		{
			get;
			set;
		}

		private string	_titleRoot = "BrileTor";
		public string TitleRoot
		{
			get {return _titleRoot;}
			set {_titleRoot = value;}
		}

	    // シグナル用オブジェクト
	    private ManualResetEvent initEvent	= new ManualResetEvent(false);
	    /// <summary>
	    /// Manual-reset, so a single AbortWork stays visible to every later IsAborting check, not
	    /// just the first one that polls.
	    /// </summary>
	    private ManualResetEvent abortEvent	= new ManualResetEvent(false);

		// シグナルを受ければTRUE
		public bool IsAborting
		{
			// Polls with a zero timeout, so it never blocks. The event is manual-reset, so once
			// AbortWork sets it this stays true until the next Begin clears it.
			get {return abortEvent.WaitOne(0, false);}
		}

		// スレッドが動いているとき
		bool _isThreadRunning = false;
		public bool IsThreadRunning
		{
			// Begin sets this to true, and nothing in this class sets it back to false, so it is
			// cleared only through the setter.
			get {return _isThreadRunning;}
			set {_isThreadRunning = value;}
		}

		public ProgressBaseForm()
		{
			InitializeComponent();
		}

		// ウィンドウハンドルが作成されたらスレッドに伝える
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			initEvent.Set();
		}

		// スレッドからダイアログ表示の開始を伝える
		public void Begin(int minimum, int maximum)
		{
			// 中断中のときは中断フラグをおろす
			if(IsAborting)
				abortEvent.Reset();

			// スレッドの実行状態
			_isThreadRunning = true;

			// ダイアログが完成するまで待つ
			initEvent.WaitOne();

			RangeInvoker invoker = new RangeInvoker(DoBegin);
			// Invoke runs DoBegin on the thread that owns the window and blocks the worker until
			// it returns, so the range is in place before the first Increment or StepTo. If the
			// screen thread is itself waiting for this worker, both stop.
			this.Invoke(invoker,new object[] { minimum,maximum });
		}

		// スレッドからダイアログ表示の開始を伝える(マキメのみ）
		public void Begin()
		{
			// 中断中のときは中断フラグをおろす(2.0.2.15 added)
			if(IsAborting)
				abortEvent.Reset();

			// スレッドの実行状態(2.0.2.22 added)
			_isThreadRunning = true;

			// ダイアログが完成するまで待つ
			initEvent.WaitOne();

			// Same handoff as the ranged Begin, but no minimum or maximum reaches the subclass;
			// DoBegin must choose its own display.
			this.Invoke(new MethodInvoker(DoBegin));
		}

		// スレッドからマキメ範囲の変更を伝える
		public void SetRange(int minimum, int maximum)
		{
			// ダイアログが完成するまで待つ
			initEvent.WaitOne();

			RangeInvoker invoker = new RangeInvoker(DoSetRange);
			// Unlike Begin, this leaves the abort flag and IsThreadRunning untouched, so a pending
			// cancel still holds after a range change.
			this.Invoke(invoker,new object[] { minimum,maximum });
		}

		// スレッドからテキストの表示を伝える
		public void SetText(string text)
		{
			SetTextInvoker invoker = new SetTextInvoker(DoSetText);
			// This and the request methods below do not touch initEvent. They go straight to
			// Invoke, so they throw if the window handle is not created yet.
			this.Invoke(invoker,new object[] { text });
		}

		// スレッドからダイアログ表示を伝える
		public void ShowForm(Object doc)
		{
			ShowFormInvoker invoker = new ShowFormInvoker(DoShowForm);
			this.Invoke(invoker,new object[] { doc });
		}

		// スレッドからプレビュー表示を伝える
		public void ShowPreview(Object doc)
		{
			ShowPreviewInvoker invoker = new ShowPreviewInvoker(DoShowPreview);
			this.Invoke(invoker,new object[] { doc });
		}

		// 操作効果イベントを送る
		public void Increment(int val)
		{
			IncrementInvoker invoker = new IncrementInvoker(DoIncrement);
			// Each call is a blocking round trip to the screen thread, so a worker calling this
			// very often waits on the screen every time.
			this.Invoke(invoker,new object[] { val });
		}

		// 操作効果イベントを送る
		public void StepTo(int val)
		{
			StepToInvoker invoker = new StepToInvoker(DoStepTo);
			this.Invoke(invoker,new object[] { val });
		}

		// スレッドから描画の終了を伝える
		public void End()
		{
			// Does not clear IsThreadRunning or the abort flag; after End both keep whatever value
			// they had.
			this.Invoke(new MethodInvoker(DoEnd));
		}

		// スレッドからプレビューの終了を伝える
		public void PreviewEnd()
		{
			this.Invoke(new MethodInvoker(DoPreviewEnd));
		}

		// スレッドに中断要求を伝える
		protected void AbortWork()
		{
			// Only raises the signal. The worker stops only when it checks IsAborting, and the
			// signal outlives End, because only Begin resets it.
			abortEvent.Set();
		}

		/// <summary>
		/// スレッドからのリクエストに応じてタイトルを表示する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoSetText メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoSetText(string text);

		/// <summary>
		/// スレッドからのリクエストに応じてダイアログを表示する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoShowForm メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoShowForm(Object doc);

		/// <summary>
		/// スレッドからのリクエストに応じてプレビューを表示する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoShowPreview メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoShowPreview(Object doc);

		/// <summary>
		/// スレッドからのリクエストに応じて操作効果イベントを送る(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoIncrement メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoIncrement(int val);

		/// <summary>
		/// スレッドからのリクエストに応じて操作効果イベントを送る(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoStepTo メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoStepTo(int val);

		/// <summary>
		/// スレッドからのリクエストに応じて操作効果を表示する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoBegin メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoBegin(int minimum, int maximum);

		/// <summary>
		/// スレッドからのリクエストに応じて操作効果を表示する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoBegin メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoBegin();

		/// <summary>
		/// スレッドからのリクエストに応じてマキメ範囲を変更する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoSetRange メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoSetRange(int minimum, int maximum);

		/// <summary>
		/// スレッドからのリクエストに応じて操作効果を削除する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoEnd メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoEnd();

		/// <summary>
		/// スレッドからのリクエストに応じてプレビュー状態を削除する(派生先クラスで実装）
		/// </summary>
		/// <remarks>
		/// スレッド内からのリクエストには直接応じることが出来ない為、
		/// いちど Invoke メソッドを介して Windows メッセージキューに
		/// リクエストをメッセージとして送りそれを受けて動作する必要が
		/// あります。DoPreviewEnd メソッドはその実装にあたります。
		/// </remarks>
		protected abstract void DoPreviewEnd();

		// リクエスト情報(ステータステキストのカウンタ）
		protected abstract void UpdateStatusText(int count);

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					// Disposed only on the explicit Dispose path; a finalizer call passes false
					// and skips it.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "ProgressBaseForm";
		}
		#endregion
	
		/// <summary>
		/// コマンドオブジェクト(プレビュー処理に使用する)
		/// </summary>
		public Documents.Command EditCommand
		{
			get {return _editCommand;}
			set {_editCommand = value;}
		}

		/// <summary>
		/// プレビュー用の画像パラメータオブジェクト
		/// </summary>
		public SystemFramework.ImageParam	ImageParam
		{
			get {return _imageParam;}
			set {_imageParam = value;}
		}

		/// <summary>
		/// プレビューの前画像のための保存用画像パラメータ
		/// </summary>
		public SystemFramework.ImageParam	PrevImageParam
		{
			get {return _prevImageParam;}
			set {_prevImageParam = value;}
		}
	}
}
