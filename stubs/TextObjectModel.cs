/*
 * Stand-in for RichEdit's OLE Text Object Model, which Mono's RichTextBox lacks. It works on the
 * RichTextBox itself: Range(start, end).Font.ForeColor recolours that text, and as RichEdit does,
 * a ForeColor given to the control between Freeze and Unfreeze recolours all of its text (Mono's
 * RichTextBox only makes it the default for new text). The recolouring selects the text and puts
 * the selection back without raising SelectionChanged, and gives the caret back the format that
 * typed text takes while that format still ends at the caret (Mono's Select takes it from the text
 * before the caret, at a line's end from the text before that), since the real model leaves both
 * alone. Text on one row that has the colour already is not formatted again: in wrapped lines,
 * Mono's formatting rewraps the rows, which puts the caret on the format before it and leaves
 * empty pieces of the colour behind that typed text takes once all text is deleted. (Mono's
 * SelectionColor reads a range over several rows wrongly, so such a range is always recoloured.)
 * Undo/Redo(tomSuspend) .. (tomResume) ask that the recolouring stay out of the undo history;
 * Mono records no formatting there, so they have nothing to do.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace StNotepad
{
    internal class TextObjectModel : IRichEditOle, ITextDocument
    {
        private static readonly PropertyInfo eventsProperty = typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly object selectionChangedKey = typeof(RichTextBox).GetField("SelectionChangedEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        private static readonly FieldInfo documentField = typeof(TextBoxBase).GetField("document", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly PropertyInfo caretTagProperty = documentField.FieldType.GetProperty("CaretTag", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly PropertyInfo caretPositionProperty = documentField.FieldType.GetProperty("CaretPosition", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly PropertyInfo tagEndProperty = caretTagProperty.PropertyType.GetProperty("End");

        private readonly RichTextBox box;
        private int freezeCount;
        private Color frozenForeColor;

        public TextObjectModel(RichTextBox box)
        {
            this.box = box;
        }

        public int Freeze()
        {
            if (freezeCount++ == 0)
                frozenForeColor = box.ForeColor;
            return freezeCount;
        }

        public int Unfreeze()
        {
            if (freezeCount > 0 && --freezeCount == 0 && box.ForeColor != frozenForeColor)
                Recolour(box, 0, box.TextLength, box.ForeColor);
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

        private static void Recolour(RichTextBox box, int start, int end, Color color)
        {
            EventHandlerList events = (EventHandlerList)eventsProperty.GetValue(box, null);
            Delegate selectionChanged = events[selectionChangedKey];
            events.RemoveHandler(selectionChangedKey, selectionChanged);
            int selectionStart = box.SelectionStart, selectionLength = box.SelectionLength;
            object document = documentField.GetValue(box), caretTag = caretTagProperty.GetValue(document, null);
            try
            {
                box.Select(start, end - start);
                if (box.GetLineFromCharIndex(start) != box.GetLineFromCharIndex(end) || box.SelectionColor.ToArgb() != color.ToArgb())
                    box.SelectionColor = color;
                box.Select(selectionStart, selectionLength);
                if ((int)tagEndProperty.GetValue(caretTag, null) - 1 == (int)caretPositionProperty.GetValue(document, null))
                    caretTagProperty.SetValue(document, caretTag, null);
            }
            finally
            {
                events.AddHandler(selectionChangedKey, selectionChanged);
            }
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
                set { Recolour(box, start, end, Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF)); }
            }
        }
    }
}
