/*
 * Turns text into printer byte sequences by encoding it with Common.Encoding, optionally preceded
 * by GP7635ESC bold and alignment commands and followed by a line feed. Callers send the returned
 * arrays in order.
 */
using System.Linq;
using System.Text;

namespace BRABENOR.Member.Print.ESC
{
    public class GP7635 : IPrinterESC
    {
        GP7635ESC ESC = new GP7635ESC();

        public byte[] Print(string Text)
        {
          return  Common.Encoding.GetBytes(Text);
        }
        /// <summary>
        /// The output is the bold command, the alignment command, then the text, with no line feed.
        /// Each int is cast to byte, so 257 becomes 1.
        /// </summary>
        public byte[] Print(string Text, int Bold, int Align)
        {
            Common.Bytes bytes = new Common.Bytes();
            bytes.Append(ESC.SetBold((byte)Bold));
            bytes.Append(ESC.Align((byte)Align));
            bytes.Append(Common.Encoding.GetBytes(Text));

            return bytes.ToArray();
        }

        public byte[] BoldCenterPrint(string Text)
        {
            return Print(Text, 1, 1);
        }

        public byte[] PrintNewLine(string Text, int Bold, int Align)
        {
            Common.Bytes bytes = new Common.Bytes();
            bytes.Append(ESC.SetBold((byte)Bold));
            bytes.Append(ESC.Align((byte)Align));
            bytes.Append(Common.Encoding.GetBytes(Text));
            bytes.Append(ESC.LF());

            return bytes.ToArray();
        }


        public byte[] PrintNewLine(string Text)
        {
           // Sends bold and alignment commands with value 0 rather than omitting them.
           return PrintNewLine(Text, 0,0);
    
        }

        public byte[] NewLine()
        {
            return ESC.LF();
        }
    }
}
