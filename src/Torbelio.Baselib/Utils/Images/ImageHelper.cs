/*
 * Low-level byte helpers that marshal a byte buffer into a struct, test whether bytes contain
 * well-formed multibyte UTF-8 sequences, and average 8-bit gray values. The three static methods
 * do not depend on one another.
 */
using System.Linq;
using System.Runtime.InteropServices;

namespace Torbelio.Baselib.Utils.Images
{
    /// <summary>
    /// Helper
    /// </summary>
    public class ImageHelper
    {
        public static object ByteToStruct(byte[] bytes, System.Type type)
        {
            // Only the first Marshal.SizeOf(type) bytes are used and any extra bytes are ignored.
            // A shorter buffer returns null instead of being read past its end.
            int size = Marshal.SizeOf(type);
            if (size > bytes.Length)
            {
                return null;
            }

            // The bytes are copied into unmanaged memory so PtrToStructure can build a managed
            // object from them, and that memory is released before the object is returned.
            nint structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);
            object obj = Marshal.PtrToStructure(structPtr, type);
            Marshal.FreeHGlobal(structPtr);
            return obj;
        }

        /// <summary>
        /// 检测是否为utf8编码
        /// </summary>
        /// <param name="bytes">字节流</param>
        /// <returns></returns>
        public static bool IsTextUtf8(byte[] bytes)
        {
            int byteCount = 0;
            bool isAscii = true;
            foreach (byte b in bytes)
            {
                var value = b;
                if ((value & 0x80) == 0x80)
                {
                    isAscii = false;
                }

                // byteCount is the number of continuation bytes still expected. A lead byte
                // 11xxxxxx sets it from its leading ones: for 0xE4, the shift by 2 leaves 0x90,
                // which has one more leading 1, so two continuation bytes must follow. A 10xxxxxx
                // byte where a lead is expected returns false.
                if (byteCount == 0)
                {
                    if ((value & 0x80) != 0)
                    {
                        if ((value & 0xC0) == 0xc0)
                        {
                            byteCount = 1;
                            value <<= 2;
                            while ((value & 0x80) == 0x80)
                            {
                                value <<= 1;
                                byteCount++;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    if ((value & 0xC0) == 0x80)
                    {
                        byteCount--;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // A multibyte sequence cut short by the end of the buffer fails here.
            if (byteCount != 0)
            {
                return false;
            }

            // Well-formed but pure-ASCII input, including an empty array, returns false; true
            // means at least one byte with the high bit set appeared.
            return !isAscii;
        }

        /// <summary>
        /// 计算平均灰度
        /// </summary>
        /// <param name="pixels">字节流</param>
        /// <returns></returns>
        public static double ComputeMeanGray(byte[] pixels)
        {
            // The sum is accumulated as a double, so large buffers do not overflow; an empty array
            // gives 0/0, which is NaN.
            var sum = pixels.Aggregate(0d, (current, t) => current + t);
            return sum / pixels.Length;
        }
    }
}
