// TEMPORARY compile skeleton for the circular menu; replaced by the real files.
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace PixelEffects {
 public class Frame { protected internal ArrayList m_options = new ArrayList(); }
 public class FinalFrame : Frame {}
 public class FrameOptionData { public Bitmap m_option; public FrameOptionData(Point p, Bitmap b) {} public bool HasBitmap { get { return false; } } public Bitmap OptionBitmap { get { return null; } } public Point CenterPixelPosition { get { return Point.Empty; } } }
 public interface IFrameModifier { FrameOptionData ModifyFrame(FrameOptionData originalOption, int frameIndex, int frameCount); }
 [Serializable] public class CircularLayoutManager : ICloneable { protected virtual float ModifyRadius(float radius, float optionIndex, float optionCount, float frameIndex, float frameCount){return radius;} protected virtual float ModifyTheta(float theta, float optionIndex, float optionCount, float frameIndex, float frameCount){return theta;} public virtual object Clone(){return new CircularLayoutManager();} }
 public static class Effects { public static void SetImageOpacity(Bitmap b, byte o) {} }
}
namespace StNotepad {
 public class ToolTipStyle { public Color BackgroundColor, BorderColor, ForegroundColor; public int BackgroundOpacity, BorderOpacity, ForegroundOpacity; public Font Font; }
 public class PopupWindow { public Thread thread1, thread2; }
 public class CircularMenuPopup { public MenuOptionCollection MenuOptions = new MenuOptionCollection(); public MenuAnimation OpeningAnimation = new ForwardMenuAnimation(); public event EventHandler OnPopup; public void Popup(Control c, Point p){} public void CacheAnimations(){} public ToolTipStyle ToolTip = new ToolTipStyle(); public ToolTipStyle ToolTipOverride; public PopupWindow m_currentPopup; }
 public class DropShadowStyle { public Color ShadowColor; }
 public class MenuOptionImage : ICloneable { public Bitmap Image; public Color TransparencyKey; public DropShadowStyle DropShadow = new DropShadowStyle(); public Image CachedImage { get { return null; } } public object Clone() { return new MenuOptionImage(); } }
 public class MenuOption { public bool Enabled, Visible = true; public int MergeIndex; public string ToolTip; public event EventHandler Click; public MenuOptionImage Image = new MenuOptionImage(), HoverImage = new MenuOptionImage(), PressedImage = new MenuOptionImage(), DisabledImage = new MenuOptionImage(); public Bitmap CachedPrimaryImage { get { return null; } } }
 public abstract class MenuAnimation : ICloneable { public int FramesToRender = 10; public PixelEffects.CircularLayoutManager LayoutAnimator; public PixelEffects.IFrameModifier FrameImageEffect; public abstract FrameCollection GetUncachedAnimation(MenuOptionCollection menuOptions, int radius); protected abstract MenuAnimation GetClone(); public object Clone() { return GetClone(); } }
 public class ForwardFrameCollection : FrameCollection { public ForwardFrameCollection(MenuOptionCollection o, int r, int f, PixelEffects.CircularLayoutManager l, PixelEffects.IFrameModifier e) {} }
 public class ReverseFrameCollection : FrameCollection { public ReverseFrameCollection(MenuOptionCollection o, int r, int f, PixelEffects.CircularLayoutManager l, PixelEffects.IFrameModifier e) {} }
 public class MenuOptionImageEditorUI : Form { public MenuOptionImage OptionImage; public MenuOptionImageEditorUI(MenuOptionImage i) { OptionImage = i; } }
 public interface ISupportsEdit { bool UndoVisible {get;} bool CanUndo {get;} bool RedoVisible {get;} bool CanRedo {get;} bool CanCut {get;} bool CanCopy {get;} bool CanPaste {get;} bool CanSelectAll {get;} bool CanDelete {get;} bool CanShowProperties {get;} void Undo(); void Redo(); void Cut(); void Copy(); void Paste(); void SelectAll(); void Delete(); void ShowProperties(); }
}
