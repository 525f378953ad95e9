/*
 * StMenuStrip: the window's menu bar. With ClickThrough a click on the menu of an inactive window
 * both activates the window and opens the menu (the activating click is not swallowed); with
 * SuppressHighlighting the items do not light up under the mouse while the window is inactive.
 * Its background is transparent, so the window's background brush shows behind it, and its
 * drop-down menus are drawn by its Renderer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SemitransparentForm
{
    public class StMenuStrip : MenuStrip
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        public StMenuStrip()
        {
            // See-through: the window's background shows behind the menu (and repaints it).
            ((Control)this).BackColor = Color.Transparent;
            // The bar is as high as the window sets it (Menu Height), not its items plus padding.
            AutoSize = false;
        }

        [DefaultValue(false)]
        public bool ClickThrough { get; set; }

        [DefaultValue(false)]
        public bool SuppressHighlighting { get; set; }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            HandOnRenderer(e.Item);
        }

        private void HandOnRenderer(ToolStripItem item)
        {
            ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
            if (dropDownItem == null)
                return;
            dropDownItem.DropDownOpening -= new EventHandler(DropDownOpening);
            dropDownItem.DropDownOpening += new EventHandler(DropDownOpening);
        }

        /// <summary>
        /// Mono's drop-down menus do not take their menu bar's renderer (as .NET's do): a menu
        /// gets it as it opens, and so do its submenus in turn.
        /// </summary>
        private void DropDownOpening(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = (ToolStripDropDownItem)sender;
            if (item.DropDown.Renderer != Renderer)
                item.DropDown.Renderer = Renderer;
            foreach (ToolStripItem child in item.DropDownItems)
                HandOnRenderer(child);
        }

        protected override void WndProc(ref Message m)
        {
            if (SuppressHighlighting && TopLevelControl != null && !TopLevelControl.ContainsFocus)
            {
                if (m.Msg == WM_MOUSEMOVE)
                    return;
                if (m.Msg == WM_LBUTTONDOWN)
                {
                    // The moves were held back, so let the strip see which item is under the click.
                    Message move = Message.Create(m.HWnd, WM_MOUSEMOVE, IntPtr.Zero, m.LParam);
                    base.WndProc(ref move);
                }
            }
            base.WndProc(ref m);
            if (m.Msg == WM_MOUSEACTIVATE && ClickThrough && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
                m.Result = (IntPtr)MA_ACTIVATE;
        }
    }
}
