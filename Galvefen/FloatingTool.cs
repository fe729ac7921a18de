using System;

namespace Galvefen
{
    /// <summary>
    /// A float as its four bytes, little-endian.
    /// </summary>
    public static class FloatingTool
    {
        public static void FloatDataToByte(ref byte[] data, float value)
        {
            Array.Copy(BitConverter.GetBytes(value), data, 4);
        }

        public static float ByteDataToFloat(byte[] data, int offset)
        {
            return BitConverter.ToSingle(data, offset);
        }
    }
}
