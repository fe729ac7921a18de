/*
 * Prints by drawing each page into a local bitmap and sending it as a PNG to a print server over
 * TCP. GalvefenPrint.Open connects to the chosen computer and asks for page bounds and printable
 * area. StartDoc begins a document, each StartPage/EndPage pair gives a white bitmap of Bounds
 * size to draw on and queues it, and EndDoc sends every queued page as a PrintBitmap request
 * before disposing them. FormSearchPrinter asks a named computer for its printer names with
 * GetPrinters and reports the picked computer and printer. DeviceDriverAccess wraps a device
 * handle for IOCTL and write calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;

using Galvefen.Diagnostics;
using Galvefen.Printing;
using Galvefen.Comm;

namespace Galvefen.Printing
{
  // TCC 시스템 내부에서 사용하는 드라이버 명령 정의
  // Define TCC Device Driver function code
  internal class DeviceDriverAccess
  {
    public const int METHOD_BUFFERED = 0;
    private const int FILE_ANY_ACCESS = 0;
    private const int FILE_DEVICE_UNKNOWN = 0x00000022;
    /// <summary>
    /// Set by Open and used by DeviceIoControl, DeviceWrite and Close, so Open must come first.
    /// </summary>
    IntPtr handleDriver;

    [DllImport("coredll.dll")]
    public static extern bool WriteFile(IntPtr hFile, byte[] lpBuffer, uint 
      nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten, IntPtr lpOverlapped);

    /// <summary>
    /// Packs the fields like a Windows IOCTL code: device type from bit 16, access at bits 14-15,
    /// function at bits 2-13 and method at bits 0-1.
    /// </summary>
    private static int CTL_CODE(int DeviceType, int Function, int Method, int Access)
    {
      return ((DeviceType << 16) | (Access << 14) | (Function << 2) | (Method));
    }

    private static int TCC_IOCTLCode(int f, int m)
    {
      // For f=1 the function is 0xA01, giving (0x22<<16) | (0xA01<<2) = 0x220000 | 0x2804 =
      // 0x222804.
      return CTL_CODE(FILE_DEVICE_UNKNOWN, (0xA00 + f) & 0xFFF, m, FILE_ANY_ACCESS);
    }

    public int LAST_CODE(int f)
    {
      return TCC_IOCTLCode(f, METHOD_BUFFERED);
    }

    public void Open(string name)
    {
      handleDriver = Win32Function.CreateFile(name,
        Win32Const.GENERIC_READ | Win32Const.GENERIC_WRITE, 0, IntPtr.Zero,
        Win32Const.OPEN_EXISTING, 0, IntPtr.Zero);

      // CreateFile returns -1 (INVALID_HANDLE_VALUE) on failure, which becomes an IOException
      // here.
      if (handleDriver.ToInt32() == -1)
      {
        throw new IOException ("Cannot open the device driver " + name);
      }
    }

    /// <summary>
    /// The full lengths of both buffers are passed. retn_size receives the byte count the driver
    /// returned, and the Win32 result is returned as is.
    /// </summary>
    public int DeviceIoControl(int code, byte[] send, byte[] recv, ref int retn_size)
    {
      return Win32Function.DeviceIoControl(handleDriver,
        code,
        send,
        send.Length,
        recv,
        recv.Length,
        ref retn_size,
        IntPtr.Zero);
    }

    public bool DeviceWrite(byte[] buffer, int size)
    {
      uint bytesWritten;
      // Only the success flag is returned; the count of bytes written is not passed back.
      return WriteFile(handleDriver, buffer, (uint)size,
        out bytesWritten, IntPtr.Zero);
    }

    public void Close()
    {
      Win32Function.CloseHandle(handleDriver);
    }
  }

public class GalvefenPrint
  {
    /// <summary>
    /// EndPage fills this list and EndDoc sends and disposes its pages; StartDoc replaces it.
    /// </summary>
    private List<Bitmap> arrayBitmap = new List<Bitmap>();

    private Comm.DeviceTcp myDevice;
    /// <summary>
    /// Once Open has connected, every request in this class goes through this one protocol object.
    /// </summary>
    private ProtocolStreamClient myProtocol = new ProtocolStreamClient ();
    
    private PrinterSettings printerSettings;
    private string sDocName;
    private Bitmap bitmap;


    public bool Open (PrinterSettings settings)
    {
      this.printerSettings = settings;

      myDevice = new Comm.DeviceTcp ();
      // If the connection fails, false is returned before any request is sent.
      bool bResult = myDevice.Init (myProtocol, settings.ComputerName, 7526);
      if ( bResult == false ) return false;


      // Get the bounds & Printable area
      ParameterFormatter pf1 = new ParameterFormatter ();
      pf1.Add ("Command", "GetPrintProperties");
      pf1.Add ("PrinterName", settings.PrinterName);
      pf1.Add ("Landscape", settings.Landscape);
      byte[] send = pf1.Encode ();

      byte[] recv;
      // Open fails, and closes the link, when this request fails or the reply holds no Rectangle
      // under Bounds (the print server rejected it), since StartPage sizes pages from Bounds.
      bool r1 = this.myProtocol.SendRecvBlock (send, out recv);
      if (r1 == true) {
        ParameterFormatter pf2 = new ParameterFormatter (recv);
        Object o = pf2.Get ("Bounds");
        r1 = o is Rectangle;
        // settings is the caller's object, so the caller sees the new values.
        if (r1 == true) {
          settings.Bounds = (Rectangle)o;
          o = pf2.Get ("PrintableArea");
          settings.PrintableArea = (RectangleF)o;
        }
      }
      if (r1 == false) myDevice.UnInit ();

      return r1;
    }

    /// <summary>
    /// Ends the connection made by Open.
    /// </summary>
    public void Close ()
    {
      myDevice.UnInit ();
    }

    public void StartDoc (string doc_name)
    {
      arrayBitmap = new List<Bitmap> ();
      sDocName = doc_name;
    }

    public void EndDoc ()
    {
      // Each page is PNG-encoded and sent as its own request carrying printer name, document name
      // and landscape. The reply is not read.
      if ( arrayBitmap.Count > 0 ) {
        for (int i=0; i<arrayBitmap.Count; i++) {
          ParameterFormatter pf1 = new ParameterFormatter ();
          MemoryStream stream = new MemoryStream  ();
          arrayBitmap[i].Save (stream, ImageFormat.Png);
          byte[] data = stream.ToArray ();
          stream.Close ();

          pf1.Add ("Command", "PrintBitmap");
          pf1.Add ("Data", data);
          pf1.Add ("PrinterName", printerSettings.PrinterName);
          pf1.Add ("DocName", sDocName);
          pf1.Add ("Landscape", printerSettings.Landscape);
          byte[] send = pf1.Encode ();

          byte[] recv;
          this.myProtocol.SendRecvBlock (send, out recv);
        }
      }

      // Release resource
      for (int i=0; i<arrayBitmap.Count; i++) {
        arrayBitmap[i].Dispose ();
      }
    }
    public Graphics StartPage ()
    {
      // Relies on Open having filled Bounds. An 800×600 page, for example, is a 24-bit bitmap of
      // 800*600*3 = 1,440,000 bytes, held until EndDoc.
      int w = printerSettings.Bounds.Width;
      int h = printerSettings.Bounds.Height;

      bitmap = new Bitmap (w, h, PixelFormat.Format24bppRgb);
      Graphics g = Graphics.FromImage (bitmap);
      // Fills the whole page white so areas left undrawn print white rather than the bitmap's
      // starting content.
      g.FillRectangle (Brushes.White, 0,0, w, h);

      return g;
    }

    public void EndPage ()
    {
      // Queues the bitmap from the last StartPage. Clearing the field stops the same page being
      // queued twice.
      arrayBitmap.Add (bitmap);
      this.bitmap = null;
    }
  }

  class FormSearchPrinter : Form
  {
    private TextBox textBoxIP;
    private Button buttonSearch;
    private Label label1;
    private Label label2;
    private ListView listViewPrinters;
    private ColumnHeader columnHeader1;
    private Button buttonOK;
    private Button buttonCancel;

    /// <summary>
    /// SelectedComputer is set by a successful search and SelectedPrinter by OK; DialogPrint reads
    /// both after OK.
    /// </summary>
    public string SelectedComputer;
    public string SelectedPrinter;
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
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
      this.textBoxIP = new System.Windows.Forms.TextBox();
      this.buttonSearch = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.listViewPrinters = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // textBoxIP
      // 
      this.textBoxIP.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.textBoxIP.Location = new System.Drawing.Point(14, 43);
      this.textBoxIP.Name = "textBoxIP";
      this.textBoxIP.Size = new System.Drawing.Size(378, 26);
      this.textBoxIP.TabIndex = 0;
      // 
      // buttonSearch
      // 
      this.buttonSearch.Location = new System.Drawing.Point(398, 35);
      this.buttonSearch.Name = "buttonSearch";
      this.buttonSearch.Size = new System.Drawing.Size(58, 42);
      this.buttonSearch.TabIndex = 1;
      this.buttonSearch.Text = "Search";
      this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(14, 20);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(240, 20);
      this.label1.Text = "DNS ( sample: 192.168.1.2 )";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(14, 76);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(240, 20);
      this.label2.Text = "Printers:";
      // 
      // listViewPrinters
      // 
      this.listViewPrinters.Columns.Add(this.columnHeader1);
      this.listViewPrinters.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.listViewPrinters.FullRowSelect = true;
      this.listViewPrinters.Location = new System.Drawing.Point(14, 99);
      this.listViewPrinters.Name = "listViewPrinters";
      this.listViewPrinters.Size = new System.Drawing.Size(554, 200);
      this.listViewPrinters.TabIndex = 5;
      this.listViewPrinters.View = System.Windows.Forms.View.Details;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Printer name";
      this.columnHeader1.Width = 519;
      // 
      // buttonOK
      // 
      this.buttonOK.Location = new System.Drawing.Point(496, 14);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(72, 36);
      this.buttonOK.TabIndex = 6;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Location = new System.Drawing.Point(496, 57);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(72, 36);
      this.buttonCancel.TabIndex = 7;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // FormSearchPrinter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(587, 316);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.listViewPrinters);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonSearch);
      this.Controls.Add(this.textBoxIP);
      this.Name = "FormSearchPrinter";
      this.Text = "Search Printers";
      this.Load += new System.EventHandler(this.FormSearchPrinter_Load);
      this.ResumeLayout(false);

    }
    private System.ComponentModel.IContainer components = null;

    #endregion

    public FormSearchPrinter ()
    {
      InitializeComponent();
    }

    private void FillPrinter(string[] lists)
    {
      listViewPrinters.Items.Clear ();
      for (int i=0; i<lists.Length; i++) {
        ListViewItem item = new ListViewItem (lists[i]);
        listViewPrinters.Items.Add (item);
      }
    }

    private void buttonSearch_Click(object sender, EventArgs e)
    {
      // The trimmed name is saved before connecting, so the next load shows it even if the
      // connection fails.
      string ip = textBoxIP.Text.Trim ();
      if ( ip.Length == 0 ) {
        MessageBox.Show ("Input the computer name", "Error");
        return;
      }
      RegistryTool.SaveConfig ("GalvefenFramework", "FormSearchPrinter", "SearchIP", ip);

      ProtocolStreamClient protocolStream = new ProtocolStreamClient ();

      Comm.DeviceTcp device = new Comm.DeviceTcp ();
      // Each search uses its own short connection, closed at the end of this method.
      bool r = device.Init (protocolStream, ip, 7526);
      if ( r == false ) {
        MessageBox.Show ("Check the PrintServer program or computer name.\n\n" + device.sMessage, "Connection error");
        return;
      }

      ParameterFormatter pf1 = new ParameterFormatter ();
      pf1.Add ("Command", "GetPrinters");
      byte[] send = pf1.Encode ();

      byte[] recv;
      r = protocolStream.SendRecvBlock (send, out recv);
      if ( r == true ) {
        ParameterFormatter pf2 = new ParameterFormatter (recv);
        Object o = pf2.Get ("Printers");
        // Only an exact string[] reply replaces the list; any other reply leaves the shown rows as
        // they were.
        if (o != null && o.GetType() == typeof(string[])) {
          string[] lists = (string[])o;
          this.FillPrinter (lists);
          // Set only when rows arrive, so it always names the computer of the rows on screen.
          this.SelectedComputer = ip;
        }
      }
      else {
        MessageBox.Show (protocolStream.sErrorMessage, "Get Printer lists error");
      }

      device.UnInit ();
    }

    private void FormSearchPrinter_Load(object sender, EventArgs e)
    {
      // The stored name prefills the box, with the given default when nothing was saved.
      string ip = RegistryTool.LoadConfig ("GalvefenFramework", "FormSearchPrinter", "SearchIP", "192.168.1.1");
      textBoxIP.Text = ip;
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      this.Close ();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      if ( listViewPrinters.SelectedIndices.Count == 0 ) {
        MessageBox.Show ("Select the printer to add.", "Selection error");
        return;
      }

      // Only the first selected row is used.
      int i = listViewPrinters.SelectedIndices[0];
      ListViewItem item = listViewPrinters.Items[i];
      // SelectedComputer is the computer whose printers are listed, set by the search that
      // filled the list.
      this.SelectedPrinter = item.SubItems[0].Text;

      this.DialogResult = DialogResult.OK;
      this.Close ();
    }
  }
}
