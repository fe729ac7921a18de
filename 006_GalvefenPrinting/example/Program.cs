/*
 * Asks the user for a printer, opens it, and sends a two-page document on which each page carries
 * one line of text and a rectangle traced around the printable area, reporting each step on the
 * console. The calls run in a fixed order: Open, StartDoc, StartPage and EndPage for each page,
 * then EndDoc and Close. A cancelled dialog or a failed Open returns before any document is
 * started.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Galvefen.Printing;

namespace PrintingExample
{
  /// <summary>
  /// Picks a printer with DialogPrint and prints two pages on it with GalvefenPrint.
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main ()
    {
      DialogPrint dialog = new DialogPrint ();
      if (dialog.ShowDialog () != DialogResult.OK) {
        Console.WriteLine ("Cancelled, nothing printed.");
        return;
      }
      PrinterSettings settings = dialog.PrinterSettings;

      GalvefenPrint print = new GalvefenPrint ();
      if (!print.Open (settings)) {
        Console.WriteLine ("Cannot open {0} on {1}.", settings.PrinterName, settings.ComputerName);
        return;
      }
      Console.WriteLine ("Printer {0} on {1}, {2}: page {3}, printable {4}", settings.PrinterName, settings.ComputerName,
        settings.Landscape ? "landscape" : "portrait", settings.Bounds, settings.PrintableArea);

      print.StartDoc ("Example");
      for (int nPage = 1; nPage <= 2; nPage++) {
        // The using blocks dispose the page's Graphics, font and pen before EndPage is called.
        using (Graphics g = print.StartPage ())
        using (Font font = new Font ("Tahoma", 24F))
        using (Pen pen = new Pen (Color.Black, 3)) {
          RectangleF area = settings.PrintableArea;
          g.DrawString ("Galvefen printing example, page " + nPage, font, Brushes.Black, area.X + 20, area.Y + 20);
          // Subtracting 1 puts the right and bottom edges on the last unit inside the area rather
          // than on its far boundary.
          g.DrawRectangle (pen, area.X, area.Y, area.Width - 1, area.Height - 1);
        }
        print.EndPage ();
        Console.WriteLine ("Drew page {0}: a line of text in a rectangle around the printable area.", nPage);
      }
      print.EndDoc ();
      print.Close ();
      Console.WriteLine ("Sent 2 pages of \"Example\" to {0}.", settings.PrinterName);
    }
  }
}
