/*
 * Keeps the printer list in the current user's registry as one subkey per entry, Printer0,
 * Printer1 and so on, each holding Computer and Printer values. LoadList appends the stored
 * entries to arrayItems. SaveList deletes the whole list key and writes every entry again in list
 * order, so subkey numbers always match positions.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;


using Galvefen;
using Galvefen.Forms;

namespace Galvefen.Printing
{
  class PrinterList
  {
    public class PrinterListItem
    {
      public string computer;
      public string printer;
    }
    public List<PrinterListItem> arrayItems = new List<PrinterListItem> ();


    public void LoadList ()
    {
      RegistryKey parent = Registry.CurrentUser;
      {
        string sw_path = "Software\\GalvefenFramework\\PrinterList";
        // With no saved list the key is missing and arrayItems stays empty.
        RegistryKey roaming_key = parent.OpenSubKey (sw_path);
        if (roaming_key != null) {
          string[] lists = roaming_key.GetSubKeyNames ();
          // Read as SaveList numbered them: the names come back in no set order.
          for (int i=0; i<lists.Length; i++) {
            RegistryKey data_key = roaming_key.OpenSubKey (string.Format ("Printer{0}", i));
            // A missing numbered subkey is skipped.
            if (data_key != null) {
              PrinterListItem item = new PrinterListItem ();
              // GetValue gives null for a missing value, so the field is then null.
              item.computer = (string)data_key.GetValue ("Computer");
              item.printer = (string)data_key.GetValue ("Printer");
              this.arrayItems.Add (item);
              data_key.Close ();
            }
          }

          roaming_key.Close ();
        }
      }
    }

    public void SaveList ()
    {
      RegistryKey parent = Registry.CurrentUser;
      try {
        // Deleting a key that does not exist yet throws; the empty catch lets the first save go
        // on.
        parent.DeleteSubKeyTree ("Software\\GalvefenFramework\\PrinterList");
      }
      catch {
      }

      for (int i=0; i<this.arrayItems.Count; i++) {
        PrinterListItem item = arrayItems[i];
        string sub_id = string.Format ("Printer{0}", i);
        RegistryTool.SaveConfig ("Software\\GalvefenFramework\\PrinterList", sub_id, "Computer", item.computer);
        RegistryTool.SaveConfig ("Software\\GalvefenFramework\\PrinterList", sub_id, "Printer", item.printer);
      }
    }
  }
}
