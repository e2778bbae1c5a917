using System;
using System.IO;
using BRABENOR.Member.Print.ESC;

namespace Example
{
    /// <summary>
    /// Builds a small receipt and writes its bytes to the file named on the command line, to be
    /// read with xxd or sent to a GP7635 as they are.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe OUTPUT_FILE");
                return 2;
            }

            IPrinterESC printer = new GP7635();
            GP7635ESC esc = new GP7635ESC();
            Common.Bytes receipt = new Common.Bytes();

            receipt.Append(esc.InitPrinter());
            receipt.Append(printer.BoldCenterPrint("会员消费单"));
            receipt.Append(printer.NewLine());
            receipt.Append(printer.PrintNewLine("会员: 张三"));
            receipt.Append(printer.PrintNewLine("金额: 12.50"));
            receipt.Append(esc.PrintAndNChars(3));
            receipt.Append(esc.CutPaper(0));

            byte[] bytes = receipt.ToArray();
            File.WriteAllBytes(args[0], bytes);
            Console.WriteLine("wrote " + bytes.Length + " bytes to " + args[0]);
            return 0;
        }
    }
}
