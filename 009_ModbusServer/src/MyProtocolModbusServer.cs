/*
 * Answers Modbus reads and writes by looking up the address in the static map lists of the main
 * form and reading or writing the mapped tag. An item with data_type 1 is a float spread over two
 * registers, address and address+1. The four bytes of such a float are held in saveFloatData
 * between the two register accesses.
 */
using System.Collections.Generic;

using Galvefen;
using Galvefen.Scada;

namespace ModbusServer
{
    class MyProtocolModbusServer : Galvefen.Comm.ProtocolModbusServer
    {
        #region for Float Data

      
        /// <summary>
        /// Holds the four bytes of the float being read or written. Bytes 2–3 are the register at
        /// the item address, and bytes 0–1 are the register at address+1.
        /// </summary>
        byte[] saveFloatData = new byte[4];

        #endregion

        MapItem GetMapItem(byte fn,int address)
        {
            List<MapItem> array = null;

            if     (fn == 1) array = FormMain.arrayMap01; 
            else if(fn == 2) array = FormMain.arrayMap02;
            else if(fn == 3) array = FormMain.arrayMap03;
            else if(fn == 4) array = FormMain.arrayMap04;
            else             return null;

            lock(array)
            {
                for(int i = 0;i < array.Count;i++)
                {
                    if(array[i].address == address) return array[i];
                    // A FLOAT item also answers for the next address. For example, an item at 100
                    // is returned for requests to 100 and to 101.
                    if(array[i].data_type == 1 && array[i].address + 1 == address)
                    {
                        return array[i];
                    }
                }
            }

            return null;
        }

        public override object GetValue(byte fn,int address)
        {
            uint uValue = 0;

            MapItem mi = GetMapItem(fn,address);

            if(mi == null) return uValue;

            // The second register is served from the bytes cached when the first register was
            // read; the tag is not read again. Reading 100 then 101 therefore returns halves of
            // the same float.
            if(address == mi.address + 1 && mi.data_type == 1)
            {
                uValue = (uint)(saveFloatData[1]*256 + saveFloatData[0]);
                return uValue;
            }

            string sValue;

            if(TagValue.GetCurr(mi.tag,out sValue))
            {
                float fValue = ConvertTool.ToSingle(sValue);

                // Reading the item address converts the tag to four bytes and returns bytes 3–2 as
                // one word (byte3*256+byte2). A non-float item returns the value truncated to an
                // integer.
                if(mi.data_type == 1 && mi.address == address) 
                {
                    FloatingTool.FloatDataToByte(ref saveFloatData,fValue);
                    uValue = (uint)(saveFloatData[3]*256 + saveFloatData[2]);                   
                }
                else uValue = (uint)(int)fValue;
            }

            return uValue;
        }

        public override void SetValue(byte fn,int address,object value)
        {
            byte type = 0;

            // Write function 5 looks in the list for function 1. Functions 6 and 16 look in the
            // list for function 3. Every other function is ignored.
            if     (fn == 5)  type = 1; 
            else if(fn == 6)  type = 3;
            else if(fn == 16) type = 3;
            else return;

            MapItem mi = GetMapItem(type,address);
            
            if(mi == null) return;

            uint uValue = (uint)ConvertTool.ToUInt64(value.ToString());
            
            // Writing address+1 supplies the low word and completes the float from the cached high
            // word, so the high word must be written first. For example, uValue 0x1234 sets
            // byte1=0x12 and byte0=0x34.
            if(address == mi.address + 1 && mi.data_type == 1)
            {
                saveFloatData[1] = (byte)(uValue/256);
                saveFloatData[0] = (byte)(uValue%256);

                float fValue = FloatingTool.ByteDataToFloat(saveFloatData,0);
                
                TagValue.SetCurr(mi.tag,fValue);
                return;
            }

            // Writing the item address only caches the high word. The tag is not changed until
            // address+1 is written.
            if(address == mi.address && mi.data_type == 1)
            {
                saveFloatData[3] = (byte)(uValue/256);
                saveFloatData[2] = (byte)(uValue%256);
            }
            else TagValue.SetCurr(mi.tag,value.ToString());

        }
    }
}
