using System;
using System.Collections.Generic;

namespace Galvefen.Comm
{
    /// <summary>
    /// A Modbus server (slave) for station nStation: answers Fn 01-06 and 16 through GetValue
    /// and SetValue, which a subclass maps onto its data. bUseHeader as in ProtocolModbusClient.
    /// </summary>
    public class ProtocolModbusServer : ProtocolCommon
    {
        public int nStation;
        public bool bUseHeader;

        /// <summary>
        /// The value at address for fn 1 and 2 (non-zero is on) or fn 3 and 4 (a register).
        /// </summary>
        public virtual object GetValue(byte fn, int address)
        {
            return 0;
        }

        /// <summary>
        /// A write: fn 5 (1 or 0), fn 6 and fn 16 (a register; fn 16 one call per address, in
        /// address order).
        /// </summary>
        public virtual void SetValue(byte fn, int address, object value)
        {
        }

        protected override int FrameLength(List<byte> buffer)
        {
            return ModbusFrame.Length(buffer, bUseHeader, true);
        }

        protected override void OnFrame(byte[] frame)
        {
            byte station;
            ushort transaction;
            byte[] pdu = ModbusFrame.Unwrap(frame, bUseHeader, out station, out transaction);
            if (pdu == null || pdu.Length == 0 || station != nStation) return;
            myDevice.Send(ModbusFrame.Wrap(bUseHeader, transaction, station, Answer(pdu)));
        }

        static byte[] Exception(byte fn, byte code)
        {
            return new byte[] { (byte)(fn | 0x80), code };
        }

        byte[] Answer(byte[] pdu)
        {
            byte fn = pdu[0];
            if ((fn < 1 || fn > 6) && fn != 16) return Exception(fn, 1);
            if (pdu.Length < 5) return Exception(fn, 3);
            int address = pdu[1] << 8 | pdu[2];
            int value = pdu[3] << 8 | pdu[4];
            List<byte> reply = new List<byte>();
            reply.Add(fn);
            if (fn == 1 || fn == 2)
            {
                if (value < 1 || value > 2000) return Exception(fn, 3);
                byte[] bits = new byte[(value + 7) / 8];
                for (int i = 0; i < value; i++)
                {
                    if (Convert.ToInt64(GetValue(fn, address + i)) != 0) bits[i / 8] |= (byte)(1 << (i % 8));
                }
                reply.Add((byte)bits.Length);
                reply.AddRange(bits);
            }
            else if (fn == 3 || fn == 4)
            {
                if (value < 1 || value > 125) return Exception(fn, 3);
                reply.Add((byte)(value * 2));
                for (int i = 0; i < value; i++)
                {
                    long v = Convert.ToInt64(GetValue(fn, address + i));
                    reply.Add((byte)(v >> 8));
                    reply.Add((byte)v);
                }
            }
            else if (fn == 16)
            {
                if (value < 1 || value > 123 || pdu.Length < 6 + value * 2) return Exception(fn, 3);
                for (int i = 0; i < value; i++) SetValue(fn, address + i, pdu[6 + 2 * i] << 8 | pdu[7 + 2 * i]);
                reply.AddRange(new byte[] { pdu[1], pdu[2], pdu[3], pdu[4] });
            }
            else
            {
                SetValue(fn, address, fn == 5 ? (value == 0xFF00 ? 1 : 0) : value);
                reply.AddRange(new byte[] { pdu[1], pdu[2], pdu[3], pdu[4] });
            }
            return reply.ToArray();
        }
    }
}
