// Tests of the circular menu: the opening/closing frames (unfolding layout with fade-in), image
// refresh of cached frames, the option image editor dialog, and clicks through the popup window
// on the main window's text box.
using System;
using System.Drawing;
using System.Windows.Forms;
using PixelEffects;
using Xunit;

namespace StNotepad.Tests
{
    /// <summary>
    /// The first three tests build frames and editors straight from the menu classes; the last
    /// drives the real main form through the Notepad helpers and the popup that a right-click
    /// opens.
    /// </summary>
    public class CircularMenuTests
    {
        /// <summary>
        /// Each option gets a 32 by 32 grey image and a darker disabled image, so a frame's image
        /// can be matched by reference to the state it stands for.
        /// </summary>
        private static MenuOptionCollection Options(int count)
        {
            MenuOptionCollection options = new MenuOptionCollection();
            for (int i = 0; i < count; i++)
            {
                MenuOption option = options.Add();
                option.Image.Image = Square(Color.Gray);
                option.DisabledImage.Image = Square(Color.DarkGray);
            }
            return options;
        }

        private static Bitmap Square(Color color)
        {
            Bitmap bitmap = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        /// <summary>
        /// Every test animation has exactly four frames, and the expected radii and alphas below
        /// are worked out for that count; the new() constraint lets the forward and the reverse
        /// animation share one setup.
        /// </summary>
        private static T Animation<T>() where T : MenuAnimation, new()
        {
            T animation = new T();
            animation.FramesToRender = 4;
            animation.LayoutAnimator = new UnfoldingStarburstLayoutManager();
            animation.FrameImageEffect = new FadeInFrameModifier();
            return animation;
        }

        // Position of option 'option' and the alpha at its centre, as frame 'index' is drawn
        private static string Shown(FrameCollection frames, int index, int option)
        {
            // The option bitmap is the one drawn into the frame, so its centre pixel carries the
            // fade, and the position prints through Point.ToString as {X=..,Y=..}.
            FrameOptionData data = frames[index].GetRenderedOptions()[option];
            Bitmap bitmap = data.OptionBitmap;
            return data.CenterPixelPosition + " a=" + bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2).A;
        }

        [Fact]
        public void ForwardFramesUnfoldFromTheCentreAndFadeInAndReverseIsTheMirror()
        {
            MenuOptionCollection options = Options(4);
            // 64 is the radius of the open menu: the final frame puts option 0 at Y = -64.
            FrameCollection forward = Animation<ForwardMenuAnimation>().GetUncachedAnimation(options, 64);

            Assert.Equal(4, forward.Count);
            Assert.Same(forward[3], forward.FinalFrame);
            // sqrt(frame / 4): radius 32, 45, 55, 64 and opacity 127, 180, 220, 255
            Assert.Equal("{X=0,Y=-32} a=127", Shown(forward, 0, 0));
            Assert.Equal("{X=0,Y=-45} a=180", Shown(forward, 1, 0));
            Assert.Equal("{X=0,Y=-55} a=220", Shown(forward, 2, 0));
            Assert.Equal("{X=0,Y=-64} a=255", Shown(forward, 3, 0));
            // Open: clockwise from the top, a quarter turn apart; the angle unfolds with the radius
            Assert.Equal("{X=64,Y=0} a=255", Shown(forward, 3, 1));
            Assert.Equal("{X=0,Y=64} a=255", Shown(forward, 3, 2));
            Assert.Equal("{X=-64,Y=0} a=255", Shown(forward, 3, 3));
            // Half unfolded, option 1 is half of its quarter turn (45 degrees) round on the radius
            // of 32, about 22.6 each way, asserted as 23 and -23.
            Assert.Equal("{X=23,Y=-23} a=127", Shown(forward, 0, 1));
            // The source images keep their opacity
            Assert.Equal(255, options[0].CachedPrimaryImage.GetPixel(21, 21).A);

            FrameCollection reverse = Animation<ReverseMenuAnimation>().GetUncachedAnimation(options, 64);
            Assert.Equal(4, reverse.Count);
            Assert.Same(reverse[3], reverse.FinalFrame);
            // Reverse frame i must match forward frame 3 - i, option by option, so closing plays
            // the opening backwards and ends on the frame the forward run starts from.
            for (int i = 0; i < 4; i++)
                for (int option = 0; option < 4; option++)
                    Assert.Equal(Shown(forward, 3 - i, option), Shown(reverse, i, option));
        }

