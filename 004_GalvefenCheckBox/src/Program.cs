/*
 * Entry point that runs Form1's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace GalvefenCheckBox
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
