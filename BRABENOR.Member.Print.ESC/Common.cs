using System.Collections.Generic;
using System.Text;

namespace BRABENOR.Member.Print.ESC
{
    /// <summary>
    /// What the printer classes share: the printer's text encoding and a buffer to assemble
    /// commands in.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// The printer's Chinese code page, GB2312 (code page 936).
        /// </summary>
        public static readonly Encoding Encoding = Encoding.GetEncoding(936);

        /// <summary>
        /// An appendable byte buffer: commands and text are appended in the order they are sent.
        /// </summary>
        public class Bytes
        {
            List<byte> list = new List<byte>();

            /// <summary>
            /// Appends the bytes as given.
            /// </summary>
            public void Append(byte[] data)
            {
                list.AddRange(data);
            }

            /// <summary>
            /// A new array of everything appended so far.
            /// </summary>
            public byte[] ToArray()
            {
                return list.ToArray();
            }
        }
    }
}
