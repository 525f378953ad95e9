/*
 * The File > Open dialog with an encoding choice. It wraps the ordinary OpenFileDialog and carries
 * the choice in the "Files of type" list: each file type is offered once with the encoding
 * detected from the file's byte-order mark and once per fixed encoding (ANSI, UTF-8, Unicode,
 * Unicode big endian). After OK, FileName is the chosen file and EncodingType the chosen encoding.
 * GetFileEncoding reads a file's byte-order mark.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace StNotepad
{
    internal class OpenFileDialogWithEncoding
    {
        // The choices of the "Files of type" list: the detected one first, then the fixed ones.
        private static readonly string[] encodingNames = { "detected encoding", "ANSI", "UTF-8", "Unicode", "Unicode big endian" };
        private static readonly Encoding[] encodings = { null, Encoding.Default, Encoding.UTF8, Encoding.Unicode, Encoding.BigEndianUnicode };

        private readonly OpenFileDialog dialog = new OpenFileDialog();

        public string FileName = string.Empty;
        public Encoding EncodingType = Encoding.Default;

        public OpenFileDialogWithEncoding()
        {
            dialog.Filter = SaveFileDialogWithEncoding.FilterWithEncodings("Text Files (*.txt)|*.txt|All Files (*.*)|*.*", encodingNames);
            dialog.FilterIndex = 1;
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult result = dialog.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                FileName = dialog.FileName;
                EncodingType = encodings[(dialog.FilterIndex - 1) % encodings.Length] ?? GetFileEncoding(FileName);
            }
            return result;
        }

        /// <summary>The encoding the file's byte-order mark names; ANSI (Encoding.Default) without one.</summary>
        public static Encoding GetFileEncoding(string path)
        {
            byte[] bom = new byte[3];
            int count;
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                count = stream.Read(bom, 0, 3);

            if (count >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF)
                return Encoding.UTF8;
            if (count >= 2 && bom[0] == 0xFF && bom[1] == 0xFE)
                return Encoding.Unicode;
            if (count >= 2 && bom[0] == 0xFE && bom[1] == 0xFF)
                return Encoding.BigEndianUnicode;
            return Encoding.Default;
        }
    }
}
