// Stand-in for PaintDotNet.Utility (Paint.NET's helper class), of which 009 calls only ShowHelp:
// it opens help.chm beside the program.
using System.IO;
using System.Windows.Forms;

namespace PaintDotNet
{
	public static class Utility
	{
		public static void ShowHelp(Control parent)
		{
			Help.ShowHelp(parent, Path.Combine(Application.StartupPath, "help.chm"));
		}
	}
}
