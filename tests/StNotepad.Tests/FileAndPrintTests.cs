// File > Open/Save/Save As with their encodings, the reload prompt of a file changed on disk, and
// the printed pages, all through the main window's own handlers. The print test needs a printer
// (the CUPS PDF printer): Mono's print preview refuses to run without one.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace StNotepad.Tests
{
    public class FileAndPrintTests
    {
        /// <summary>
        /// The Guid makes each temporary file name unique, so tests never share a file.
        /// </summary>
        private static string TempFile(byte[] bytes)
        {
            string path = Path.Combine(Path.GetTempPath(), "stnotepad-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// Yields every descendant depth first, each control before its own children.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in All(control))
                    yield return child;
            }
        }

        /// <summary>
        /// Answers Mono's file dialog: goes to the file's folder (as a double-click on a folder
        /// does; the folder the dialog remembers may be gone), picks the file type whose name ends
        /// so, types the name, clicks the button.
        /// </summary>
        private static Action<Form> FileDialog(string fileName, string typeEnding, string button)
        {
            return form =>
            {
                // The file view is found by its Mono type name and ChangeDirectory is invoked by
                // reflection; the type box is the combo box with an item ending in typeEnding, and
                // the name box is the other combo box that can be typed in.
                Control view = All(form).First(c => c.GetType().Name == "MWFFileView");
                view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) })
                    .Invoke(view, new object[] { null, Path.GetDirectoryName(fileName) });
                ComboBox[] boxes = All(form).OfType<ComboBox>().ToArray();
                ComboBox type = boxes.First(b => b.Items.Cast<object>().Any(i => i.ToString().EndsWith(typeEnding)));
                type.SelectedIndex = type.Items.Cast<object>().ToList().FindIndex(i => i.ToString().EndsWith(typeEnding));
                boxes.First(b => b != type && b.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                // Buttons are matched by their text without the & of the access key.
                All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
        }

        [Theory]
        [InlineData("UTF-8", new byte[] { 0xEF, 0xBB, 0xBF })]
        [InlineData("Unicode", new byte[] { 0xFF, 0xFE })]
        [InlineData("Unicode big endian", new byte[] { 0xFE, 0xFF })]
        [InlineData("ANSI", new byte[0])]
        public void SaveAsWritesTheChosenEncodingAndOpenDetectsIt(string encodingName, byte[] bom)
        {
            string path = Path.Combine(Path.GetTempPath(), "stnotepad-" + Guid.NewGuid().ToString("N") + ".txt");
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "h\u00e9llo\nw\u00f6rld";
            using (new ModalAnswerer(FileDialog(path, "Text File - " + encodingName, "Save")))
                Notepad.Call(form, "saveAsItem_Click", null, EventArgs.Empty);
            form.textnotepad.Text += "!";
            Notepad.Call(form, "saveItem_Click", null, EventArgs.Empty);
            Assert.Equal(bom, File.ReadAllBytes(path).Take(bom.Length).ToArray());

            form.textnotepad.Text = "";
            // The box is left empty and unmodified, and the open must bring back the saved text
            // with its "!".
            form.textnotepad.Modified = false;
            using (new ModalAnswerer(FileDialog(path, "detected encoding", "Open")))
                Notepad.Call(form, "openItem_Click", null, EventArgs.Empty);
            Assert.Equal("h\u00e9llo\nw\u00f6rld!", form.textnotepad.Text);
            Encoding expected = encodingName == "UTF-8" ? Encoding.UTF8 : encodingName == "Unicode" ? Encoding.Unicode
                : encodingName == "ANSI" ? Encoding.Default : Encoding.BigEndianUnicode;
            // The encoding detected on opening is kept in the form's field; ANSI maps to
            // Encoding.Default.
            Assert.Equal(expected, Notepad.Get<Encoding>(form, "defENCODING"));
            Notepad.Quit(form);
            File.Delete(path);
        }

        [Fact]
        public void SaveKeepsTheOpenedFilesEncodingWithoutAReloadPrompt()
        {
            // FE FF marks UTF-16 big endian, followed by "a" as 00 61.
            string path = TempFile(new byte[] { 0xFE, 0xFF, 0, (byte)'a' });
            StNotepadForm form = Notepad.Start();
            Notepad.Call(form, "openFile", path);
            form.textnotepad.Text = "ab";
            Notepad.Call(form, "saveItem_Click", null, EventArgs.Empty);
            // After the pump the form must not count its own save as a change made on disk.
            Notepad.Pump(1000);
            // The save keeps the mark and the encoding: "ab" becomes 00 61 00 62.
            Assert.Equal(new byte[] { 0xFE, 0xFF, 0, (byte)'a', 0, (byte)'b' }, File.ReadAllBytes(path));
            Assert.False(Notepad.Get<bool>(form, "isFileModifed"));
            Notepad.Quit(form);
            File.Delete(path);
        }

        [Fact]
        public void AFileChangedOnDiskIsReloadedOnTheNextActivationIfTheUserSaysYes()
        {
            // Opened as Unicode big endian without a byte-order mark: the reload keeps that encoding.
            string path = TempFile(Encoding.BigEndianUnicode.GetBytes("old"));
            using (new TrialRecord(null))
            {
                StNotepadForm form = Notepad.Start();
                using (new ModalAnswerer(FileDialog(path, "Unicode big endian", "Open")))
                    Notepad.Call(form, "openItem_Click", null, EventArgs.Empty);
                Assert.Equal("old", form.textnotepad.Text);
                File.WriteAllBytes(path, Encoding.BigEndianUnicode.GetBytes("new text"));
                // Rewrites the file behind the form's back and pumps so the change can be noticed
                // before the window is activated.
                Notepad.Pump(1000);
                using (ModalAnswerer boxes = new ModalAnswerer("Yes"))
                {
                    Notepad.Call(form, "StNotepadForm_Activated", form, EventArgs.Empty);
                    Notepad.Pump(500);
                    // Exactly one box is shown, answered Yes, and the reload uses the encoding
                    // chosen on opening.
                    Assert.Contains("modified outside this editor", boxes.Seen.Single());
                }
                Assert.Equal("new text", form.textnotepad.Text);
                using (ModalAnswerer boxes = new ModalAnswerer())
                {
                    Notepad.Call(form, "StNotepadForm_Activated", form, EventArgs.Empty);
                    // A second activation asks nothing: the change was handled by the reload.
                    Assert.Empty(boxes.Seen);
                }
                Notepad.Quit(form);
            }
            File.Delete(path);
        }

        [Fact]
        public void PrintWrapsLongLinesKeepsEmptyLinesAndStartsOverOnEachPrint()
        {
            StNotepadForm form = Notepad.Start();
            // Forty words "word000" to "word039" of seven characters joined by blanks make a
            // 319-character line.
            string longLine = string.Join(" ", Enumerable.Range(0, 40).Select(i => "word" + i.ToString("000")));
            form.textnotepad.Text = "first\n\n" + longLine + "\n" + string.Join("\n", Enumerable.Range(1, 117).Select(i => "line " + i));
            using (new ModalAnswerer())
                Notepad.Call(form, "pagesetupItem_Click", null, EventArgs.Empty);
            MultipadPrintDocument document = Notepad.Get<MultipadPrintDocument>(form, "MyDoc");

            int[] pages = new int[2];
            for (int run = 0; run < 2; run++)
            {
                // The second run moves the top margin from 100 to 300, leaving less room per page,
                // so it must need more pages.
                document.DefaultPageSettings.Margins = new Margins(100, 100, 100 + 200 * run, 100);
                PreviewPrintController preview = new PreviewPrintController();
                document.PrintController = preview;
                document.Print();
                // The preview controller renders the pages instead of printing, and its page info
                // counts them.
                pages[run] = preview.GetPreviewPageInfo().Length;
            }
            List<string> lines = Notepad.Get<List<string>>(document, "printLines");
            Assert.Equal("first", lines[0]);
            Assert.Equal("", lines[1]);
            // Every line beyond the 120 is a wrapped piece of the long line; rejoined with blanks
            // they must give the line back, which holds only if the second print rebuilt the list
            // instead of adding to it.
            int pieces = lines.Count - 120;
            Assert.True(pieces >= 1, "the 300-character line is wrapped");
            Assert.Equal(longLine, string.Join(" ", lines.Skip(2).Take(pieces + 1)));
            Assert.Equal("line 117", lines.Last());
            Assert.True(pages[0] >= 2 && pages[1] > pages[0], "pages: " + pages[0] + ", then " + pages[1] + " with a larger top margin");
            Notepad.Quit(form);
        }

        [Fact]
        public void PrintAfterAPreviewSendsThePagesToThePrinter()
        {
            // The CUPS PDF printer writes its files to the PDF folder in the home directory.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            Directory.CreateDirectory(folder);
            DateTime before = DateTime.Now;
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = string.Join("\n", Enumerable.Range(1, 120).Select(i => "line " + i));
            using (new ModalAnswerer())
                Notepad.Call(form, "printpreviewItem_Click", null, EventArgs.Empty);
            // Clicks Print, or OK, in the print dialog, whichever button it has.
            Action<Form> print = dialog => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Print" || b.Text == "OK").PerformClick();
            using (new ModalAnswerer(print))
                Notepad.Call(form, "printItem_Click", null, EventArgs.Empty);
            Notepad.Quit(form);

            string pdf = null;
            // Waits up to 60 × 0.5 s = 30 s for a non-empty PDF written since the test began, then
            // one more second before reading it.
            for (int wait = 0; wait < 60 && pdf == null; wait++)
            {
                System.Threading.Thread.Sleep(500);
                pdf = Directory.GetFiles(folder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= before && new FileInfo(f).Length > 0);
            }
            Assert.NotNull(pdf);
            System.Threading.Thread.Sleep(1000);
            string content = Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
            // Counts page objects: "/Type /Page" not followed by "s", which leaves out the /Pages
            // tree; 120 lines must fill at least two pages.
            Assert.True(System.Text.RegularExpressions.Regex.Matches(content, @"/Type\s*/Page[^s]").Count >= 2);
        }
    }
}
