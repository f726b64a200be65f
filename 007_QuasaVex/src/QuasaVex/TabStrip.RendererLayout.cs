/*
 * Computes where each tab of the strip goes and stores the measured tab area in contentBounds.
 * PaintTabStrip checks IsSimpleStyle and either runs LayoutTabStrip or hands off to LayoutTabs.
 * LayoutTabStrip sets up a SerialContentLayoutManager that positions the tabs and a
 * TabItemLayoutManager that measures them. It fills in their settings from the style, the
 * alignment, the layout type and right-to-left mode, trims the bounds for some styles, and passes
 * the result to UpdateLayoutBounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using QuasaVex.ContentManager;

namespace QuasaVex
{
	/// <summary>
	/// Provides a control for displaying TabItems objects (labelled tabs) in an application.
	/// </summary>
    public partial class TabStrip : Control
	{
        #region Paint
        /// <summary>
        /// Builds a fresh pair of layout managers on every call, so nothing is kept between passes
        /// except contentBounds. The later settings override earlier ones: orientation is set again
        /// after the style block, and the layout type is applied last.
        /// </summary>
        private void LayoutTabStrip(Graphics g, Rectangle bounds)
		{
			// With no tabs, both branches make the same call with Rectangle.Empty and return
			// early, before any layout manager is created.
			if (Tabs.Count == 0)
			{
				if (IsRightToLeft())
				{
					UpdateLayoutBounds(bounds, Rectangle.Empty);
				}
				else
				{
					UpdateLayoutBounds(bounds, Rectangle.Empty);
				}
				return;
			}

			// The serial manager places the items one after another, while the render object
			// measures each TabItem using the fixed tab size and close-button settings copied
			// here.
			SerialContentLayoutManager layout = new SerialContentLayoutManager();
			TabItemLayoutManager render = new TabItemLayoutManager(this);
			render.FixedTabSize = tabSize;
			render.CloseButtonOnTabs = closeButtonsEnabled;
			render.CloseButtonSize = closeButtonSize;
			layout.RightToLeft = IsRightToLeft();
			// RoundHeader centres the tabs and stretches them to fill. The layout-type block
			// further down is skipped for this style, so these settings are final.
			if (tabStyle == eTabStripStyle.RoundHeader)
			{
				layout.ContentAlignment = eContentAlignment.Center;
				layout.EvenHeight = true;
				layout.FitContainerOversize = true;
			}
			else if (tabStyle == eTabStripStyle.Office2007Document)
			{
				// Office2007Document uses no gap between tabs and trims 2 pixels off the far end
				// of the main axis only; for example, a width of 300 becomes 298 while X stays
				// put.
				layout.EvenHeight = true;
				if (alignment == eTabStripAlignment.Bottom)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Horizontal;
				}
				else if (alignment == eTabStripAlignment.Top)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Bottom;
					layout.BlockLineAlignment = eContentVerticalAlignment.Bottom;
					layout.ContentOrientation = eContentOrientation.Horizontal;
				}
				else if (alignment == eTabStripAlignment.Left)
				{
					layout.ContentAlignment = eContentAlignment.Right;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
				}
				else if (alignment == eTabStripAlignment.Right)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
				}
				layout.BlockSpacing = 0;
				if (alignment == eTabStripAlignment.Top || alignment == eTabStripAlignment.Bottom)
				{
					bounds.Width -= 2;
				}
				else
				{
					bounds.Height -= 2;
				}
				// 使WORD2007选项卡风格更适应并高度
				render.PaddingHeight = 6;
			}
			else if (tabStyle == eTabStripStyle.Office2007Dock)
			{
				// Office2007Dock moves the start in by 2 and shrinks the length by 2, so the far
				// edge stays where it was: X 0 and width 300 become X 2 and width 298.
				layout.EvenHeight = true;
				if (alignment == eTabStripAlignment.Bottom)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Horizontal;
				}
				else if (alignment == eTabStripAlignment.Top)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Bottom;
					layout.BlockLineAlignment = eContentVerticalAlignment.Bottom;
					layout.ContentOrientation = eContentOrientation.Horizontal;
				}
				else if (alignment == eTabStripAlignment.Left)
				{
					layout.ContentAlignment = eContentAlignment.Right;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
				}
				else if (alignment == eTabStripAlignment.Right)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
				}
				layout.BlockSpacing = 2;
				if (alignment == eTabStripAlignment.Top || alignment == eTabStripAlignment.Bottom)
				{
					bounds.X += 2;
					bounds.Width -= 2;
				}
				else
				{
					bounds.Y += 2;
					bounds.Height -= 2;
				}
				// 使WORD2007选项卡风格更适应并高度
				render.PaddingHeight = 6;
			}
			else if (tabStyle == eTabStripStyle.VS2005Dock)
			{
				// VS2005Dock leaves an 8-pixel gap between blocks and insets both ends by 4: X 0
				// and width 300 become X 4 and width 292.
				layout.EvenHeight = true;
				if (alignment == eTabStripAlignment.Bottom)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Horizontal;
				}
				else if (alignment == eTabStripAlignment.Top)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Bottom;
					layout.BlockLineAlignment = eContentVerticalAlignment.Bottom;
					layout.ContentOrientation = eContentOrientation.Horizontal;
				}
				else if (alignment == eTabStripAlignment.Left)
				{
					layout.ContentAlignment = eContentAlignment.Right;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
				}
				else if (alignment == eTabStripAlignment.Right)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
				}
				layout.BlockSpacing = 8;
				if (alignment == eTabStripAlignment.Top || alignment == eTabStripAlignment.Bottom)
				{
					bounds.X += 4;
					bounds.Width -= 8;
				}
				else
				{
					bounds.Y += 4;
					bounds.Height -= 8;
				}
			}
			else if (tabStyle == eTabStripStyle.SimulatedTheme)
			{
				// SimulatedTheme trims 3 pixels from the far end of the main axis. Of its
				// alignments, only Right sets BlockSpacing here.
				if (alignment == eTabStripAlignment.Top || alignment == eTabStripAlignment.Bottom)
				{
					bounds.Width -= 3;
				}
				else
				{
					bounds.Height -= 3;
				}
				if (alignment == eTabStripAlignment.Bottom)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Horizontal;
					layout.EvenHeight = true;
				}
				else if (alignment == eTabStripAlignment.Top)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Bottom;
					layout.BlockLineAlignment = eContentVerticalAlignment.Bottom;
					layout.ContentOrientation = eContentOrientation.Horizontal;
					layout.EvenHeight = true;
				}
				else if (alignment == eTabStripAlignment.Left)
				{
					layout.ContentAlignment = eContentAlignment.Right;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
					layout.EvenHeight = true;
				}
				else if (alignment == eTabStripAlignment.Right)
				{
					layout.ContentAlignment = eContentAlignment.Left;
					layout.ContentVerticalAlignment = eContentVerticalAlignment.Top;
					layout.BlockLineAlignment = eContentVerticalAlignment.Top;
					layout.ContentOrientation = eContentOrientation.Vertical;
					layout.EvenHeight = true;
					layout.BlockSpacing = 0;
				}

				// Text stays horizontal even on Left and Right alignments, and the extra padding
				// widens each measured tab.
				render.HorizontalText = true;
				//使主题样式选项卡之间距离加宽
				render.PaddingHeight = 10;
				render.PaddingWidth = 2;
			}
			// Sets the orientation from the alignment for every style, including styles that had
			// no branch above.
			if (alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right)
			{
				layout.ContentOrientation = eContentOrientation.Vertical;
			}
			else
			{
				layout.ContentOrientation = eContentOrientation.Horizontal;
			}
			//非RoundHeader风格状态时，再判断是否显示导航器设置和当控件属性MultiLine设定为true
			if (tabStyle != eTabStripStyle.RoundHeader)
			{
				if (layoutType == eTabLayoutType.FitContainer)
				{
					layout.FitContainerOversize = true;
					layout.OversizeDistribute = true;
					layout.MultiLine = false;
				}
				else if (layoutType == eTabLayoutType.FixedWithNavigationBox)
				{
					layout.FitContainerOversize = false;
					layout.MultiLine = false;
				}
				else if (layoutType == eTabLayoutType.MultilineNoNavigationBox || layoutType == eTabLayoutType.MultilineWithNavigationBox)
				{
					layout.FitContainerOversize = false;
					layout.MultiLine = true;
				}
			}

			// The renderer measures tabs with this Graphics, so it must be assigned before Layout
			// runs.
			render.Graphics = g;

			// Layout takes an array, so the tab collection is copied into a snapshot first.
			TabItem[] tabs = new TabItem[Tabs.Count];
			Tabs.CopyTo(tabs, 0);

			// A non-zero layoutPass moves the starting point back along the main axis. For
			// example, with layoutPass 50, X 4 becomes -46, so the first tabs land before the
			// visible start.
			Rectangle maxBouce = bounds;
			if (layoutPass != 0)
			{
				if (alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right)
				{
					maxBouce.Y -= layoutPass;
				}
				else
				{
					maxBouce.X -= layoutPass;
				}
			}
			// In right-to-left mode the shifted layout rectangle drives placement, and the
			// measured content goes to UpdateLayoutBounds.
			if (IsRightToLeft())
			{
				// In right-to-left mode with a scrolling navigation box, the start moves right by
				// the button area so the tabs are laid out past it.
				if (IsNavigationBoxVisible() && navigationBox.ScrollingEnabled)
				{
					maxBouce.X += navigationBox.ButtonAreaSize;
				}
				contentBounds = layout.Layout(maxBouce, tabs, render);
				// Enforces a minimum width; for example, a measured width of 40 with minTabWidth
				// 60 is stored as 60.
				if (contentBounds.Width < minTabWidth)
				{
					contentBounds.Width = minTabWidth;
				}
				// UpdateLayoutBounds gets the trimmed bounds, not the shifted layout rectangle,
				// together with the measured content.
				UpdateLayoutBounds(bounds, contentBounds);
			}
			else
			{
				contentBounds = layout.Layout(maxBouce, tabs, render);
				if (contentBounds.Width < minTabWidth)
				{
					contentBounds.Width = minTabWidth;
				}
				UpdateLayoutBounds(bounds, contentBounds);
			}
		}
		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, RoundHeader and VS2005Dock count as simple
		/// only when UseCustomLayout() is false. SimulatedTheme, Office2007Document and
		/// Office2007Dock are simple in every case.
		/// </summary>
		private bool IsSimpleStyle()
		{
			if ((Style == eTabStripStyle.RoundHeader || Style == eTabStripStyle.VS2005Dock) && !UseCustomLayout()
				|| Style == eTabStripStyle.SimulatedTheme || Style == eTabStripStyle.Office2007Document || Style == eTabStripStyle.Office2007Dock)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Sends simple styles through LayoutTabStrip and every other style through LayoutTabs.
		/// </summary>
		private void PaintTabStrip(Graphics g, Rectangle bounds)
		{
			if (IsSimpleStyle())
			{
				LayoutTabStrip(g, bounds);
			}
			else
			{
				LayoutTabs(g, bounds);
			}
            // Both layout paths end here, clearing drawsBackground and then updating the
            // navigation box.
            drawsBackground = false;
            UpdateNavigationBox();
		}
		#endregion
	}
}
