/*
 * Stand-in for RichEdit's OLE Text Object Model, which Mono's RichTextBox lacks. It works on the
 * RichTextBox itself: Range(start, end).Font.ForeColor recolours that text; Freeze/Unfreeze keep
 * the caret and selection where they were, and as RichEdit does, a ForeColor given to the control
 * while frozen recolours all of its text (Mono's RichTextBox only makes it the default for new
 * text). Undo/Redo(tomSuspend) .. (tomResume) ask that the recolouring stay out of the undo
 * history; Mono records no formatting there, so they have nothing to do.
 */
using System.Drawing;
using System.Windows.Forms;

namespace StNotepad
{
    internal class TextObjectModel : IRichEditOle, ITextDocument
    {
        internal const int tomSuspend = -9999995;
        internal const int tomResume = -9999994;

        private readonly RichTextBox box;
        private int freezeCount;
        private int frozenStart, frozenLength;
        private Color frozenForeColor;

        public TextObjectModel(RichTextBox box)
        {
            this.box = box;
        }

        public int Freeze()
        {
            if (freezeCount++ == 0)
            {
                frozenStart = box.SelectionStart;
                frozenLength = box.SelectionLength;
                frozenForeColor = box.ForeColor;
            }
            return freezeCount;
        }

        public int Unfreeze()
        {
            if (freezeCount > 0 && --freezeCount == 0)
            {
                if (box.ForeColor != frozenForeColor)
                {
                    box.SelectAll();
                    box.SelectionColor = box.ForeColor;
                }
                box.Select(frozenStart, frozenLength);
            }
            return freezeCount;
        }

        public int Undo(int count)
        {
            return 0;
        }

        public int Redo(int count)
        {
            return 0;
        }

        public ITextRange Range(int cpActive, int cpAnchor)
        {
            return new TextRange(box, cpActive, cpAnchor);
        }

        private class TextRange : ITextRange, ITextFont
        {
            private readonly RichTextBox box;
            private readonly int start, end;

            public TextRange(RichTextBox box, int cpActive, int cpAnchor)
            {
                this.box = box;
                int length = box.TextLength;
                start = System.Math.Max(0, System.Math.Min(System.Math.Min(cpActive, cpAnchor), length));
                end = System.Math.Max(0, System.Math.Min(System.Math.Max(cpActive, cpAnchor), length));
            }

            public ITextFont Font
            {
                get { return this; }
            }

            /// <summary>Recolours the range; the value is a COLORREF (0x00BBGGRR).</summary>
            public int ForeColor
            {
                set
                {
                    int selectionStart = box.SelectionStart, selectionLength = box.SelectionLength;
                    box.Select(start, end - start);
                    box.SelectionColor = Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF);
                    box.Select(selectionStart, selectionLength);
                }
            }
        }
    }
}
