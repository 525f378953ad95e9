// TEMPORARY compile skeleton for the file, print and small dialogs; replaced by the real files.
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace StNotepad {
 internal class Goto : SemitransparentForm.StForm { internal NumericUpDown tbLineNumber = new NumericUpDown(); public Goto(SemitransparentForm.StForm owner) {} internal void SetCornerRadius(int v){} internal void SetFontColor(Color c){} internal void SetControlBoxHeight(int v){} }
 internal class Aboutme : SemitransparentForm.StForm {}
 internal class OpenFileDialogWithEncoding { public string FileName; public Encoding EncodingType; public DialogResult ShowDialog(IWin32Window o) { return DialogResult.Cancel; } public static Encoding GetFileEncoding(string p) { return Encoding.Default; } }
 internal class SaveFileDialogWithEncoding { public string FileName, DefaultExt, Filter; public Encoding EncodingType; public DialogResult ShowDialog() { return DialogResult.Cancel; } }
 internal class FileWatcherClass : IDisposable { public delegate void FileChange(object sender, FileSystemEventArgs e); public event FileChange OnFileChange; public bool EnableWatcher; public FileWatcherClass(string p) {} public void Dispose() {} }
 internal class MultipadPrintDocument : System.Drawing.Printing.PrintDocument { public string Text; public Font Font; }
}
