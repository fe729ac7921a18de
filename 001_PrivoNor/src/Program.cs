/*
 * Program entry point: runs FormMain as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace PrivoNor
{
	internal static class Program
	{
		[MTAThread]
		static void Main()
		{
			Application.Run(new FormMain());
		}
	}
}
