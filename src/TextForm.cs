namespace ELVELIA
{
    /// <summary>
    /// Shows a block of text (a telnet log, a log file) in the editor window. LF and CRLF line
    /// ends both split into lines.
    /// </summary>
    public class TextForm : TextEditForm
    {
        public TextForm(string text)
        {
            EditorTextCRLF = text;
        }
    }
}
