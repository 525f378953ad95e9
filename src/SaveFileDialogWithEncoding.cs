/*
 * The File > Save As dialog with an encoding choice. It wraps the ordinary SaveFileDialog and
 * carries the choice in the "Files of type" list: each file type of Filter is offered once per
 * encoding (ANSI, UTF-8, Unicode, Unicode big endian). After OK, FileName is the chosen file and
 * EncodingType the chosen encoding; the next showing starts from the same choice.
 */
using System.Text;
using System.Windows.Forms;

namespace StNotepad
{
    internal class SaveFileDialogWithEncoding
    {
        private static readonly string[] encodingNames = { "ANSI", "UTF-8", "Unicode", "Unicode big endian" };
        private static readonly Encoding[] encodings = { Encoding.Default, Encoding.UTF8, Encoding.Unicode, Encoding.BigEndianUnicode };

        private readonly SaveFileDialog dialog = new SaveFileDialog();

        public string FileName = string.Empty;
        public string DefaultExt = string.Empty;
        public string Filter = string.Empty;
        public Encoding EncodingType = Encoding.Default;

        public DialogResult ShowDialog()
        {
            dialog.DefaultExt = DefaultExt;
            dialog.Filter = FilterWithEncodings(Filter, encodingNames);
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                FileName = dialog.FileName;
                EncodingType = encodings[(dialog.FilterIndex - 1) % encodings.Length];
            }
            return result;
        }

        /// <summary>
        /// Repeats every "name|pattern" pair of a filter once per encoding, as "name - encoding|pattern",
        /// so that filter index i (from 1) stands for encoding (i - 1) % encodingNames.Length.
        /// </summary>
        internal static string FilterWithEncodings(string filter, string[] encodingNames)
        {
            string[] parts = filter.Split('|');
            StringBuilder result = new StringBuilder();
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                foreach (string name in encodingNames)
                {
                    if (result.Length > 0)
                        result.Append('|');
                    result.Append(parts[i].Trim()).Append(" - ").Append(name).Append('|').Append(parts[i + 1].Trim());
                }
            }
            return result.ToString();
        }
    }
}
