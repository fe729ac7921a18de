using System;
using System.Windows.Forms;

namespace ModbusClient
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[MTAThread]
		static void Main()
		{
			// Runs the main form until it closes. The form's Closed handler uninitialises the
			// device.
			Application.Run(new Form1());
		}
	}
}
