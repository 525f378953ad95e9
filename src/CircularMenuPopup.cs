/*
 * The circular (radial) menu: MenuOptions shown on a circle around the point where it pops up.
 * Popup raises OnPopup (so the owner can set the options' Enabled and Visible), then opens a
 * CircularMenuWindow that plays OpeningAnimation, lets the user hover (tool tip in the ToolTip
 * style, or ToolTipOverride when set), press and click an option, and plays the closing animation
 * (a ReverseMenuAnimation with the opening's settings). CacheAnimations builds the frames ahead;
 * a later popup only refreshes the option images in them (FrameCollection.UpdateImages) unless the
 * visible options changed. m_currentPopup is the window last opened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StNotepad
{
    /// <summary>
    /// The look of the tool tip of a circular menu (opacities 0..255).
    /// </summary>
    public class ToolTipStyle
    {
        public Color BackgroundColor { get; set; } = SystemColors.Info;
        public int BackgroundOpacity { get; set; } = 255;
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderOpacity { get; set; } = 255;
        public Font Font { get; set; } = Control.DefaultFont;
        public Color ForegroundColor { get; set; } = SystemColors.InfoText;
        public int ForegroundOpacity { get; set; } = 255;
    }

    /// <summary>
    /// Represents a circular popup menu.
    /// </summary>
    public class CircularMenuPopup
    {
        // Distance of the options' centres from the menu centre
        internal const int Radius = 64;

        private readonly object m_lock = new object();
        private MenuOptionCollection m_menuOptions = new MenuOptionCollection();
        private ReverseMenuAnimation m_closingAnimation = new ReverseMenuAnimation();
        private MenuOptionCollection m_cachedOptions;
        private FrameCollection m_opening;
        private FrameCollection m_closing;

        // The window of the last popup
        internal CircularMenuWindow m_currentPopup;

        public event EventHandler OnPopup;

        public CircularMenuPopup()
        {
            OpeningAnimation = new ForwardMenuAnimation();
            OpeningAnimation.LayoutAnimator = new UnfoldingStarburstLayoutManager();
            OpeningAnimation.FrameImageEffect = new FadeInFrameModifier();
            ToolTip = new ToolTipStyle();
        }

        public MenuOptionCollection MenuOptions => m_menuOptions;

        public MenuAnimation OpeningAnimation { get; set; }

        public ToolTipStyle ToolTip { get; set; }

        // When set, used instead of ToolTip
        public ToolTipStyle ToolTipOverride { get; set; }

        // Renders the opening and closing frames for the visible options (may run on any thread)
        public void CacheAnimations()
        {
            lock (m_lock)
            {
                m_closingAnimation.FramesToRender = OpeningAnimation.FramesToRender;
                m_closingAnimation.LayoutAnimator = OpeningAnimation.LayoutAnimator;
                m_closingAnimation.FrameImageEffect = OpeningAnimation.FrameImageEffect;

                m_cachedOptions = m_menuOptions.GetVisibleOptions();
                m_opening = OpeningAnimation.GetUncachedAnimation(m_menuOptions, Radius);
                m_closing = m_closingAnimation.GetUncachedAnimation(m_menuOptions, Radius);
            }
        }

        // Shows the menu centred on clientPoint of owner
        public void Popup(Control owner, Point clientPoint)
        {
            if (OnPopup != null)
                OnPopup(this, EventArgs.Empty);

            if (m_currentPopup != null && !m_currentPopup.IsDisposed)
                m_currentPopup.Close();

            lock (m_lock)
            {
                if (CacheIsCurrent())
                {
                    m_opening.UpdateImages(m_menuOptions);
                    m_closing.UpdateImages(m_menuOptions);
                }
                else
                {
                    CacheAnimations();
                }

                m_currentPopup = new CircularMenuWindow(this, owner, owner.PointToScreen(clientPoint), m_cachedOptions, m_opening, m_closing);
            }
            m_currentPopup.Show(owner.FindForm());
        }

        // True when the cached frames hold the same visible options and frame count
        private bool CacheIsCurrent()
        {
            MenuOptionCollection visible = m_menuOptions.GetVisibleOptions();
            if (m_opening == null || m_opening.Count != OpeningAnimation.FramesToRender || visible.Count != m_cachedOptions.Count)
                return false;

            for (int i = 0; i < visible.Count; i++)
                if (visible[i] != m_cachedOptions[i])
                    return false;
            return true;
        }
    }
}
