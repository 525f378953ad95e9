/*
 * The document that File > Print, Print Preview and Page Setup use: it prints Text in Font inside
 * the page's margins. Lines keep their breaks (empty lines too), a line wider than the margins is
 * wrapped at word boundaries (a word wider than a whole line is cut), and as many pages are
 * printed as the lines need. Every new print or preview starts again from the first line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace StNotepad
{
    internal class MultipadPrintDocument : PrintDocument
    {
        public string Text = string.Empty;
        public Font Font;

        // The printed lines, wrapped to the margins on the first page; the next one to print.
        private List<string> printLines;
        private int nextLine;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            printLines = null;
            nextLine = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Font font = Font;

            // The area inside the margins of the page as it is printed, in hundredths of an inch.
            // This is e.MarginBounds; it is worked out from the page settings because Mono's
            // MarginBounds keeps the portrait origin on a landscape page.
            PageSettings page = e.PageSettings;
            int pageWidth = page.Landscape ? page.PaperSize.Height : page.PaperSize.Width;
            int pageHeight = page.Landscape ? page.PaperSize.Width : page.PaperSize.Height;
            Rectangle m = new Rectangle(page.Margins.Left, page.Margins.Top,
                pageWidth - page.Margins.Left - page.Margins.Right, pageHeight - page.Margins.Top - page.Margins.Bottom);

            // On paper the page is laid out in points: Mono measures and draws printer text in
            // points whatever the page unit says. The preview's page image keeps hundredths of
            // an inch, as Mono's preview draws it.
            float scale = 1f;
            if (PrintController == null || !PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                scale = 0.72f;
            }
            RectangleF margins = new RectangleF(m.X * scale, m.Y * scale, m.Width * scale, m.Height * scale);

            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                if (printLines == null)
                    printLines = WrapLines(e.Graphics, font, format, margins.Width);

                float lineHeight = font.GetHeight(e.Graphics);
                int linesPerPage = Math.Max(1, (int)(margins.Height / lineHeight));
                for (int i = 0; i < linesPerPage && nextLine < printLines.Count; i++, nextLine++)
                    e.Graphics.DrawString(printLines[nextLine], font, Brushes.Black, margins.Left, margins.Top + i * lineHeight, format);
            }
            e.HasMorePages = nextLine < printLines.Count;
        }

        /// <summary>Splits Text into its lines and wraps each one to the given width.</summary>
        private List<string> WrapLines(Graphics graphics, Font font, StringFormat format, float width)
        {
            List<string> lines = new List<string>();
            string text = Text.Replace("\r\n", "\n").Replace("\t", "    ");
            foreach (string line in text.Split('\n'))
            {
                string rest = line;
                while (rest.Length > 1 && Width(graphics, rest, font, format) > width)
                {
                    // The longest start that fits (at least one character), then back to its last space.
                    int low = 1, high = rest.Length - 1;
                    while (low < high)
                    {
                        int middle = (low + high + 1) / 2;
                        if (Width(graphics, rest.Substring(0, middle), font, format) <= width)
                            low = middle;
                        else
                            high = middle - 1;
                    }
                    int cut = rest[low] == ' ' ? low : rest.LastIndexOf(' ', low - 1) + 1;
                    if (cut <= 0 || rest.Substring(0, cut).Trim().Length == 0)
                        cut = low;
                    lines.Add(rest.Substring(0, cut).TrimEnd(' '));
                    rest = rest.Substring(cut).TrimStart(' ');
                }
                lines.Add(rest);
            }
            return lines;
        }

        private static float Width(Graphics graphics, string s, Font font, StringFormat format)
        {
            return s.Length == 0 ? 0 : graphics.MeasureString(s, font, PointF.Empty, format).Width;
        }
    }
}
