using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Galvefen.Comm
{
    /// <summary>
    /// The client side of the PrivoNor controller link, over TCP/IP or serial.
    ///
    /// Wire format: text frames, one a line ending in "\n" (a "\r" before it is ignored), fields
    /// separated by commas, numbers in decimal with a '.' point. A person can type requests with
    /// nc. Texts carry no comma and no line break.
    ///
    /// Requests:
    ///   VR,station                            the controller's version text
    ///   WT,station,address,area,count,t1,...  write count texts from address on
    ///   WW,station,address,area,count,w1,...  write count words (0 to 65535)
    ///   WU,station,address,area,count,d1,...  write count doubles
    ///   RT,station,address,area,count         read count texts (RW words, RU doubles)
    ///   WB,station,address,area,bit,value     set (value 1) or clear (value 0) bit 0-15 of address
    /// Replies:
    ///   OK[,item,...]                         done; the items of a read, or the version text
    ///   ER,message                            refused, with the reason
    /// </summary>
    public class ProtocolPrivoNor : ProtocolCommon
    {
        static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

        protected override int FrameLength(List<byte> buffer)
        {
            return buffer.IndexOf((byte)'\n') + 1;
        }

        /// <summary>
        /// The fields of a frame, without its line end.
        /// </summary>
        protected static string[] SplitFrame(byte[] frame)
        {
            return Encoding.UTF8.GetString(frame).TrimEnd('\r', '\n').Split(',');
        }

        protected static byte[] MakeFrame(string line)
        {
            return Encoding.UTF8.GetBytes(line + "\n");
        }

        /// <summary>
        /// Sends one request line; on OK the reply's items are in items.
        /// </summary>
        EnumProtocolReturnCode Request(string line, out string[] items)
        {
            items = null;
            byte[] reply;
            EnumProtocolReturnCode ret = SendRecv(MakeFrame(line), out reply);
            if (ret != EnumProtocolReturnCode.Success) return ret;
            string[] fields = SplitFrame(reply);
            if (fields[0] != "OK")
            {
                sErrorMessage = fields[0] == "ER" && fields.Length > 1 ? string.Join(",", fields, 1, fields.Length - 1) : "Bad reply: " + string.Join(",", fields);
                return EnumProtocolReturnCode.ErrorReply;
            }
            items = new string[fields.Length - 1];
            Array.Copy(fields, 1, items, 0, items.Length);
            return ret;
        }

        static double ToDouble(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, invariant, out d) ? d : 0;
        }

        public EnumProtocolReturnCode SendVersion(int station)
        {
            string[] items;
            EnumProtocolReturnCode ret = Request("VR," + station, out items);
            if (ret == EnumProtocolReturnCode.Success) ReturnData = string.Join(",", items);
            return ret;
        }

        public EnumProtocolReturnCode WriteStringBlock(int station, int address, int area, int count, string[] data, string cmd)
        {
            string[] items;
            return Request(string.Format("{0},{1},{2},{3},{4},{5}", cmd, station, address, area, count, string.Join(",", data)), out items);
        }

        /// <summary>
        /// Converts data to the type cmd names ("WW": words, "WU": doubles) and writes it.
        /// </summary>
        public EnumProtocolReturnCode WriteNumericBlock(int station, int address, int area, int count, string[] data, string cmd)
        {
            string[] values = new string[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                double d = ToDouble(data[i]);
                values[i] = cmd == "WW" ? ((ushort)(int)d).ToString(invariant) : d.ToString("R", invariant);
            }
            return WriteStringBlock(station, address, area, count, values, cmd);
        }

        /// <summary>
        /// ReturnData is string[] for "RT", ushort[] for "RW", double[] for "RU".
        /// </summary>
        public EnumProtocolReturnCode ReadBlock(int station, int address, int area, int count, string cmd)
        {
            string[] items;
            EnumProtocolReturnCode ret = Request(string.Format("{0},{1},{2},{3},{4}", cmd, station, address, area, count), out items);
            if (ret != EnumProtocolReturnCode.Success) return ret;
            ushort[] words = new ushort[items.Length];
            double[] values = new double[items.Length];
            for (int i = 0; i < items.Length; i++) words[i] = (ushort)(values[i] = ToDouble(items[i]));
            if (cmd == "RW") ReturnData = words;
            else if (cmd == "RU") ReturnData = values;
            else ReturnData = items;
            return ret;
        }

        public EnumProtocolReturnCode WriteBit(int station, int address, int area, int bit, int value)
        {
            string[] items;
            return Request(string.Format("WB,{0},{1},{2},{3},{4}", station, address, area, bit, value), out items);
        }
    }
}
