using System;
using System.Drawing;
using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// The colours of a TabStrip: the strip background and the tabs in their normal, hot and
	/// selected states. Each style has its own builder; applying a style raises ColorChanged.
	/// </summary>
	public class TabColorScheme
	{
		public Color TabBackground, TabBackground2, TabBorder;
		public int TabBackgroundGradientAngle = 90;
		public Color TabItemBackground, TabItemBackground2, TabItemBorder, TabItemBorderLight, TabItemBorderDark, TabItemText;
		public int TabItemBackgroundGradientAngle = 90;
		public Color TabItemHotBackground, TabItemHotBackground2, TabItemHotBorder, TabItemHotText;
		public int TabItemHotBackgroundGradientAngle = 90;
		public Color TabItemSelectedBackground, TabItemSelectedBackground2, TabItemSelectedBorder, TabItemSelectedBorderLight, TabItemSelectedBorderDark, TabItemSelectedText;
		public int TabItemSelectedBackgroundGradientAngle = 90;
		public Color TabItemSeparator, TabItemSeparatorShade;

		/// <summary>Raised when the scheme's colours change.</summary>
		public event EventHandler ColorChanged;

		public TabColorScheme(eTabStripStyle style)
		{
			ApplyStyle(style);
		}

		/// <summary>
		/// Replaces every colour with the defaults of the style.
		/// </summary>
		public void ApplyStyle(eTabStripStyle style)
		{
			ApplyFlatColors();
			switch (style)
			{
				case eTabStripStyle.Office2003:
					ApplyOffice2003Colors();
					break;
				case eTabStripStyle.OneNote:
					ApplyOneNoteColors();
					break;
				case eTabStripStyle.VS2005:
				case eTabStripStyle.VS2005Document:
				case eTabStripStyle.VS2005Dock:
					ApplyVS2005Colors();
					break;
				case eTabStripStyle.RoundHeader:
				case eTabStripStyle.SimulatedTheme:
					ApplyRoundColors();
					break;
				case eTabStripStyle.Office2007Document:
				case eTabStripStyle.Office2007Dock:
					ApplyOffice2007Colors();
					break;
			}
			OnColorChanged();
		}

		/// <summary>
		/// Raises ColorChanged; call it after setting colours directly.
		/// </summary>
		public void OnColorChanged()
		{
			if (ColorChanged != null)
				ColorChanged(this, EventArgs.Empty);
		}

		private void ApplyFlatColors()
		{
			TabBackground = SystemColors.Control;
			TabBackground2 = Color.Empty;
			TabBorder = Color.Empty;
			TabItemBackground = Color.Empty;
			TabItemBackground2 = Color.Empty;
			TabItemBorder = SystemColors.ControlDark;
			TabItemBorderLight = SystemColors.ControlLightLight;
			TabItemBorderDark = SystemColors.ControlDarkDark;
			TabItemText = SystemColors.ControlText;
			TabItemHotBackground = Color.Empty;
			TabItemHotBackground2 = Color.Empty;
			TabItemHotBorder = SystemColors.Highlight;
			TabItemHotText = SystemColors.ControlText;
			TabItemSelectedBackground = SystemColors.ControlLightLight;
			TabItemSelectedBackground2 = Color.Empty;
			TabItemSelectedBorder = SystemColors.ControlDark;
			TabItemSelectedBorderLight = SystemColors.ControlLightLight;
			TabItemSelectedBorderDark = SystemColors.ControlDarkDark;
			TabItemSelectedText = SystemColors.ControlText;
			TabItemSeparator = SystemColors.ControlDark;
			TabItemSeparatorShade = SystemColors.ControlLightLight;
		}

		private void ApplyOffice2003Colors()
		{
			TabBackground = Color.FromArgb(227, 239, 255);
			TabBackground2 = Color.FromArgb(135, 173, 228);
			TabItemBackground = Color.FromArgb(221, 236, 254);
			TabItemBackground2 = Color.FromArgb(158, 190, 245);
			TabItemBorder = Color.FromArgb(59, 97, 156);
			TabItemHotBackground = Color.FromArgb(255, 244, 204);
			TabItemHotBackground2 = Color.FromArgb(255, 208, 145);
			TabItemHotBorder = Color.FromArgb(0, 0, 128);
			TabItemSelectedBackground = Color.FromArgb(255, 255, 255);
			TabItemSelectedBackground2 = Color.FromArgb(227, 239, 255);
			TabItemSelectedBorder = Color.FromArgb(59, 97, 156);
		}

		private void ApplyOneNoteColors()
		{
			TabBackground = SystemColors.Control;
			TabItemBackground = Color.FromArgb(236, 240, 247);
			TabItemBackground2 = Color.FromArgb(200, 212, 232);
			TabItemBorder = SystemColors.ControlDarkDark;
			TabItemSelectedBackground = Color.White;
			TabItemSelectedBorder = SystemColors.ControlDarkDark;
		}

		private void ApplyVS2005Colors()
		{
			TabBackground = Color.FromArgb(236, 233, 216);
			TabBackground2 = Color.FromArgb(247, 246, 239);
			TabBackgroundGradientAngle = 0;
			TabItemBackground = Color.FromArgb(252, 252, 254);
			TabItemBackground2 = Color.FromArgb(236, 236, 240);
			TabItemBorder = SystemColors.ControlDark;
			TabItemSelectedBackground = Color.White;
			TabItemSelectedBorder = SystemColors.ControlDark;
			TabItemSelectedBorderLight = Color.White;
		}

		private void ApplyRoundColors()
		{
			TabBackground = Color.FromArgb(242, 242, 242);
			TabItemBackground = Color.FromArgb(250, 250, 250);
			TabItemBackground2 = Color.FromArgb(226, 226, 226);
			TabItemBorder = Color.FromArgb(150, 150, 150);
			TabItemHotBackground = Color.FromArgb(255, 255, 255);
			TabItemHotBackground2 = Color.FromArgb(236, 236, 236);
			TabItemSelectedBackground = Color.White;
			TabItemSelectedBackground2 = Color.FromArgb(242, 242, 242);
			TabItemSelectedBorder = Color.FromArgb(120, 120, 120);
		}

		/// <summary>
		/// Takes the tab colours of the Office 2007 colour table of the global renderer.
		/// </summary>
		private void ApplyOffice2007Colors()
		{
			Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
			if (renderer == null)
				return;
			Office2007TabColorTable table = renderer.ColorTable.TabControl;
			if (!table.TabBackground.IsEmpty)
			{
				TabBackground = table.TabBackground.Start;
				TabBackground2 = table.TabBackground.End;
				TabBackgroundGradientAngle = table.TabBackground.GradientAngle;
			}
			SetState(table.Default, out TabItemBackground, out TabItemBackground2, out TabItemBorder, out TabItemBorderLight, out TabItemText);
			Color light;
			SetState(table.MouseOver, out TabItemHotBackground, out TabItemHotBackground2, out TabItemHotBorder, out light, out TabItemHotText);
			SetState(table.Selected, out TabItemSelectedBackground, out TabItemSelectedBackground2, out TabItemSelectedBorder, out TabItemSelectedBorderLight, out TabItemSelectedText);
		}

		private static void SetState(Office2007TabItemStateColorTable state, out Color back, out Color back2, out Color border, out Color light, out Color text)
		{
			back = state.TopBackground.Start;
			back2 = state.BottomBackground.End.IsEmpty ? state.TopBackground.End : state.BottomBackground.End;
			border = state.OuterBorder;
			light = state.InnerBorder;
			text = state.Text.IsEmpty ? SystemColors.ControlText : state.Text;
		}
	}
}
