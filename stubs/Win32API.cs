/*
 * Stand-in for the Windows user32/dwmapi calls the program makes. Mono has no user32 to send
 * messages with, so each call is done through WinForms here: focus and controls through
 * Control.FromHandle, the clipboard through Clipboard, and a message through the control's own
 * WndProc. EM_GETOLEINTERFACE on a RichTextBox hands out the TextObjectModel stand-in.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace StNotepad
{
    internal static class Win32API
    {
        public const int WM_CLOSE = 0x0010;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_MOUSELEAVE = 0x02A3;

        public enum WM : uint
        {
            MOUSEMOVE = 0x0200,
            LBUTTONDOWN = 0x0201,
            LBUTTONUP = 0x0202,
            EM_GETOLEINTERFACE = 0x0400 + 60
        }

        private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public static IntPtr MakeLParam(Point point)
        {
            return new IntPtr((point.Y << 16) | (point.X & 0xFFFF));
        }

        public static Point MakeLParmToPoint(IntPtr lParam)
        {
            int value = lParam.ToInt32();
            return new Point((short)(value & 0xFFFF), (short)(value >> 16));
        }

        /// <summary>Mouse messages here never come from a touch screen.</summary>
        public static bool IsTouchInput()
        {
            return false;
        }

        /// <summary>No desktop compositor answers here, so composition is off.</summary>
        public static int DwmIsCompositionEnabled(ref int enabled)
        {
            enabled = 0;
            return 0;
        }

        public static int SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(hWnd);
            // A handle that is not a WinForms control gives 0 here, whereas the real SendMessage
            // delivers the message to any window.
            if (control == null)
                return 0;
            if (msg == (uint)WM.EM_GETOLEINTERFACE)
            {
                RichTextBox box = control as RichTextBox;
                if (box == null)
                    return 0;
                Marshal.WriteIntPtr(lParam, Marshal.GetIUnknownForObject(new TextObjectModel(box)));
                return 1;
            }
            // WM_LBUTTONDOWN means the left button is down; Mono reads the button from wParam.
            if (msg == WM_LBUTTONDOWN)
                wParam = new IntPtr(wParam.ToInt32() | 1);
            object[] args = { Message.Create(hWnd, (int)msg, wParam, lParam) };
            wndProc.Invoke(control, args);
            return ((Message)args[0]).Result.ToInt32();
        }

        /// <summary>The handle of the control that has the keyboard focus, or zero.</summary>
        public static IntPtr GetFocus()
        {
            // Only the innermost active control of each open form is checked, so a focused control
            // outside that chain gives zero, whereas GetFocus returns whichever window of the
            // thread has the focus.
            foreach (Form form in Application.OpenForms)
            {
                Control control = form;
                while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
                    control = ((ContainerControl)control).ActiveControl;
                if (control.Focused)
                    return control.Handle;
            }
            return IntPtr.Zero;
        }

        public static Control GetFrameworkControl(IntPtr handle)
        {
            return Control.FromHandle(handle);
        }

        public static int GetTextLength(IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            return control == null ? 0 : control.Text.Length;
        }

        public static bool CanPasteAnyFormat(IntPtr handle)
        {
            // Only text on the clipboard counts here, whereas EM_CANPASTE also accepts other
            // formats the rich edit control can paste, such as RTF.
            return Clipboard.ContainsText();
        }

        public static bool CanUndo(IntPtr handle)
        {
            TextBoxBase box = Control.FromHandle(handle) as TextBoxBase;
            return box != null && box.CanUndo;
        }

        public static void Undo(IntPtr handle)
        {
            TextBoxBase box = Control.FromHandle(handle) as TextBoxBase;
            if (box != null)
                box.Undo();
        }

        public static void Cut(IntPtr handle)
        {
            Copy(handle);
            Control control = Control.FromHandle(handle);
            if (control is TextBoxBase)
                ((TextBoxBase)control).SelectedText = "";
            else if (control is ComboBox)
                ((ComboBox)control).SelectedText = "";
        }

        public static void Copy(IntPtr handle)
        {
            string selected = SelectedText(Control.FromHandle(handle));
            if (!string.IsNullOrEmpty(selected))
                Clipboard.SetText(selected);
        }

        public static void Paste(IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            if (control is TextBoxBase)
                ((TextBoxBase)control).Paste();
            else if (control is ComboBox && Clipboard.ContainsText())
                ((ComboBox)control).SelectedText = Clipboard.GetText();
        }

        private static string SelectedText(Control control)
        {
            if (control is TextBoxBase)
                return ((TextBoxBase)control).SelectedText;
            if (control is ComboBox)
                return ((ComboBox)control).SelectedText;
            return null;
        }
    }
}
