/*
 * Packs named values into bytes and reads them back. Encode writes an Int32 count, then for each
 * entry the name as a BinaryWriter string, a type byte from 0 to 5, and the value. The byte[]
 * constructor reads the same layout into the dictionary, and Add and Get work on that dictionary
 * by name. Adding a name again replaces its value, so each name is written only once. A value of
 * any other type makes Encode throw, and an unknown type byte makes reading throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Galvefen.Comm
{
    /// <summary>
    /// Named values packed into bytes: a count, then for each value its name, a type byte and the
    /// value, written by BinaryWriter. Types: string, bool, byte[], Rectangle, RectangleF, string[].
    /// </summary>
    public class ParameterFormatter
    {
        Dictionary<string, object> arrayValues = new Dictionary<string, object>();

        public ParameterFormatter()
        {
        }

        /// <summary>
        /// Reads the values that Encode wrote.
        /// </summary>
        public ParameterFormatter(byte[] data)
        {
            using (BinaryReader r = new BinaryReader(new MemoryStream(data)))
            {
                // The count comes first and sets how many name, type and value groups follow; e.g.
                // a single entry Add("on", true) encodes as 01 00 00 00, 02 6F 6E, 01, 01, which
                // is 9 bytes.
                int nCount = r.ReadInt32();
                for (int i = 0; i < nCount; i++)
                {
                    string sName = r.ReadString();
                    switch (r.ReadByte())
                    {
                        case 0: arrayValues[sName] = r.ReadString(); break;
                        case 1: arrayValues[sName] = r.ReadBoolean(); break;
                        // Byte arrays carry an Int32 length before their bytes, as Encode writes
                        // them.
                        case 2: arrayValues[sName] = r.ReadBytes(r.ReadInt32()); break;
                        // C# evaluates arguments left to right, so the four values are read in the
                        // X, Y, Width, Height order that Encode wrote.
                        case 3: arrayValues[sName] = new Rectangle(r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32()); break;
                        case 4: arrayValues[sName] = new RectangleF(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle()); break;
                        case 5:
                            string[] list = new string[r.ReadInt32()];
                            for (int j = 0; j < list.Length; j++) list[j] = r.ReadString();
                            arrayValues[sName] = list;
                            break;
                        default: throw new InvalidDataException("Unknown type of " + sName);
                    }
                }
            }
        }

        public void Add(string name, object value)
        {
            arrayValues[name] = value;
        }

        /// <summary>
        /// The value, or null when the name is absent.
        /// </summary>
        public object Get(string name)
        {
            object o;
            return arrayValues.TryGetValue(name, out o) ? o : null;
        }

        public byte[] Encode()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(arrayValues.Count);
            // Dictionary order does not matter, because each value travels with its name.
            foreach (KeyValuePair<string, object> pair in arrayValues)
            {
                // BinaryWriter prefixes a string with its byte length in 7-bit encoded form,
                // followed by the UTF-8 bytes.
                w.Write(pair.Key);
                object o = pair.Value;
                // A null value matches none of these tests and reaches the ArgumentException.
                if (o is string)
                {
                    w.Write((byte)0);
                    w.Write((string)o);
                }
                else if (o is bool)
                {
                    w.Write((byte)1);
                    w.Write((bool)o);
                }
                else if (o is byte[])
                {
                    w.Write((byte)2);
                    w.Write(((byte[])o).Length);
                    w.Write((byte[])o);
                }
                else if (o is Rectangle)
                {
                    Rectangle rc = (Rectangle)o;
                    w.Write((byte)3);
                    w.Write(rc.X); w.Write(rc.Y); w.Write(rc.Width); w.Write(rc.Height);
                }
                else if (o is RectangleF)
                {
                    RectangleF rc = (RectangleF)o;
                    w.Write((byte)4);
                    w.Write(rc.X); w.Write(rc.Y); w.Write(rc.Width); w.Write(rc.Height);
                }
                else if (o is string[])
                {
                    w.Write((byte)5);
                    w.Write(((string[])o).Length);
                    foreach (string s in (string[])o) w.Write(s);
                }
                else
                {
                    throw new ArgumentException("ParameterFormatter cannot carry " + pair.Key);
                }
            }
            // Flush pushes any bytes the writer still holds into the stream before it is copied.
            w.Flush();
            return stream.ToArray();
        }
    }
}
