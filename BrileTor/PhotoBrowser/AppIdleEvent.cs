using System;

namespace  BrileTor.PhotoBrowser
{
	/// <summary>
	/// Định nghĩa hàm AppIdle cho người dùng.
	/// </summary>
	public delegate void AppIdleHandler(object sender, EventArgs e) ;
}
