/*
 * Starts the app by running Form1 as the main form; Main returns once it closes.
 */
using System;
using System.Windows.Forms;

namespace GalvefenRadioButton
{
	static class Program
	{
		[System.MTAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
