namespace BRABENOR.Member.Print.ESC
{
    /// <summary>
    /// Each method returns a newly allocated array holding one command. Nothing is sent here and no
    /// state is kept, so the caller decides the order in which commands are sent.
    /// </summary>
    public class GP7635ESC
    {
        #region 命令

        /// <summary>
        /// 水平制表(25)
        /// </summary>
        /// <returns></returns>
        public byte[] HT()
        {
            // This is a single control byte with no parameters, so it returns a new one-element
            // array on every call.
            byte[] result = new byte[1] { 0x09 };
            return result;
        }
        /// <summary>
        /// 打印并换行
        /// </summary>
        /// <returns></returns>
        public byte[] LF()
        {
            byte[] result = new byte[1] { 0x0A };
            return result;
        }
        /// <summary>
        /// Hex 0D 
        /// </summary>
        /// <returns></returns>
        public byte[] CR()
        {
            byte[] result = new byte[1] { 0x0D };
            return result;
        }
        /// <summary>
        /// Hex 1B 0E
        /// </summary>
        /// <returns></returns>
        public byte[] SO()
        {
            byte[] result = new byte[2] { 0x1B, 0x0E };
            return result;
        }
        /// <summary>
        /// Hex 1B 14
        /// </summary>
        /// <returns></returns>
        public byte[] DC4()
        {
            byte[] result = new byte[2] { 0x1B, 0x14 };
            return result;
        }
        /// <summary>
        /// 实时状态传送-设置传送模式（253）
        /// </summary>
        /// <returns></returns>
        public byte[] RealTransformStatus(byte n)
        {
            // The printer answers this request out of band. The value of n selects which status is
            // reported and is passed through unchecked.
            byte[] result = new byte[3] { 0x10, 0x04, n };
            return result;
        }
        /// <summary>
        /// 打印机实时状态请求
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] RealPrintRequest(byte n)
        {
            byte[] result = new byte[3] { 0x10, 0x05, n };
            return result;
        }
        /// <summary>
        /// 设置右侧字符间距
        /// </summary>
        /// <returns></returns>
        public byte[] CharRightSpace(byte n)
        {
            // The parameter n covers the full byte range 0–255, and the printer interprets it.
            byte[] result = new byte[3] { 0x1B, 0x20, n };
            return result;
        }
        /// <summary>
        /// 设置全部字符为指定打印模式
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetAllCharSetPrintMode(byte n) {
            // The value of n is a mode bitmask that replaces all current character mode bits at
            // once. Bold set earlier through SetBold can therefore be overwritten by this command.
            byte[] result = new byte[3] { 0x1B, 0x21, n };
            return result;
        }
        /// <summary>
        /// 设定绝对打印位置
        /// </summary>
        /// <param name="nL"></param>
        /// <param name="nH"></param>
        /// <returns></returns>
        public byte[] SetAbsolutePrintPosition(byte nL, byte nH)
        {
            // The position is split into a low byte and a high byte. For example, 300 is sent as
            // nL = 44 and nH = 1, because 1×256 + 44 = 300.
            byte[] result = new byte[4] { 0x1B, 0x24, nL, nH };
            return result;
        }
        /// <summary>
        /// 选择用户自定义的非汉字内码集
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SelectUserDefineNoChineseCharSet(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x25, n };
            return result;
        }

        /// <summary>
        /// 定义非汉字字符编码
        /// </summary>
        /// <param name="y">值域为3</param>
        /// <param name="c1">自定义字符起始编码</param>
        /// <param name="c2">自定义字符终止编码</param>
        /// <param name="data">每个自定义字符的点阵由13个竖向字节定义
        /// 第一个字节：Bit7为1表示该字符宽16×高24,第二个字节:Bit7不能为1,必须为0
        /// 若该字符为半宽×高24点阵，则只需要发送前12个字节的数组。
        /// </param  >
        /// <returns></returns>
        public byte[] DefineUserDefineNoChineseCharSet(byte y, byte c1, byte c2, byte[] data)
        {
            // The incoming y is always overwritten, so 3 is sent whatever the caller passes.
            y = 0x03;
            // The header is 5 bytes, followed by data copied verbatim. Twelve bytes of data give a
            // 17-byte command. A null data array throws a NullReferenceException.
            int length = 5 + data.Length;
            byte[] result = new byte[length];
            result[0] = 0x1B;
            result[1] = 0x26;
            result[2] = y;
            result[3] = c1;
            result[4] = c2;
            for (int i = 0; i < data.Length; i++)
            {
                result[5 + i] = data[i];

            }
            return result;
        }
        /// <summary>
        /// 选择位图模式
        /// </summary>
        /// <returns></returns>
        public byte[] SelectBitmapMode(byte m, byte nL, byte nH, byte[] data)
        {
            // The header is 5 bytes, and data is appended unchanged. The caller must make nL and
            // nH agree with data.Length, because the printer reads the count from nL and nH, not
            // from the array.
            int length = 5 + data.Length;
            byte[] result = new byte[length];
            result[0] = 0x1B;
            result[1] = 0x2A;
            result[2] = m;
            result[3] = nL;
            result[4] = nH;
            for (int i = 0; i < data.Length; i++)
            {
                result[5 + i] = data[i];

            }
            return result;
        }
        /// <summary>
        /// 选择下划线
        /// </summary>
        /// <returns></returns>
        public byte[] SelectUnderline(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x2D, n };
            return result;
        }
        /// <summary>
        /// 设置默认行间距
        /// </summary>
        /// <returns></returns>
        public byte[] SetDefaultRowSpace()
        {
            // This restores the default spacing after SetSpace. It takes no parameters.
            byte[] result = new byte[2] { 0x1B, 0x32 };
            return result;
        }
        /// <summary>
        /// 设置行间距
        /// </summary>
        /// <param name="n">点行(0-255)</param>
        /// <returns></returns>
        public byte[] SetSpace(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x33, n };
            return result;
        }

        /// <summary>
        /// 打印机头回原点
        /// </summary>
        /// <returns></returns>
        public byte[] PrinterHeadReturn()
        {
            byte[] result = new byte[2] { 0x1B, 0x3c };
            return result;
        }
        /// <summary>
        /// 取消用户自定义字符
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] CancelUserDefineCharSet(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x3F, n };
            return result;
        }
        /// <summary>
        /// 初始化打印机
        /// </summary>
        /// <returns></returns>
        public byte[] InitPrinter()
        {
            // This resets the printer's modes, such as bold and alignment, so it is normally sent
            // before any formatting commands.
            byte[] result = new byte[2] { 0x1B, 0x40 };
            return result;
        }
        /// <summary>
        /// 设置或取消水平制表位置(再有效的范围内最多可设置32个水平制表位)
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetHorizontalTabPosition(byte[] n)
        {
            //一个制表符,如果数值全为0，表示清楚制表符
            int length = 3 + n.Length;
            // The array is one byte longer than the 2-byte header plus n, and the final byte is
            // forced to 0x00 as a terminator. For example, three positions give a 6-byte command.
            byte[] result = new byte[length];
            result[0] = 0x1B;
            result[1] = 0x44;
            for (int i = 0; i < n.Length; i++)
            {
                result[2 + i] = n[i];
            }
            // The terminator is written after the copy loop, so it is always present. If n is
            // empty the result is 1B 44 00.
            result[length - 1] = 0x00;

            return result;
        }
        /// <summary>
        /// 选择或取消加粗模式
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetBold(byte n)
        {
            // The mode is switched by n. Print and PrintNewLine in GP7635 pass 1 for bold and 0
            // for normal.
            byte[] result = new byte[3] { 0x1B, 0x45, n };
            return result;
        }
        /// <summary>
        /// 选择或取消重影打印模式
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetOverlapping(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x47, n };
            return result;
        }
        /// <summary>
        /// 走纸到黑标处（只允许用到转换式黑标打印）
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] PaperSkipgPoint(byte n)
        {
            // Per the summary, this must only be used with converted black-mark printing.
            byte[] result = new byte[3] { 0x1B, 0x4A, n };
            return result;
        }
        /// <summary>
        /// 打印并反向走纸
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] PrintAndBackwardsPaper(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x4B, n };
            return result;
        }
        /// <summary>
        /// 选择字体
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SelectFont(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x4D, n };
            return result;
        }
        /// <summary>
        /// 选择国际字符集
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SelectNationalCharacterset(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x52, n };
            return result;
        }
        /// <summary>
        /// 设置单向打印
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetUnidirectionalPrint(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x55, n };
            return result;
        }
        /// <summary>
        /// 设定相对打印位置
        /// </summary>
        /// <param name="nL"></param>
        /// <param name="nH"></param>
        /// <returns></returns>
        public byte[] SelectRelationPrintPosition(byte nL, byte nH)
        {
            // The offset is sent as a low byte followed by a high byte, in the same way as
            // SetAbsolutePrintPosition.
            byte[] result = new byte[4] { 0x1B, 0x5C, nL, nH };
            return result;
        }
        /// <summary>
        /// 选择对齐模式
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] Align(byte n)
        {
            // The value of n selects the alignment. BoldCenterPrint in GP7635 passes 1.
            byte[] result = new byte[3] { 0x1B, 0x61, n };
            return result;
        }
        /// <summary>
        /// 设置编辑状态下按钮允许或禁止
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetButtonEnable(byte n)
        {
            // The first three bytes are fixed, and only the last byte carries the caller's value
            // of n.
            byte[] result = new byte[4] { 0x1B, 0x63, 0x35, 0x00 };
            result[3] = n;
            return result;
        }
        /// <summary>
        /// 打印并进纸n个字符行
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] PrintAndNChars(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x64, n };
            return result;
        }
        /// <summary>
        /// 走纸到剥离位置
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] ForwardsPapar(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x65, n };
            return result;
        }

        /// <summary>
        /// 产生一个钱箱脉冲(跨模块)
        /// </summary>
        /// <param name="m"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        public byte[] MoneyBox(byte m, byte t1, byte t2)
        {
            // The value of m selects the drawer connector, and t1 and t2 are the pulse timing
            // bytes. All three are passed through unchecked.
            byte[] result = new byte[5] { 0x1B, 0x70, m, t1, t2 };
            return result;
        }

        /// <summary>
        /// 选择打印颜色
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SelectPrintColor(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x72, n };
            return result;
        }
        /// <summary>
        /// 选择字符代码页
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SelectCharCode(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x74, n };
            return result;
        }
        /// <summary>
        /// 上下颠倒打印模式
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] Reversed(byte n)
        {
            byte[] result = new byte[3] { 0x1B, 0x7B, n };
            return result;
        }
        /// <summary>
        /// 下载位图
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        public byte[] DownloadBitmap(byte x, byte y, byte[] d)
        {
            // The header is 4 bytes with no length field, so d must already match the size given
            // by x and y. For example, d of 64 bytes gives a 68-byte command.
            int length = 4 + d.Length;
            byte[] result = new byte[length];
            result[0] = 0x1D;
            result[1] = 0x2A;
            result[2] = x;
            result[3] = y;
            for (int i = 0; i < d.Length; i++)
            {
                result[4 + i] = d[i];
            }
            return result;
        }
        /// <summary>
        /// 选择位图的十六进制倍数
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] Hex(byte pL, byte pH, byte n, byte m)
        {
            // This is a fixed 7-byte command. pL and pH are the low and high bytes of the
            // parameter length that follows.
            byte[] result = new byte[7] { 0x1D, 0x28, 0x41, pL, pH, n, m };
            return result;
        }
        /// <summary>
        /// 全切
        /// </summary>
        /// <returns></returns>
        public byte[] CutPaper(byte m)
        {
            // This overload sends the cut mode only. The two-byte overload adds a feed distance n
            // before the cut.
            byte[] result = new byte[3] { 0x1D, 0x56, m };
            return result;
        }
        /// <summary>
        /// 走纸距离，然后裁切
        /// </summary>
        /// <param name="m"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] CutPaper(byte m, byte n)
        {
            byte[] result = new byte[4] { 0x1D, 0x56, m, n };
            return result;
        }
        /// <summary>
        /// 开启自动状态处理器
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] OpenAutoStautsTran(byte n)
        {
            byte[] result = new byte[3] { 0x1D, 0x61, n };
            return result;
        }
        /// <summary>
        /// 传送状态
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] TransformStatus(byte n)
        {
            byte[] result = new byte[3] { 0x1D, 0x72, n };
            return result;
        }
        /// <summary>
        /// 联机恢复等待时间
        /// </summary>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        public byte[] OnlineRestoreTime(byte t1, byte t2)
        {
            // The third byte is fixed, and t1 and t2 replace the two placeholder zeros.
            byte[] result = new byte[5] { 0x1D, 0x7A, 0x30, 0x00, 0x00 };
            result[3] = t1;
            result[4] = t2;
            return result;
        }
        /// <summary>
        /// 打印位图
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] PrintBitmap(byte n)
        {
            // This prints a bitmap previously stored by DownloadBitmap. The value of n selects the
            // scaling mode.
            byte[] result = new byte[3] { 0x1D, 0x2F, n };
            return result;
        }
        /// <summary>
        /// 选择HRI字符的打印位置
        /// </summary>
        /// <returns></returns>
        public byte[] SelectHRIPrintPosition(byte n)
        {
            byte[] result = new byte[3] { 0x1D, 0x48, n };
            return result;
        }
        /// <summary>
        /// 设置左边界
        /// </summary>
        /// <returns></returns>
        public byte[] LeftMargin(byte nL, byte hL)
        {
            // The margin is sent as a 16-bit value, low byte first. For example, 64 dots are sent
            // as nL = 64 and hL = 0.
            byte[] result = new byte[4] { 0x1D, 0x4C, nL, hL };
            return result;
        }
        /// <summary>
        /// 设置打印区域宽度
        /// </summary>
        /// <returns></returns>
        public byte[] SetPrintAreaWidth(byte nL, byte hL)
        {
            byte[] result = new byte[4] { 0x1D, 0x57, nL, hL };
            return result;
        }
        /// <summary>
        /// 设置条码高度
        /// </summary>
        /// <returns></returns>
        public byte[] SetBarCodeHeight(byte n)
        {
            byte[] result = new byte[3] { 0x1D, 0x68, n };
            return result;
        }
        /// <summary>
        /// 打印条码
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] PrintBarCode(byte m, byte[] d)
        {
            // The length reserves one extra byte after m and d for the terminating 0x00. For
            // example, five data bytes give 3 + 5 + 1 = 9 bytes.
            int length = 4 + d.Length;
            byte[] result = new byte[length];
            result[0] = 0x1D;
            result[1] = 0x6B;
            result[2] = m;
            for (int i = 0; i < d.Length; i++)
            {
                result[3 + i] = d[i];
            }
            // The terminator is written after the data. If d is empty the command is 1D 6B m 00.
            result[length - 1] = 0x00;

            return result;
        }
        /// <summary>
        /// 打印位光栅图像
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] PrintRasterBitmap(byte m, byte xL, byte xH, byte yL, byte yH, byte[] d)
        {

            // The header is 8 bytes, with width xL/xH and height yL/yH sent low byte first. The
            // image bytes d must match those sizes, because no check is made here.
            int length = 8 + d.Length;
            byte[] result = new byte[length];
            result[0] = 0x1D;
            result[1] = 0x76;
            // This fixed byte follows the command prefix and is not a caller parameter.
            result[2] = 0x30;
            result[3] = m;
            result[4] = xL;
            result[5] = xH;
            result[6] = yL;
            result[7] = yH;
            for (int i = 0; i < d.Length; i++)
            {
                result[8 + i] = d[i];
            }

            return result;
        }
        /// <summary>
        /// 设置条码宽度
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetBarCodeWidth(byte n)
        {
            byte[] result = new byte[3] { 0x1D, 0x77, n };
            return result;
        }
        /// <summary>
        /// 设置选择汉字打印模式
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetChineseCharMode(byte n)
        {
            // This affects only Chinese characters. Non-Chinese characters use
            // SetAllCharSetPrintMode instead.
            byte[] result = new byte[3] { 0x1C, 0x21, n };
            return result;
        }
        /// <summary>
        /// 选择双进制打印方式
        /// </summary>
        /// <returns></returns>
        public byte[] ChinesePrint()
        {
            byte[] result = new byte[2] { 0x1C, 0x26 };
            return result;
        }
        /// <summary>
        /// 设置/取消汉字下划线
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] ChineseUnderLine(byte n)
        {
            byte[] result = new byte[3] { 0x1C, 0x2D, n };
            return result;
        }
        /// <summary>
        /// 取消双进制打印方式
        /// </summary>
        /// <returns></returns>
        public byte[] CancelChinesePrint()
        {
            byte[] result = new byte[2] { 0x1C, 0x2E };
            return result;
        }
        /// <summary>
        /// 自定义汉字集(只定义一个码即可)
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        public byte[] UserDefineChinese(byte c1, byte c2, byte[] d)
        {
            // The header is 4 bytes, and the glyph bytes d follow unchanged. A null d throws a
            // NullReferenceException.
            int length = 4 + d.Length;
            byte[] result = new byte[length];
            result[0] = 0x1C;
            result[1] = 0x32;
            result[2] = c1;
            result[3] = c2;
            for (int i = 0; i < d.Length; i++)
            {
                result[i + 4] = d[i];
            }
            return result;
        }
        /// <summary>
        /// 取消用户自定义汉字编码
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        public byte[] CancelUserDefineChinese(byte c1, byte c2)
        {
            // Both code bytes c1 and c2 are passed through as given.
            byte[] result = new byte[4] { 0x1C, 0x2F, c1, c2 };
            return result;
        }
        /// <summary>
        /// 设置全角字符空间
        /// </summary>
        /// <param name="n1"></param>
        /// <param name="n2"></param>
        /// <returns></returns>
        public byte[] SetFull_WidthSpace(byte n1,byte n2)
        {
            byte[] result = new byte[4] { 0x1C, 0x53, n1, n2 };
            return result;
        }
        /// <summary>
        /// 设置四倍汉字打印模式
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetFourfoldChinesePrint(byte n)
        {
            byte[] result = new byte[3] { 0x1C, 0x57, n };
            return result;
        }
        /// <summary>
        /// 设置黑标偏移
        /// </summary>
        /// <returns></returns>
        public byte[] SetBlackLabelOffSet(byte pL, byte pH,byte a,byte m,byte nL,byte nH)
        {
            // pL and pH give the parameter length, and nL and nH give the offset, sent low byte
            // first.
            byte[] result = new byte[9] { 0x1D, 0x28, 0x2E, pL, pH, a, m, nL, nH };
            return result;
        }
        /// <summary>
        /// 设置转换式黑标打印开始
        /// </summary>
        /// <returns></returns>
        public byte[] SetBlackLableToPrintBegin()
        {
            byte[] result = new byte[2] { 0x1C, 0x0C };
            return result;
        }

        /// <summary>
        /// 设置反向走纸距离
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public byte[] SetReturnPaperLength(byte n)
        {
            // The value of n is used later by PrintAndBackwardsPaper.
            byte[] result = new byte[3]{0x1B,0x5E,n};
            return result;
        }
        /// <summary>
        /// 设置单据长度
        /// </summary>
        /// <param name="nL"></param>
        /// <param name="nH"></param>
        /// <returns></returns>
        public byte[] SetBillLenght(byte nL,byte nH)
        {
            // The bill length is sent low byte first. For example, 600 is sent as nL = 88 and nH =
            // 2.
            byte[] result = new byte[4] { 0x1B, 0x7E ,nL,nH};
            return result;
        }

        /// <summary>
        /// 走纸到单据尾部预留出撕纸位
        /// </summary>
        /// <returns></returns>
        public byte[] FormfeedToBillTail()
        {
            byte[] result = new byte[2] { 0x1B, 0x7F };
            return result;
        }
        /// <summary>
        /// 初始化并设置打印头到单据一行开始
        /// </summary>
        /// <returns></returns>
        public byte[] PrinterHeaderResetAndToBegin()
        {
            byte[] result = new byte[2] { 0x1D, 0x3C };
            return result;
        }
        /// <summary>
        /// 打印开始代码
        /// </summary>
        /// <returns></returns>
        public byte[] PrintStartCode()
        {
            // This command is paired with PrintEndCode, so both should bracket the same print job.
            byte[] result = new byte[2] { 0x1B, 0xE9 };
            return result;
        }
        /// <summary>
        /// 打印结束代码
        /// </summary>
        /// <returns></returns>
        public byte[] PrintEndCode()
        {
            byte[] result = new byte[2] { 0x1B, 0x7D };
            return result;
        }
        #endregion

    }
}
