using BRABENOR.Member.Print.ESC;
using Xunit;

namespace BRABENOR.Tests
{
    /// <summary>
    /// Part 001: the bytes GP7635 and GP7635ESC return for a receipt printer.
    /// </summary>
    public class PrinterTests
    {
        static byte[] B(params int[] values)
        {
            byte[] result = new byte[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                result[i] = (byte)values[i];
            }
            return result;
        }

        // A caller prints through IPrinterESC and gets text with its formatting.
        [Fact]
        public void Printer_PrintsTextWithBoldAlignmentAndLineFeeds()
        {
            IPrinterESC printer = new GP7635();

            Assert.Equal(B(0x41, 0x42), printer.Print("AB"));
            Assert.Equal(B(0x1B, 0x45, 0, 0x1B, 0x61, 2, 0x41), printer.Print("A", 0, 2));
            Assert.Equal(B(0x1B, 0x45, 1, 0x1B, 0x61, 1, 0x41), printer.BoldCenterPrint("A"));
            Assert.Equal(B(0x1B, 0x45, 1, 0x1B, 0x61, 2, 0x41, 0x0A), printer.PrintNewLine("A", 1, 2));
            Assert.Equal(B(0x1B, 0x45, 0, 0x1B, 0x61, 0, 0x41, 0x0A), printer.PrintNewLine("A"));
            Assert.Equal(B(0x0A), printer.NewLine());
        }

        // GP7635ESC returns one command per call, across its groups.
        [Fact]
        public void Esc_ReturnsOneCommandPerCall()
        {
            GP7635ESC esc = new GP7635ESC();

            // Feed and spacing.
            Assert.Equal(B(0x1B, 0x40), esc.InitPrinter());
            Assert.Equal(B(0x1B, 0x33, 24), esc.SetSpace(24));
            Assert.Equal(B(0x1B, 0x64, 3), esc.PrintAndNChars(3));
            // Character modes.
            Assert.Equal(B(0x1B, 0x21, 0x08), esc.SetAllCharSetPrintMode(0x08));
            Assert.Equal(B(0x1C, 0x21, 0x04), esc.SetChineseCharMode(0x04));
            // Tab stops.
            Assert.Equal(B(0x1B, 0x44, 8, 16, 0), esc.SetHorizontalTabPosition(B(8, 16)));
            Assert.Equal(B(0x09), esc.HT());
            // Cut and cash drawer.
            Assert.Equal(B(0x1D, 0x56, 0), esc.CutPaper(0));
            Assert.Equal(B(0x1D, 0x56, 66, 10), esc.CutPaper(66, 10));
            Assert.Equal(B(0x1B, 0x70, 0, 25, 250), esc.MoneyBox(0, 25, 250));
            // Barcode.
            Assert.Equal(B(0x1D, 0x68, 80), esc.SetBarCodeHeight(80));
            Assert.Equal(B(0x1D, 0x6B, 4, 0x31, 0x32, 0), esc.PrintBarCode(4, B(0x31, 0x32)));
            // Bitmap and raster.
            Assert.Equal(B(0x1D, 0x2A, 1, 1, 0xAA, 0x55), esc.DownloadBitmap(1, 1, B(0xAA, 0x55)));
            Assert.Equal(B(0x1D, 0x2F, 0), esc.PrintBitmap(0));
            Assert.Equal(B(0x1D, 0x76, 0x30, 0, 1, 0, 2, 0, 0xFF, 0x0F), esc.PrintRasterBitmap(0, 1, 0, 2, 0, B(0xFF, 0x0F)));
            // Status.
            Assert.Equal(B(0x10, 0x04, 1), esc.RealTransformStatus(1));
            Assert.Equal(B(0x1D, 0x72, 1), esc.TransformStatus(1));
        }

        // PrintNewLine puts bold then alignment before the text and one line feed after it; the
        // one-argument form passes bold 0 and alignment 0, so nothing is left over from before.
        [Fact]
        public void PrintNewLine_PutsBoldAndAlignBeforeAndLineFeedAfter()
        {
            IPrinterESC printer = new GP7635();

            Assert.Equal(B(0x1B, 0x45, 1, 0x1B, 0x61, 1, 0x0A), printer.PrintNewLine("", 1, 1));
            Assert.Equal(B(0x1B, 0x45, 0, 0x1B, 0x61, 0, 0x61, 0x62, 0x0A), printer.PrintNewLine("ab"));
            // The form without a feed is the same bytes less the trailing 0x0A.
            Assert.Equal(B(0x1B, 0x45, 1, 0x1B, 0x61, 2, 0x61), printer.Print("a", 1, 2));
        }

        // SetHorizontalTabPosition and PrintBarCode copy their data and end it with one 0x00,
        // also when the data is empty.
        [Fact]
        public void TabPositionsAndBarCode_EndWithOneZero()
        {
            GP7635ESC esc = new GP7635ESC();

            Assert.Equal(B(0x1B, 0x44, 0), esc.SetHorizontalTabPosition(new byte[0]));
            Assert.Equal(B(0x1B, 0x44, 4, 8, 12, 0), esc.SetHorizontalTabPosition(B(4, 8, 12)));
            Assert.Equal(B(0x1D, 0x6B, 2, 0), esc.PrintBarCode(2, new byte[0]));
            Assert.Equal(B(0x1D, 0x6B, 2, 0x31, 0x32, 0x33, 0x34, 0x35, 0), esc.PrintBarCode(2, B(0x31, 0x32, 0x33, 0x34, 0x35)));
        }

        // DefineUserDefineNoChineseCharSet always sends y = 3, whatever the caller passes.
        [Fact]
        public void DefineUserDefineNoChineseCharSet_SendsYAsThree()
        {
            GP7635ESC esc = new GP7635ESC();

            Assert.Equal(B(0x1B, 0x26, 3, 0x41, 0x41, 0x80, 0x01), esc.DefineUserDefineNoChineseCharSet(0, 0x41, 0x41, B(0x80, 0x01)));
            Assert.Equal(B(0x1B, 0x26, 3, 0x41, 0x42), esc.DefineUserDefineNoChineseCharSet(9, 0x41, 0x42, new byte[0]));
            Assert.Equal(17, esc.DefineUserDefineNoChineseCharSet(3, 0x41, 0x41, new byte[12]).Length);
        }

        // Chinese text goes out as GB2312 (code page 936) bytes, two per character, mixed freely
        // with ASCII, through Print, PrintNewLine and BoldCenterPrint alike.
        [Fact]
        public void ChineseText_IsGb2312Bytes()
        {
            IPrinterESC printer = new GP7635();

            Assert.Equal(936, Common.Encoding.CodePage);
            Assert.Equal(B(0xD6, 0xD0, 0xCE, 0xC4), printer.Print("中文"));
            Assert.Equal(B(0xBB, 0xE1, 0xD4, 0xB1, 0x3A, 0x41), printer.Print("会员:A"));
            Assert.Equal(B(0x1B, 0x45, 0, 0x1B, 0x61, 0, 0xD6, 0xD0, 0x0A), printer.PrintNewLine("中"));
            Assert.Equal(B(0x1B, 0x45, 1, 0x1B, 0x61, 1, 0xCE, 0xC4), printer.BoldCenterPrint("文"));
        }
    }
}
