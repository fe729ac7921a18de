/*
 * Builds and parses Modbus frames, and uses them in a client that reads and writes bits and
 * registers of a station. ModbusFrame wraps a PDU either behind the 6-byte MBAP header or with the
 * station before it and a CRC after it. It also works out, from the bytes received so far, how
 * long the next frame is, and unwraps a frame back into its PDU. ProtocolModbusClient sends each
 * request through SendRecv, checks the reply's function code and station, and then copies its data
 * into ReturnData.
 */
using System;
using System.Collections.Generic;

namespace Galvefen.Comm
{
    /// <summary>
    /// Modbus frames: with the Modbus TCP (MBAP) header, or RTU (station, PDU, CRC).
    /// </summary>
    internal static class ModbusFrame
    {
        /// <summary>
        /// This is CRC-16 with start value 0xFFFF and the reflected polynomial 0xA001, computed
        /// over the first count bytes.
        /// </summary>
        public static ushort Crc(IList<byte> data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++) crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        public static byte[] Wrap(bool bHeader, ushort transaction, byte station, byte[] pdu)
        {
            List<byte> frame = new List<byte>();
            // The MBAP header holds the transaction id (high byte, then low), protocol id 0, and
            // the length of what follows, which is the station byte plus the PDU; e.g. a 5-byte
            // PDU gives length 6 and a 12-byte frame.
            if (bHeader) frame.AddRange(new byte[] { (byte)(transaction >> 8), (byte)transaction, 0, 0, (byte)((pdu.Length + 1) >> 8), (byte)(pdu.Length + 1) });
            frame.Add(station);
            frame.AddRange(pdu);
            if (!bHeader)
            {
                ushort crc = Crc(frame, frame.Count);
                // The CRC is appended low byte first.
                frame.Add((byte)crc);
                frame.Add((byte)(crc >> 8));
            }
            return frame.ToArray();
        }

        /// <summary>
        /// The length of the frame at the start of buffer, 0 while it is incomplete. An RTU
        /// frame's length follows from its function code, which differs for requests and replies;
        /// for a function it does not know, all that has come in is taken as the frame.
        /// </summary>
        public static int Length(List<byte> buffer, bool bHeader, bool bRequest)
        {
            // With a header, the frame is the 6 header bytes plus the length held in bytes 4 and
            // 5; e.g. length 6 gives 12.
            if (bHeader) return buffer.Count < 6 ? 0 : 6 + (buffer[4] << 8 | buffer[5]);
            if (buffer.Count < 3) return 0;
            byte fn = buffer[1];
            // An exception reply is the station, the function with its high bit set, a code and 2
            // CRC bytes, 5 in all.
            if ((fn & 0x80) != 0) return 5;
            // A read request is the station, fn, address, count and CRC, 8 bytes; its reply is the
            // station, fn, byte count, data and CRC, so a byte count of 4 gives 9.
            if (fn >= 1 && fn <= 4) return bRequest ? 8 : 5 + buffer[2];
            if (fn == 5 || fn == 6) return 8;
            // A multiple-write request has its data byte count at index 6, so 7 bytes must have
            // come in before its length is known: 9 plus the count, e.g. two registers (count 4)
            // give 13. The reply echoes the address and quantity, 8 bytes.
            if (fn == 15 || fn == 16) return bRequest ? (buffer.Count < 7 ? 0 : 9 + buffer[6]) : 8;
            return buffer.Count;
        }

        /// <summary>
        /// The PDU of a frame and its station and transaction, or null when its CRC is wrong.
        /// </summary>
        public static byte[] Unwrap(byte[] frame, bool bHeader, out byte station, out ushort transaction)
        {
            int start = bHeader ? 6 : 0;
            // Without a header, the last two bytes are the CRC and are left out of the PDU.
            int end = bHeader ? frame.Length : frame.Length - 2;
            station = frame.Length > start ? frame[start] : (byte)0;
            transaction = bHeader ? (ushort)(frame[0] << 8 | frame[1]) : (ushort)0;
            if (end <= start) return null;
            // The CRC over everything before it must equal the last two bytes, read low byte
            // first.
            if (!bHeader && Crc(frame, end) != (frame[end] | frame[end + 1] << 8)) return null;
            // The PDU starts after the station byte.
            byte[] pdu = new byte[end - start - 1];
            Array.Copy(frame, start + 1, pdu, 0, pdu.Length);
            return pdu;
        }
    }

    /// <summary>
    /// A Modbus client (master). bUseHeader: true for Modbus TCP frames with the MBAP header,
    /// false for RTU frames with a CRC, over serial or over TCP.
    /// </summary>
    public class ProtocolModbusClient : ProtocolCommon
    {
        public bool bUseHeader;

        ushort nTransaction;

