/*
 * Defines the map entry type used by the main form and the protocol class, and starts the
 * application with the main form.
 */
using System;
using System.Windows.Forms;

namespace ModbusServer
{
    public class MapItem : IComparable
    {
        
        public int    address;
        public string tag;

        public byte   data_type;

        #region IComparable 멤버

        public int CompareTo(object obj)
        {
            MapItem item = (MapItem)obj;
            
            // The difference gives ascending order by address when MapItem lists are sorted.
            return address - item.address;
        }

        #endregion
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
