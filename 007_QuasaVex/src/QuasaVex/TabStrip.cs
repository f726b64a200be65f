/*
 * Paints the tab strip. It first saves the Graphics smoothing mode and text hint, optionally turns
 * on anti-aliasing, then picks one drawing path from the current tab style. The renderer-based
 * styles first paint the strip background over an adjusted display rectangle when background
 * drawing is on. They then pass the control to a new renderer that has been told whether to show
 * close buttons. The other styles use the control's own paint methods. At the end the saved
 * Graphics settings are restored, so later painting on the same Graphics starts from them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Drawing;
using TabStripRendering;

namespace QuasaVex
{
    public partial class TabStrip : Control
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // Both settings are captured before anything changes them, so that the restore at the
            // end can put them back.
            SmoothingMode oldSmooth = e.Graphics.SmoothingMode;
            TextRenderingHint oldHint = e.Graphics.TextRenderingHint;
            if (this.antiAliasEnabled)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // When the system already smooths fonts, the existing text hint is kept. The hint
                // from BackgroundFiller is applied only when font smoothing is off.
                if (!SystemInformation.IsFontSmoothingEnabled)
                    e.Graphics.TextRenderingHint = BackgroundFiller.GetTextRenderingHint();
            }

            // If either the control's BackColor or the scheme's tab background is transparent, the
            // base background paint runs before any tab drawing.
            if (BackColor == Color.Transparent || this.ColorScheme.TabBackground == Color.Transparent)
                base.OnPaintBackground(e);

            // SimulatedTheme is tested before IsWinXP(), so it takes its renderer even when IsWinXP()
            // would return true.
            if (this.tabStyle == eTabStripStyle.SimulatedTheme)
            {
                if (drawsBackground)
                {
                    // AdjustDisplayRectangle gets true as its second argument only for the
                    // MultilineWithNavigationBox layout. Every renderer-based style below repeats
                    // this same background call.
                    PaintTabStrip(e.Graphics, AdjustDisplayRectangle(DisplayRectangle, (this.TabLayoutType == eTabLayoutType.MultilineWithNavigationBox), false));
                }

                // A renderer is created on each paint. The close-button flag is set before Paint,
                // so each paint uses the current closeButtonsEnabled value.
                SimulatedThemeRenderer style = new SimulatedThemeRenderer();
                style.SetShowCloseButton(closeButtonsEnabled);

                style.Paint(e.Graphics, this);
            }
            else if (IsWinXP())
            {
                // On this path the one-argument PaintTabStrip draws the whole strip, whatever
                // tabStyle is set, SimulatedTheme excepted.
                this.PaintTabStrip(e.Graphics);
            }
            else
            {
                // OneNote and VS2005Document share one paint method and draw no separate
                // background first.
                if (this.tabStyle == eTabStripStyle.OneNote || this.tabStyle == eTabStripStyle.VS2005Document)
                {
                    this.PaintTabs(e.Graphics);
                }
                else if (this.tabStyle == eTabStripStyle.VS2005)
                {
                    this.PaintTabStrip2(e.Graphics);
                }
                else if (this.tabStyle == eTabStripStyle.RoundHeader)
                {
                    if (drawsBackground)
                    {
                        PaintTabStrip(e.Graphics, AdjustDisplayRectangle(DisplayRectangle, (this.TabLayoutType == eTabLayoutType.MultilineWithNavigationBox), false));
                    }
                    RoundHeaderRenderer style = new RoundHeaderRenderer();
                    style.SetShowCloseButton(closeButtonsEnabled);
                    style.Paint(e.Graphics, this);
                }
                else if (this.tabStyle == eTabStripStyle.Office2007Dock)
                {
                    if (drawsBackground)
                    {
                        PaintTabStrip(e.Graphics, AdjustDisplayRectangle(DisplayRectangle, (this.TabLayoutType == eTabLayoutType.MultilineWithNavigationBox), false));
                    }
                    ThemedTabStripRenderer style = new ThemedTabStripRenderer();
                    style.SetShowCloseButton(closeButtonsEnabled);

                    style.Paint(e.Graphics, this);
                }
                else if (this.tabStyle == eTabStripStyle.VS2005Dock)
                {
                    if (drawsBackground)
                    {
                        PaintTabStrip(e.Graphics, AdjustDisplayRectangle(DisplayRectangle, (this.TabLayoutType == eTabLayoutType.MultilineWithNavigationBox), false));
                    }
                    Vs2005DockRenderer style = new Vs2005DockRenderer();
                    style.SetShowCloseButton(closeButtonsEnabled);

                    style.Paint(e.Graphics, this);
                }
                else if (this.tabStyle == eTabStripStyle.Office2007Document)
                {
                    if (drawsBackground)
                    {
                        PaintTabStrip(e.Graphics, AdjustDisplayRectangle(DisplayRectangle, (this.TabLayoutType == eTabLayoutType.MultilineWithNavigationBox), false));
                    }
                    Office2007DocumentRenderer style = new Office2007DocumentRenderer();
                    style.SetShowCloseButton(closeButtonsEnabled);

                    style.Paint(e.Graphics, this);
                }
                else
                    PaintStrip(e.Graphics);
            }
            // Restored so that painting after this method is not left with the anti-aliasing or
            // text hint set here.
            e.Graphics.SmoothingMode = oldSmooth;
            e.Graphics.TextRenderingHint = oldHint;
        }
    }
}
