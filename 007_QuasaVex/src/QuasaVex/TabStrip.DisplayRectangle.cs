/*
 * Works out where a tab strip's content area lies and which region its navigation (scroll) buttons
 * occupy. AdjustDisplayRectangle shrinks the given bounds by margins that depend on style,
 * alignment and IsWinXP(), then removes the navigation box's button area and, optionally, a
 * tab-height offset. GetSystemBoxRectangle builds the button region from navigationBox.ScrollArea
 * and the client rectangle. ExcludeSystemBox clips that region out of a Graphics, so later drawing
 * on it leaves the buttons alone.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QuasaVex {
  public partial class TabStrip : Control {
    /// <summary>
    /// includeScrollButtons only matters while the navigation box is visible; ignoreTabOffset only
    /// affects the OneNote/VS2005Document non-XP branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Rectangle AdjustDisplayRectangle(Rectangle bounds, bool includeScrollButtons, bool ignoreTabOffset) {
      int tabHeight = this.GetTabHeight();
      Rectangle result;
      // OneNote and VS2005Document tabs get their own layout only when IsWinXP() is false; every other
      // case, including these styles with IsWinXP() true, takes the else branch.
      if ((this.tabStyle == eTabStripStyle.OneNote || this.tabStyle == eTabStripStyle.VS2005Document) && !this.IsWinXP()) {
        bounds = this.GetContentBounds(bounds);
        switch (this.alignment) {
          case eTabStripAlignment.Top:
            // Inflate(-4, 0) moves X in by 4 and narrows the width by 8, so a 200-wide rectangle
            // at X=0 becomes X=4, width 192.
            bounds.Inflate(-4, 0);
            break;
          case eTabStripAlignment.Left:
            bounds.Inflate(0, -4);
            break;
          case eTabStripAlignment.Right:
            bounds.Inflate(0, -4);
            break;
          default:
            bounds.Inflate(-4, 0);
            break;
        }
        // This branch reserves 3 extra pixels beyond ButtonAreaSize; with a size of 40, 43 pixels
        // are removed.
        if (includeScrollButtons && this.IsNavigationBoxVisible()) {
          if (this.alignment == eTabStripAlignment.Right || this.alignment == eTabStripAlignment.Left)
            bounds.Height -= this.navigationBox.ButtonAreaSize + 3;
          else if (this.IsRightToLeft()) {
            bounds.X += this.navigationBox.ButtonAreaSize + 3;
            bounds.Width -= this.navigationBox.ButtonAreaSize + 3;
          }
          else
            bounds.Width -= this.navigationBox.ButtonAreaSize + 3;
        }
        // Inside this branch the style and IsWinXP() test already holds, so only ignoreTabOffset
        // decides whether the offset applies.
        if (!ignoreTabOffset && (this.tabStyle == eTabStripStyle.OneNote || this.tabStyle == eTabStripStyle.VS2005Document) && !this.IsWinXP()) {
          if (this.alignment == eTabStripAlignment.Right || this.alignment == eTabStripAlignment.Left) {
            // Right alignment removes the tab height from the top by moving Y down; Left alignment
            // removes it from the bottom; horizontal alignments remove it from the left.
            if (this.alignment == eTabStripAlignment.Right) {
              bounds.Height -= tabHeight;
              bounds.Y += tabHeight;
            }
            else
              bounds.Height -= tabHeight;
          }
          else {
            bounds.Width -= tabHeight;
            bounds.X += tabHeight;
          }
        }
      }
      else {
        switch (this.alignment) {
          case eTabStripAlignment.Bottom:
            // A Bottom strip under a TabControl in XP mode moves down 2 before its height is cut
            // by 3.
            if (this.IsWinXP() && this.Parent is TabControl)
              bounds.Y += 2;
            bounds.Height -= 3;
            break;
          case eTabStripAlignment.Top:
            ++bounds.Y;
            bounds.Height -= 3;
            break;
          case eTabStripAlignment.Left:
            if (this.IsWinXP() && this.Parent is TabControl)
              bounds.Width -= 2;
            break;
          case eTabStripAlignment.Right:
            if (this.IsWinXP() && this.Parent is TabControl) {
              bounds.X += 2;
              bounds.Width -= 2;
              break;
            }
            break;
        }
        // VS2005 and Office2007Document skip the 4-pixel side margins unless IsWinXP() is true.
        if ((this.tabStyle != eTabStripStyle.VS2005 && this.tabStyle != eTabStripStyle.Office2007Document) || this.IsWinXP()) {
          switch (this.alignment) {
            case eTabStripAlignment.Top:
              bounds.Inflate(-4, 0);
              break;
            case eTabStripAlignment.Left:
              bounds.Inflate(0, -4);
              break;
            case eTabStripAlignment.Right:
              bounds.Inflate(0, -4);
              break;
            default:
              bounds.Inflate(-4, 0);
              break;
          }
        }
        // Unlike the other branch, no 3-pixel gap is added and right-to-left is not considered
        // here.
        if (this.IsNavigationBoxVisible() && includeScrollButtons) {
          if (this.alignment == eTabStripAlignment.Right || this.alignment == eTabStripAlignment.Left)
            bounds.Height -= this.navigationBox.ButtonAreaSize;
          else
            bounds.Width -= this.navigationBox.ButtonAreaSize;
        }
      }
      result = bounds;
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ExcludeSystemBox(Graphics graphics) {
      Rectangle systemBox = this.GetSystemBoxRectangle();
      // An empty box means there are no buttons to protect, so the clip is left unchanged.
      if (systemBox.IsEmpty)
       return;
      graphics.SetClip(systemBox, CombineMode.Exclude);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rectangle GetSystemBoxRectangle() {
      Rectangle box;
      Rectangle result;
      if (!this.navigationBox.ScrollingEnabled || !this.IsNavigationBoxVisible())
        result = Rectangle.Empty;
      else {
        box = Rectangle.Empty;
        // Horizontal left-to-right runs from ScrollArea.X to the right edge at full height; with
        // X=300 and a client width of 400, the width is 100. Right-to-left uses ScrollArea as is;
        // vertical runs from ScrollArea.Y to the bottom at full width.
        box = this.alignment != eTabStripAlignment.Right && this.alignment != eTabStripAlignment.Left ? (!this.IsRightToLeft() ? new Rectangle(this.navigationBox.ScrollArea.X, 0, this.ClientRectangle.Right - this.navigationBox.ScrollArea.X, this.ClientRectangle.Height) : this.navigationBox.ScrollArea) : new Rectangle(0, this.navigationBox.ScrollArea.Y, this.ClientRectangle.Width, this.ClientRectangle.Bottom - this.navigationBox.ScrollArea.Y);
        // Bottom shifts the box down 1 without changing its height, while Top trims 2 from its
        // height.
        if (this.alignment == eTabStripAlignment.Bottom)
          ++box.Y;
        else if (this.alignment == eTabStripAlignment.Top)
          box.Height -= 2;
        result = box;
      }
      return result;
    }
  }
}