        protected override int FrameLength(List<byte> buffer)
        {
            // The client passes false because it receives replies, whose lengths differ from those
            // of requests.
            return ModbusFrame.Length(buffer, bUseHeader, false);
        }

        EnumProtocolReturnCode Request(int station, byte[] pdu, out byte[] reply)
        {
            byte[] frame;
            reply = null;
            // The transaction id goes up by one for each request.
            EnumProtocolReturnCode ret = SendRecv(ModbusFrame.Wrap(bUseHeader, ++nTransaction, (byte)station, pdu), out frame);
            if (ret != EnumProtocolReturnCode.Success) return ret;
            byte replyStation;
            ushort transaction;
            reply = ModbusFrame.Unwrap(frame, bUseHeader, out replyStation, out transaction);
            // An exception reply carries the request's function code with 0x80 set and its code in
            // byte 1; e.g. fn 03 refused comes back as 83 followed by the code.
            if (reply != null && reply.Length >= 2 && reply[0] == (pdu[0] | 0x80))
            {
                sErrorMessage = string.Format("Exception reply to Fn {0:X2}: code {1:X2}", pdu[0], reply[1]);
                return EnumProtocolReturnCode.ErrorReply;
            }
            // A frame whose CRC is wrong, a reply that is too short, or one for another function
            // or station all count as a bad reply.
            if (reply == null || reply.Length < 2 || reply[0] != pdu[0] || replyStation != (byte)station)
            {
                sErrorMessage = "Bad reply";
                return EnumProtocolReturnCode.ErrorReply;
            }
            return ret;
        }

        static byte[] Pdu(byte fn, int address, int value)
        {
            // The five-byte PDU is the fn, then the address and a second 16-bit field (a count or
            // a value), each high byte first.
            return new byte[] { fn, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Fn 01 and 02: ReturnData is byte[], the bit bytes as they come on the wire.
        /// </summary>
        EnumProtocolReturnCode ReadBits(byte fn, int station, int address, int count)
        {
            byte[] reply;
            EnumProtocolReturnCode ret = Request(station, Pdu(fn, address, count), out reply);
            if (ret == EnumProtocolReturnCode.Success)
            {
                // reply[1] is the byte count that the station sent; the smaller of it and the
                // bytes actually present is used, so the copy stays inside the reply.
                byte[] data = new byte[Math.Min(reply[1], reply.Length - 2)];
                Array.Copy(reply, 2, data, 0, data.Length);
                ReturnData = data;
            }
            return ret;
        }

        /// <summary>
        /// Fn 03 and 04: ReturnData is ushort[].
        /// </summary>
        EnumProtocolReturnCode ReadRegisters(byte fn, int station, int address, int count)
        {
            byte[] reply;
            EnumProtocolReturnCode ret = Request(station, Pdu(fn, address, count), out reply);
            if (ret == EnumProtocolReturnCode.Success)
            {
                // Each register is two bytes, high byte first; e.g. byte count 4 with 00 0A 01 00
                // gives { 10, 256 }.
                ushort[] data = new ushort[Math.Min(reply[1], reply.Length - 2) / 2];
                for (int i = 0; i < data.Length; i++) data[i] = (ushort)(reply[2 + 2 * i] << 8 | reply[3 + 2 * i]);
                ReturnData = data;
            }
            return ret;
        }

        public EnumProtocolReturnCode Func01(int station, int address, int count)
        {
            return ReadBits(1, station, address, count);
        }

        public EnumProtocolReturnCode Func02(int station, int address, int count)
        {
            return ReadBits(2, station, address, count);
        }

        public EnumProtocolReturnCode Func03(int station, int address, int count)
        {
            return ReadRegisters(3, station, address, count);
        }

        public EnumProtocolReturnCode Func04(int station, int address, int count)
        {
            return ReadRegisters(4, station, address, count);
        }

        public EnumProtocolReturnCode Func05(int station, int address, bool value)
        {
            byte[] reply;
            // Fn 05 sends 0xFF00 for on and 0 for off.
            return Request(station, Pdu(5, address, value ? 0xFF00 : 0), out reply);
        }

        public EnumProtocolReturnCode Func06(int station, int address, ushort value)
        {
            byte[] reply;
            return Request(station, Pdu(6, address, value), out reply);
        }

        public EnumProtocolReturnCode Func10(int station, int address, ushort[] values)
        {
            // The Fn 10 PDU is the fn, address and quantity, then a byte count of twice the
            // quantity, then each value high byte first.
            List<byte> pdu = new List<byte>(Pdu(0x10, address, values.Length));
            pdu.Add((byte)(values.Length * 2));
            foreach (ushort v in values)
            {
                pdu.Add((byte)(v >> 8));
                pdu.Add((byte)v);
            }
            byte[] reply;
            return Request(station, pdu.ToArray(), out reply);
        }
    }
}
