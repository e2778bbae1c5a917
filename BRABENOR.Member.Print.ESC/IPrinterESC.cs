namespace BRABENOR.Member.Print.ESC
{
    /// <summary>
    /// A receipt printer as callers see it: each method returns the finished bytes of text and
    /// formatting, and nothing is sent here.
    /// </summary>
    public interface IPrinterESC
    {
        /// <summary>
        /// The text alone, encoded with Common.Encoding; the printer's current modes stay in effect.
        /// </summary>
        byte[] Print(string Text);

        /// <summary>
        /// Bold and alignment commands, then the text.
        /// </summary>
        byte[] Print(string Text, int Bold, int Align);

        /// <summary>
        /// The text bold and centred.
        /// </summary>
        byte[] BoldCenterPrint(string Text);

        /// <summary>
        /// Bold and alignment commands, the text, then a line feed.
        /// </summary>
        byte[] PrintNewLine(string Text, int Bold, int Align);

        /// <summary>
        /// The text as a plain, left-aligned line, then a line feed.
        /// </summary>
        byte[] PrintNewLine(string Text);

        /// <summary>
        /// A line feed alone.
        /// </summary>
        byte[] NewLine();
    }
}
