/*
 * Checks the printer dialogs and GalvefenPrint from Galvefen.Printing against a PrintServer run in
 * this process on its fixed port 7526. The constructor gives every test its own temporary spool
 * folder and its own server, and Dispose stops the server and deletes the folder, so the PNG files
 * a test finds are the ones it printed. Forms are driven by control and handler names through
 * FormTools, and a timer closes any message box that would otherwise block. Parallel runs are off
 * because each server takes the same port.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static Galvefen.Tests.FormTools;

using Galvefen.Printing;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Printing.Tests
{
    /// <summary>
    /// 006 against the PrintServer stand-in, started here with a temp spool folder holding
    /// printers P1 and P2.
    /// </summary>
    public class PrintingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so each test gets a fresh folder under the temp
        /// path.
        /// </summary>
        string sSpool = Path.Combine(Path.GetTempPath(), "spool-" + Guid.NewGuid().ToString("N"));
        PrintServer.PrintServer server;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, and only while messages are pumped, as inside a
        /// modal dialog's or message box's loop; it checks every 500 ms.
        /// </summary>
        Timer watchdog = new Timer { Interval = 500 };

        public PrintingTests()
        {
            Directory.CreateDirectory(Path.Combine(sSpool, "P1"));
            Directory.CreateDirectory(Path.Combine(sSpool, "P2"));
            server = new PrintServer.PrintServer(sSpool);
            // Start gives false when the port cannot be listened on, which fails the test at once.
            Assert.True(server.Start());
            // A message box would wait for a click forever: it is closed, and the test fails on.
            watchdog.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    form.Close();
                    // Closes one box per tick; returning right after Close leaves the loop before
                    // Application.OpenForms changes under it.
                    return;
                }
            };
            watchdog.Start();
        }

        public void Dispose()
        {
            // The timer stops first, then the server, and the spool folder is deleted with every
            // page in it.
            watchdog.Dispose();
            server.Stop();
            Directory.Delete(sSpool, true);
        }

        /// <summary>
        /// Searches 127.0.0.1 in the open FormSearchPrinter, selects the printer and presses OK.
        /// </summary>
        static void SearchAndPick(Form form, string sPrinter)
        {
            Field<TextBox>(form, "textBoxIP").Text = "127.0.0.1";
            Call(form, "buttonSearch_Click");
            ListView list = Field<ListView>(form, "listViewPrinters");
            // Selects only the row whose text matches and clears any other selection.
            foreach (ListViewItem item in list.Items) item.Selected = item.Text == sPrinter;
            Call(form, "buttonOK_Click");
        }

        static Form NewSearchForm()
        {
            // FormSearchPrinter is looked up by name in DialogPrint's assembly and built with its
            // parameterless constructor.
            return (Form)Activator.CreateInstance(typeof(DialogPrint).Assembly.GetType("Galvefen.Printing.FormSearchPrinter"));
        }

        [Fact]
        public void SearchListsServerPrintersAndOkGivesSelection()
        {
            Form form = NewSearchForm();
            form.Show();
            SearchAndPick(form, "P2");
            ListView list = Field<ListView>(form, "listViewPrinters");
            // The list reads P1 then P2 because the server sorts the folder names it sends.
            Assert.Equal(new[] { "P1", "P2" }, new[] { list.Items[0].Text, list.Items[1].Text });
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // SelectedComputer and SelectedPrinter are read by name after OK.
            Assert.Equal("127.0.0.1", Field<string>(form, "SelectedComputer"));
            Assert.Equal("P2", Field<string>(form, "SelectedPrinter"));
        }

        /// <summary>
        /// Presses Add printer; a timer drives the modal FormSearchPrinter to pick sPrinter.
        /// </summary>
        static void AddPrinter(DialogPrint dialog, string sPrinter)
        {
            // The search dialog is modal, so its handler runs while buttonSearchPrint_Click waits
            // for it to close.
            Modal(() => Call(dialog, "buttonSearchPrint_Click"), "FormSearchPrinter", (Action<Form>)(form => SearchAndPick(form, sPrinter)));
        }

        [Fact]
        public void DialogAddsPrinterRemembersDefaultAndFillsSettings()
        {
            // The false argument means a missing key is not an error, so the test starts with no
            // saved printers and no default.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\GalvefenFramework\\PrinterList", false);
            Registry.CurrentUser.DeleteSubKeyTree("Software\\GalvefenFramework\\DialogPrint", false);
            DialogPrint dialog = new DialogPrint();
            // The dialog is never shown; its Load handler is called directly to fill the combo
            // box.
            Call(dialog, "DialogPrint_Load");
            AddPrinter(dialog, "P1");
            AddPrinter(dialog, "P2");
            ComboBox combo = Field<ComboBox>(dialog, "comboBoxPrinter");
            // After adding P1 then P2, the second entry, P2, is selected and saved under Printer1.
            Assert.Equal(1, combo.SelectedIndex);
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey("Software\\GalvefenFramework\\PrinterList\\Printer1"))
            {
                Assert.Equal("P2", k.GetValue("Printer"));
                Assert.Equal("127.0.0.1", k.GetValue("Computer"));
            }
            Field<CheckBox>(dialog, "checkBoxLandscape").Checked = true;
            Call(dialog, "buttonOK_Click");
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            // OK copies the computer, the printer and the Landscape check into PrinterSettings.
            Assert.Equal("127.0.0.1", dialog.PrinterSettings.ComputerName);
            Assert.Equal("P2", dialog.PrinterSettings.PrinterName);
            Assert.True(dialog.PrinterSettings.Landscape);

            // Each printer is made the default in turn, and the next load selects it.
            for (int i = 0; i < 2; i++)
            {
                DialogPrint again = new DialogPrint();
                Call(again, "DialogPrint_Load");
                combo = Field<ComboBox>(again, "comboBoxPrinter");
                Assert.Equal(2, combo.Items.Count);
                Assert.Equal(i == 0 ? "P2 on 127.0.0.1" : "P1 on 127.0.0.1", combo.SelectedItem);
                // The first load selects P2, the default the earlier OK saved; switching to the
                // other entry and pressing OK makes P1 the default, which the second load must
                // select.
                combo.SelectedIndex = 1 - combo.SelectedIndex;
                Call(again, "buttonOK_Click");
            }
        }

        [Fact]
        public void OpenGetsPageSizeAndTwoPagesLandAsPngs()
        {
            PrinterSettings portrait = new PrinterSettings { ComputerName = "127.0.0.1", PrinterName = "P1" };
            PrinterSettings settings = new PrinterSettings { ComputerName = "127.0.0.1", PrinterName = "P1", Landscape = true };
            GalvefenPrint print = new GalvefenPrint();
            // Open fills Bounds and PrintableArea from the server's answer; the portrait settings
            // are kept only to compare sizes.
            Assert.True(print.Open(portrait));
            print.Close();
            print = new GalvefenPrint();
            Assert.True(print.Open(settings));
            Assert.True(portrait.Bounds.Height > portrait.Bounds.Width);
            // The server swaps width and height for landscape: 827 x 1169 in portrait becomes 1169
            // x 827, and its quarter-inch margins of 25 px make PrintableArea 25, 25, 1119, 777.
            Assert.Equal(portrait.Bounds.Size, new Size(settings.Bounds.Height, settings.Bounds.Width));
            Assert.True(settings.Bounds.Contains(Rectangle.Round(settings.PrintableArea)) && settings.PrintableArea.X > 0);

            print.StartDoc("Doc");
            for (int i = 0; i < 2; i++)
            {
                // Each page gets a Graphics to draw on; EndPage sends the page, and the server
                // saves it as Doc-1.png, then Doc-2.png, counting past files that exist.
                using (Graphics g = print.StartPage()) g.DrawString("Page", SystemFonts.DefaultFont, Brushes.Black, 10, 10);
                print.EndPage();
            }
            print.EndDoc();
            print.Close();
            string[] files = Directory.GetFiles(Path.Combine(sSpool, "P1"));
            Assert.Equal(2, files.Length);
            foreach (string file in files)
            {
                // Every saved page has the landscape bounds, 1169 x 827 pixels.
                using (Bitmap page = new Bitmap(file)) Assert.Equal(settings.Bounds.Size, page.Size);
            }
        }

        [Fact]
        public void OpenFailsWithoutServerOrPrinter()
        {
            // P3 has no folder in the spool, so the server answers with an error and Open gives
            // false.
            Assert.False(new GalvefenPrint().Open(new PrinterSettings { ComputerName = "127.0.0.1", PrinterName = "P3" }));
            // Once the server is stopped nothing listens on the port, and Open gives false even
            // for the existing printer P1.
            server.Stop();
            PrinterSettings settings = new PrinterSettings { ComputerName = "127.0.0.1", PrinterName = "P1" };
            Assert.False(new GalvefenPrint().Open(settings));
        }
    }
}