        [Fact]
        public void UpdateImagesPutsTheImagesForTheNewStatesInEveryFrame()
        {
            // The array builds both collections while every option is still enabled, before the
            // loop disables option 1, so UpdateImages has to replace images cached in the old
            // state; re-enabling at the end gives the second pass the same starting point.
            MenuOptionCollection options = Options(3);
            foreach (FrameCollection frames in new[] { Animation<ForwardMenuAnimation>().GetUncachedAnimation(options, 64), Animation<ReverseMenuAnimation>().GetUncachedAnimation(options, 64) })
            {
                options[1].Enabled = false;
                frames.UpdateImages(options);
                for (int i = 0; i < frames.Count; i++)
                {
                    // The frame's own fields are read so the check is on the very cached image
                    // object, not on a copy or a re-rendered bitmap.
                    Assert.Same(options[0].Image.CachedImage, ((FrameOptionData) frames[i].m_options[0]).m_option);
                    Assert.Same(options[1].DisabledImage.CachedImage, ((FrameOptionData) frames[i].m_options[1]).m_option);
                }
                options[1].Enabled = true;
            }
        }

        [Fact]
        public void ImageEditorReturnsTheEditedCloneOnOkAndTheUntouchedOriginalOnCancel()
        {
            // The transparency key is what the dialog changes, so it shows whether the original
            // was edited or only a clone.
            MenuOptionImage original = new MenuOptionImage();
            original.Image = Square(Color.Gray);
            original.TransparencyKey = Color.Silver;
            MenuOptionImageEditor editor = new MenuOptionImageEditor();

            foreach (DialogResult answer in new[] { DialogResult.OK, DialogResult.Cancel })
            {
                object result;
                // The answer sets the key to red on the dialog's image and closes with OK or
                // Cancel; EditValue gets no context and no service provider.
                using (new ModalAnswerer(new Action<Form>(form =>
                {
                    ((MenuOptionImageEditorUI) form).OptionImage.TransparencyKey = Color.Red;
                    form.DialogResult = answer;
                })))
                    result = editor.EditValue(null, null, original);

                // In both cases the original keeps Silver: the dialog edits only its own image.
                Assert.Equal(Color.Silver, original.TransparencyKey);
                if (answer == DialogResult.OK)
                {
                    MenuOptionImage edited = Assert.IsType<MenuOptionImage>(result);
                    Assert.NotSame(original, edited);
                    Assert.Equal(Color.Red, edited.TransparencyKey);
                    // The clone shares the original's bitmap reference instead of a copy.
                    Assert.Same(original.Image, edited.Image);
                }
                else
                {
                    Assert.Same(original, result);
                }
            }
        }

        // Right-clicks the text box, lets the menu open and clicks option 'option' (undo, redo,
        // cut, copy, ... as EditMenuManager adds them) in the popup window
        private static CircularMenuWindow ClickOption(StNotepadForm form, int option)
        {
            // The right-click at (120, 60) goes through the form's MouseUp handler, the first Pump
            // lets the opening frames play, and OpenOption and At give the point of the option in
            // the open menu. The second Pump lets the click's action run and the menu close.
            Notepad.Call(form, "textnotepad_MouseUp", form.textnotepad, new MouseEventArgs(MouseButtons.Right, 1, 120, 60, 0));
            CircularMenuWindow window = Notepad.Get<CircularMenuPopup>(form, "circularPopup").m_currentPopup;
            Notepad.Pump(600);
            Point at = (Point) Notepad.Call(window, "At", Notepad.Call(window, "OpenOption", option));
            Notepad.Call(window, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            Notepad.Call(window, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            Notepad.Pump(600);
            return window;
        }

        [Fact]
        public void ClickingAnEnabledOptionEditsTheTextBoxAndADisabledOneDoesNothing()
        {
            // The tests below click option 3 to copy and option 2 to cut; the selection (4, 3) is
            // "two".
            StNotepadForm form = Notepad.Start();
            // On by default; a saved setting may have turned it off
            Notepad.Get<ToolStripMenuItem>(form, "menuItemCircularMenu").Checked = true;
            Clipboard.SetText("old");
            form.textnotepad.Text = "one two";
            form.textnotepad.Select(4, 3);

            CircularMenuWindow window = ClickOption(form, 3);
            // A click on an enabled option closes and disposes the popup.
            Assert.True(window.IsDisposed);
            Assert.Equal("two", Clipboard.GetText());

            window = ClickOption(form, 2);
            Assert.True(window.IsDisposed);
            Assert.Equal("one ", form.textnotepad.Text);

            // Nothing selected: cut is disabled, the menu stays open and the text is kept
            window = ClickOption(form, 2);
            Assert.False(window.IsDisposed);
            Assert.Equal("one ", form.textnotepad.Text);
            // A left press at (-5, -5), outside the popup, closes the menu without running any
            // option.
            Notepad.Call(window, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, -5, -5, 0));
            Notepad.Pump(600);
            Assert.True(window.IsDisposed);
            Assert.Equal("one ", form.textnotepad.Text);
            // The clipboard still holds "two", so the disabled cut copied nothing either.
            Assert.Equal("two", Clipboard.GetText());
            Notepad.Quit(form);
        }
    }
}
