using System;
using System.Drawing;
using a;
using av;
using ButtonParts;
using ButtonStates;
using CheckBoxParts;
using ComboBoxParts;
using DR6QQfSUZd3VZPPLVtu;
using GroupBoxParts;
using hJfYjjbPGeVIbEZCR6p;
using ProgressBarStates;
using RadioButtonStates;
using RadioParts;
using RadioStates;
using ScrollBarParts;
using SpinnerStates;
using TabItemStates;
using TabParts;
using TabStates;
using TextBoxStates;
using ThemeSettings;
using ToolTipStates;
using TrackBarStates;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class FoundationThemeTests
	{
		[Fact]
		public void RenderersDrawNothingWithNoThemeActive()
		{
			Assert.False(ThemeRenderer.ThemesActive);
			using (System.Windows.Forms.Control c = new System.Windows.Forms.Control())
			using (Bitmap bitmap = new Bitmap(20, 20))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
			{
				Rectangle r = new Rectangle(0, 0, 20, 20);
				g.Clear(Color.White);
				ButtonRendering.ButtonRenderer button = new ButtonRendering.ButtonRenderer(c);
				button.DrawBackground(g, ButtonPart.Body, ButtonState2.Pressed, r);
				button.DrawText(g, "x", font, r, ButtonPart.Label, ButtonState2.Hot, TextFormatFlags2.SingleLine, true);
				button.DrawTextWithFlags(g, "x", font, r, ButtonPart.Label, ButtonState2.Normal, TextFormatFlags2.WordBreak);
				button.DrawTextSimple(g, "x", font, r, ButtonPart.Label, ButtonState2.Disabled);
				ControlRendering.ControlRenderer caption = new ControlRendering.ControlRenderer(c);
				caption.DrawBackground(g, CaptionButtonKind.Close, CaptionButtonState.Hot, r);
				caption.DrawText(g, "x", font, r, CaptionButtonKind.SmallCaption, CaptionButtonState.Active, TextFormatFlags2.EndEllipsis, false);
				caption.DrawTextBasic(g, "x", font, r, CaptionButtonKind.SmallCaption, CaptionButtonState.Inactive, TextFormatFlags2.Default);
				caption.DrawTextPlain(g, "x", font, r, CaptionButtonKind.SmallCaption, CaptionButtonState.Normal);
				caption.DrawTextEx(g, "x", font, r, CaptionButtonKind.SmallCaption, CaptionButtonState.Active, TextFormatFlags2.SingleLine, new ThemeRenderer.ExtraTextFlags());
				Assert.Equal(IntPtr.Zero, caption.GetBackgroundRegion(g, CaptionButtonKind.Close, CaptionButtonState.Normal, r));
				new CheckBoxRendering.CheckBoxRenderer(c).DrawBackground(g, CheckBoxPart.Box, CheckBoxStates2.CheckBoxState.Checked, r);
				new ComboBoxRendering.ComboBoxRenderer(c).DrawBackground(g, ComboBoxPart.Field, ComboBoxStates2.ComboBoxState.Normal, r);
				new GroupBoxRendering.GroupBoxRenderer(c).DrawBackground(g, GroupBoxStates.GroupBoxState.Normal, TabItemState.Normal, r);
				new GroupBoxRendering2.GroupBoxRenderer(c).DrawBackground(g, GroupBoxPart.Frame, GroupBoxStates2.GroupBoxState.Normal, r);
				new RadioButtonRendering.RadioButtonRenderer(c).DrawBackground(g, RadioButtonState.Checked, CheckBoxStates.CheckBoxState.Normal, r);
				new RadioRendering.RadioRenderer(c).DrawBackground(g, RadioPart.Circle, RadioState.Checked, r);
				new ScrollBarRendering.ScrollBarRenderer(c).DrawBackground(g, ScrollBarStates.ScrollBarState.Hot, TrackBarState.Normal, r);
				new ScrollBarRendering2.ScrollBarRenderer(c).DrawBackground(g, ScrollBarPart.Thumb, ScrollBarStates2.ScrollBarState.Normal, r);
				new SpinnerRendering.SpinnerRenderer(c).DrawBackground(g, SpinnerState.Pressed, ToolTipState.Hot, r);
				new TabRendering.TabRenderer(c).DrawBackground(g, TabPart.Tab, TabState.Selected, r);
				new TextBoxRendering.TextBoxRenderer(c).DrawBackground(g, TextBoxState.Focused, ProgressBarState.Normal, r);
				for (int x = 0; x < r.Width; x++)
					for (int y = 0; y < r.Height; y++)
						Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
			}
		}
	}
}
