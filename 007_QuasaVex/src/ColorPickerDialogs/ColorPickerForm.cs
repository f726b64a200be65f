/*
 * Shows a modal color picker with two tabs: a color wheel, and a sliders page with a hue slider, a
 * brightness strip and red, green and blue inputs. Every handler sends its color into
 * UpdateCurrentColor, which stores it in currentColor, shows it in the swatch and writes its
 * channels back into the RGB inputs. The updatingColor flag stops the input updates from feeding
 * back into the same path. Callers set BaseColor before showing the dialog and read CurrentColor
 * after OK or Cancel closes it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QuasaVex;
using QuasaVex.Controls;
using QuasaVex.Editors;
using System.Drawing;
using TabControl = QuasaVex.TabControl;

namespace ColorPickerDialogs
{
	[ToolboxItem(false)]
	internal class ColorPickerForm : Office2007Form
	{
		internal ButtonX OkDialogButton;

		internal ButtonX CancelDialogButton;

		internal Label SwatchLabelTop;

		internal Label SwatchLabelBottom;

		private TabControl tabControl;

		private TabControlPanel colorTabPanel;

		internal TabItem ColorTab;

		private TabControlPanel slidersTabPanel;

		internal TabItem SlidersTab;

		internal Label ModeLabel;

		internal ComboBoxEx ModeCombo;

		private IntegerInput blueInput;

		private IntegerInput greenInput;

		private IntegerInput redInput;

		private BrightnessStrips.BrightnessStrip brightnessStrip;

		private ColorSwatches.ColorSwatch colorSwatch;

		internal Label SlidersTitleLabel;

		internal Label GreenLabel;

		internal Label BlueLabel;

		internal Label ColorTitleLabel;

		internal Label RedLabel;

		private HueSliders.HueSlider hueSlider;

		private ColorWheels.ColorWheel colorWheel;

		private IContainer components;

		private Color baseColor;

		private Color currentColor;

		/// <summary>
		/// True only while UpdateCurrentColor is pushing a color out to the controls, so nested
		/// change events are dropped.
		/// </summary>
		private bool updatingColor;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorPickerForm()
		{
			baseColor = Color.Black;
			// Stays Empty until some control reports a color, so CurrentColor can be Empty after
			// the dialog closes.
			currentColor = Color.Empty;
			updatingColor = false;
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool b)
		{
			if (b)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			ColorTitleLabel = new Label();
			colorWheel = new ColorWheels.ColorWheel();
			BlueLabel = new Label();
			GreenLabel = new Label();
			blueInput = new IntegerInput();
			greenInput = new IntegerInput();
			redInput = new IntegerInput();
			SlidersTitleLabel = new Label();
			OkDialogButton = new ButtonX();
			CancelDialogButton = new ButtonX();
			SwatchLabelTop = new Label();
			SwatchLabelBottom = new Label();
			tabControl = new TabControl();
			colorTabPanel = new TabControlPanel();
			ColorTab = new TabItem(components);
			slidersTabPanel = new TabControlPanel();
			brightnessStrip = new BrightnessStrips.BrightnessStrip();
			hueSlider = new HueSliders.HueSlider();
			ModeCombo = new ComboBoxEx();
			RedLabel = new Label();
			ModeLabel = new Label();
			SlidersTab = new TabItem(components);
			colorSwatch = new ColorSwatches.ColorSwatch();
			((ISupportInitialize)blueInput).BeginInit();
			((ISupportInitialize)greenInput).BeginInit();
			((ISupportInitialize)redInput).BeginInit();
			((ISupportInitialize)tabControl).BeginInit();
			tabControl.SuspendLayout();
			colorTabPanel.SuspendLayout();
			slidersTabPanel.SuspendLayout();
			base.SuspendLayout();
			ColorTitleLabel.BackColor = Color.Transparent;
			ColorTitleLabel.Dock = DockStyle.Top;
			ColorTitleLabel.Location = new System.Drawing.Point(1, 1);
			ColorTitleLabel.Name = StringLookup.StringTable.Get(68056);
			ColorTitleLabel.Size = new System.Drawing.Size(224, 19);
			ColorTitleLabel.TabIndex = 1;
			ColorTitleLabel.Text = StringLookup.StringTable.Get(68098);
			ColorTitleLabel.TextAlign = ContentAlignment.BottomLeft;
			colorWheel.BackColor = Color.Transparent;
			colorWheel.Dock = DockStyle.Fill;
			colorWheel.Location = new System.Drawing.Point(1, 20);
			colorWheel.Name = StringLookup.StringTable.Get(68118);
			colorWheel.Size = new System.Drawing.Size(224, 267);
			colorWheel.TabIndex = 0;
			colorWheel.SelectedColorChanged += new EventHandler(ColorWheel_SelectedColorChanged);
			BlueLabel.BackColor = Color.Transparent;
			BlueLabel.Location = new System.Drawing.Point(4, 256);
			BlueLabel.Name = StringLookup.StringTable.Get(68156);
			BlueLabel.Size = new System.Drawing.Size(90, 16);
			BlueLabel.TabIndex = 10;
			BlueLabel.Text = StringLookup.StringTable.Get(68178);
			GreenLabel.BackColor = Color.Transparent;
			GreenLabel.Location = new System.Drawing.Point(4, 232);
			GreenLabel.Name = StringLookup.StringTable.Get(68194);
			GreenLabel.Size = new System.Drawing.Size(90, 16);
			GreenLabel.TabIndex = 8;
			GreenLabel.Text = StringLookup.StringTable.Get(68218);
			blueInput.Location = new System.Drawing.Point(98, 260);
			blueInput.MaxValue = 255;
			blueInput.MinValue = 0;
			blueInput.ShowUpDown = true;
			blueInput.AllowEmptyState = false;
			blueInput.Name = StringLookup.StringTable.Get(68236);
			blueInput.Size = new System.Drawing.Size(47, 20);
			blueInput.TabIndex = 11;
			blueInput.ValueChanged += new EventHandler(RgbInput_ValueChanged);
			greenInput.Location = new System.Drawing.Point(98, 236);
			greenInput.MaxValue = 255;
			greenInput.MinValue = 0;
			greenInput.ShowUpDown = true;
			greenInput.AllowEmptyState = false;
			greenInput.Name = StringLookup.StringTable.Get(68262);
			greenInput.Size = new System.Drawing.Size(47, 20);
			greenInput.TabIndex = 9;
			greenInput.ValueChanged += new EventHandler(RgbInput_ValueChanged);
			redInput.Location = new System.Drawing.Point(98, 212);
			redInput.MaxValue = 255;
			redInput.MinValue = 0;
			redInput.ShowUpDown = true;
			redInput.AllowEmptyState = false;
			redInput.Name = StringLookup.StringTable.Get(68290);
			redInput.Size = new System.Drawing.Size(47, 20);
			redInput.TabIndex = 7;
			redInput.ValueChanged += new EventHandler(RgbInput_ValueChanged);
			SlidersTitleLabel.BackColor = Color.Transparent;
			SlidersTitleLabel.Dock = DockStyle.Top;
			SlidersTitleLabel.Location = new System.Drawing.Point(1, 1);
			SlidersTitleLabel.Name = StringLookup.StringTable.Get(68314);
			SlidersTitleLabel.Size = new System.Drawing.Size(224, 20);
			SlidersTitleLabel.TabIndex = 2;
			SlidersTitleLabel.Text = StringLookup.StringTable.Get(68352);
			SlidersTitleLabel.TextAlign = ContentAlignment.BottomLeft;
			OkDialogButton.DialogResult = DialogResult.OK;
			OkDialogButton.Location = new System.Drawing.Point(242, 6);
			OkDialogButton.ColorTable = eButtonColor.OrangeWithBackground;
			OkDialogButton.Name = StringLookup.StringTable.Get(68372);
			OkDialogButton.Size = new System.Drawing.Size(74, 24);
			OkDialogButton.TabIndex = 1;
			OkDialogButton.Text = StringLookup.StringTable.Get(68392);
			CancelDialogButton.DialogResult = DialogResult.Cancel;
			CancelDialogButton.Location = new System.Drawing.Point(242, 36);
			CancelDialogButton.ColorTable = eButtonColor.OrangeWithBackground;
			CancelDialogButton.Name = StringLookup.StringTable.Get(68400);
			CancelDialogButton.Size = new System.Drawing.Size(74, 24);
			CancelDialogButton.TabIndex = 2;
			CancelDialogButton.Text = StringLookup.StringTable.Get(68428);
			SwatchLabelTop.Location = new System.Drawing.Point(256, 232);
			SwatchLabelTop.Name = StringLookup.StringTable.Get(68444);
			SwatchLabelTop.Size = new System.Drawing.Size(44, 12);
			SwatchLabelTop.TabIndex = 4;
			SwatchLabelTop.Text = StringLookup.StringTable.Get(68474);
			SwatchLabelTop.TextAlign = ContentAlignment.MiddleCenter;
			SwatchLabelBottom.Location = new System.Drawing.Point(256, 306);
			SwatchLabelBottom.Name = StringLookup.StringTable.Get(68484);
			SwatchLabelBottom.Size = new System.Drawing.Size(44, 16);
			SwatchLabelBottom.TabIndex = 5;
			SwatchLabelBottom.Text = StringLookup.StringTable.Get(68522);
			SwatchLabelBottom.TextAlign = ContentAlignment.MiddleCenter;
			tabControl.BackColor = Color.Transparent;
			tabControl.CanReorderTabs = true;
			tabControl.ColorScheme.TabBackground = Color.Transparent;
			tabControl.Controls.Add(slidersTabPanel);
			tabControl.Controls.Add(colorTabPanel);
			tabControl.FixedTabSize = new System.Drawing.Size(60, 0);
			tabControl.Location = new System.Drawing.Point(8, 8);
			tabControl.Name = StringLookup.StringTable.Get(68540);
			tabControl.SelectedTabFont = new System.Drawing.Font(StringLookup.StringTable.Get(68566), 8.25f, FontStyle.Bold);
			tabControl.SelectedTabIndex = 0;
			tabControl.Size = new System.Drawing.Size(226, 314);
			tabControl.Style = eTabStripStyle.VS2005;
			tabControl.TabIndex = 6;
			tabControl.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			tabControl.Tabs.Add(ColorTab);
			tabControl.Tabs.Add(SlidersTab);
			tabControl.ThemeAware = true;
			colorTabPanel.Controls.Add(colorWheel);
			colorTabPanel.Controls.Add(ColorTitleLabel);
			colorTabPanel.Dock = DockStyle.Fill;
			colorTabPanel.DockPadding.All = 1;
			colorTabPanel.Location = new System.Drawing.Point(0, 26);
			colorTabPanel.Name = StringLookup.StringTable.Get(68610);
			colorTabPanel.Size = new System.Drawing.Size(226, 288);
			colorTabPanel.Style.BackColor1.Color = SystemColors.Control;
			colorTabPanel.Style.Border = eBorderType.SingleLine;
			colorTabPanel.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			colorTabPanel.Style.GradientAngle = 90;
			colorTabPanel.TabIndex = 1;
			colorTabPanel.TabItem = ColorTab;
			colorTabPanel.ThemeAware = true;
			ColorTab.AttachedControl = colorTabPanel;
			ColorTab.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
			ColorTab.Name = StringLookup.StringTable.Get(68646);
			ColorTab.Text = StringLookup.StringTable.Get(68680);
			slidersTabPanel.Controls.Add(brightnessStrip);
			slidersTabPanel.Controls.Add(greenInput);
			slidersTabPanel.Controls.Add(GreenLabel);
			slidersTabPanel.Controls.Add(redInput);
			slidersTabPanel.Controls.Add(hueSlider);
			slidersTabPanel.Controls.Add(ModeCombo);
			slidersTabPanel.Controls.Add(RedLabel);
			slidersTabPanel.Controls.Add(ModeLabel);
			slidersTabPanel.Controls.Add(blueInput);
			slidersTabPanel.Controls.Add(BlueLabel);
			slidersTabPanel.Controls.Add(SlidersTitleLabel);
			slidersTabPanel.Dock = DockStyle.Fill;
			slidersTabPanel.DockPadding.All = 1;
			slidersTabPanel.Location = new System.Drawing.Point(0, 26);
			slidersTabPanel.Name = StringLookup.StringTable.Get(68700);
			slidersTabPanel.Size = new System.Drawing.Size(226, 288);
			slidersTabPanel.Style.BackColor1.Color = SystemColors.Control;
			slidersTabPanel.Style.Border = eBorderType.SingleLine;
			slidersTabPanel.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			slidersTabPanel.Style.GradientAngle = 90;
			slidersTabPanel.TabIndex = 2;
			slidersTabPanel.TabItem = SlidersTab;
			slidersTabPanel.ThemeAware = true;
			brightnessStrip.BackColor = Color.Transparent;
			brightnessStrip.Location = new System.Drawing.Point(188, 28);
			brightnessStrip.Name = StringLookup.StringTable.Get(68736);
			brightnessStrip.SetBaseColor(Color.FromArgb(255, 255, 255));
			brightnessStrip.Size = new System.Drawing.Size(32, 152);
			brightnessStrip.TabIndex = 12;
			brightnessStrip.SelectedColorChanged += new EventHandler(BrightnessStrip_SelectedColorChanged);
			hueSlider.Location = new System.Drawing.Point(8, 28);
			hueSlider.Name = StringLookup.StringTable.Get(68782);
			hueSlider.Size = new System.Drawing.Size(174, 152);
			hueSlider.TabIndex = 3;
			hueSlider.SelectedColorChanged += new EventHandler(HueSlider_SelectedColorChanged);
			ModeCombo.DrawMode = DrawMode.OwnerDrawFixed;
			ModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBox.ObjectCollection items = ModeCombo.Items;
			object[] items2 = new object[1]
			{
				StringLookup.StringTable.Get(68824)
			};
			items.AddRange(items2);
			ModeCombo.Location = new System.Drawing.Point(98, 188);
			ModeCombo.Name = StringLookup.StringTable.Get(68834);
			ModeCombo.Size = new System.Drawing.Size(89, 21);
			ModeCombo.TabIndex = 5;
			RedLabel.BackColor = Color.Transparent;
			RedLabel.Location = new System.Drawing.Point(4, 212);
			RedLabel.Name = StringLookup.StringTable.Get(68868);
			RedLabel.Size = new System.Drawing.Size(90, 16);
			RedLabel.TabIndex = 6;
			RedLabel.Text = StringLookup.StringTable.Get(68888);
			ModeLabel.BackColor = Color.Transparent;
			ModeLabel.Location = new System.Drawing.Point(4, 192);
			ModeLabel.Name = StringLookup.StringTable.Get(68902);
			ModeLabel.Size = new System.Drawing.Size(90, 16);
			ModeLabel.TabIndex = 4;
			ModeLabel.Text = StringLookup.StringTable.Get(68936);
			SlidersTab.AttachedControl = slidersTabPanel;
			SlidersTab.CloseButtonBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
			SlidersTab.Name = StringLookup.StringTable.Get(68966);
			SlidersTab.Text = StringLookup.StringTable.Get(68996);
			colorSwatch.SetBaseColor(Color.Black);
			colorSwatch.Location = new System.Drawing.Point(252, 252);
			colorSwatch.Name = StringLookup.StringTable.Get(69012);
			colorSwatch.SetCurrentColor(Color.Empty);
			colorSwatch.Size = new System.Drawing.Size(56, 48);
			colorSwatch.TabIndex = 7;
			AcceptButton = OkDialogButton;
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			CancelButton = CancelDialogButton;
			base.ClientSize = new System.Drawing.Size(324, 326);
			base.Controls.Add(colorSwatch);
			base.Controls.Add(tabControl);
			base.Controls.Add(SwatchLabelBottom);
			base.Controls.Add(SwatchLabelTop);
			base.Controls.Add(CancelDialogButton);
			base.Controls.Add(OkDialogButton);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringLookup.StringTable.Get(69058);
			base.ShowInTaskbar = false;
			Text = StringLookup.StringTable.Get(69096);
			base.Load += new EventHandler(ColorPickerForm_Load);
			((ISupportInitialize)blueInput).EndInit();
			((ISupportInitialize)greenInput).EndInit();
			((ISupportInitialize)redInput).EndInit();
			((ISupportInitialize)tabControl).EndInit();
			tabControl.ResumeLayout(false);
			colorTabPanel.ResumeLayout(false);
			slidersTabPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs b)
		{
			base.OnLoad(b);
			// Widens both tabs to fit the longer caption plus 5 pixels, starting from 60; a
			// caption measuring 70 gives a width of 75.
			System.Drawing.Size fixedTabSize = tabControl.FixedTabSize;
			Graphics graphics = CreateGraphics();
			try
			{
				System.Drawing.Size size = Runtime.TextDrawingHelper.MeasureTextSize(graphics, SlidersTab.Text, Font);
				System.Drawing.Size size2 = Runtime.TextDrawingHelper.MeasureTextSize(graphics, ColorTab.Text, Font);
				fixedTabSize.Width = Math.Max(fixedTabSize.Width, size.Width + 5);
				fixedTabSize.Width = Math.Max(fixedTabSize.Width, size2.Width + 5);
			}
			finally
			{
				if (graphics != null)
				{
					((IDisposable)graphics).Dispose();
				}
			}
			tabControl.FixedTabSize = fixedTabSize;
			// Half of the 226-pixel tab control is 113, so a caption measuring 110 (width 115)
			// clears the fixed size.
			if (fixedTabSize.Width > tabControl.Width / 2)
			{
				tabControl.FixedTabSize = System.Drawing.Size.Empty;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ApplyStyle(eDotNetBarStyle style)
		{
			// Only the Office2007 style turns on the form's custom styling; every other style
			// falls back to the VS2005 tab look.
			if (style == eDotNetBarStyle.Office2007)
			{
				base.EnableCustomStyle = true;
				tabControl.Style = eTabStripStyle.Office2007Dock;
			}
			else
			{
				base.EnableCustomStyle = false;
				tabControl.Style = eTabStripStyle.VS2005;
			}
			CancelDialogButton.Style = style;
			OkDialogButton.Style = style;
			tabControl.BackColor = Color.Transparent;
			tabControl.ColorScheme.TabBackground = Color.Transparent;
			tabControl.ColorScheme.TabBackground2 = Color.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ColorWheel_SelectedColorChanged(object b, EventArgs c)
		{
			UpdateCurrentColor(colorWheel.GetSelectedColor());
			// The wheel's color also becomes the base of the brightness strip, so the sliders page
			// follows the wheel.
			brightnessStrip.SetBaseColor(colorWheel.GetSelectedColor());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HueSlider_SelectedColorChanged(object b, EventArgs c)
		{
			// The base must be set first so that the strip's selected color reflects the new hue
			// when it is read.
			brightnessStrip.SetBaseColor(hueSlider.GetSelectedColor());
			UpdateCurrentColor(brightnessStrip.GetSelectedColor());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCurrentColor(Color b)
		{
			if (!updatingColor)
			{
				// Setting the RGB inputs below raises RgbInput_ValueChanged, which calls back
				// here; the flag makes those nested calls do nothing.
				updatingColor = true;
				try
				{
					currentColor = b;
					colorSwatch.SetCurrentColor(b);
					redInput.Value = currentColor.R;
					greenInput.Value = currentColor.G;
					blueInput.Value = currentColor.B;
				}
				finally
				{
					// Cleared in finally so an exception cannot leave every later update ignored.
					updatingColor = false;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ColorPickerForm_Load(object b, EventArgs c)
		{
			// The combo holds a single entry, so index 0 is the only valid selection.
			ModeCombo.SelectedIndex = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RgbInput_ValueChanged(object b, EventArgs c)
		{
			// The inputs are limited to 0–255, so FromArgb gets valid channels and builds an
			// opaque color.
			UpdateCurrentColor(Color.FromArgb(redInput.Value, greenInput.Value, blueInput.Value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BrightnessStrip_SelectedColorChanged(object b, EventArgs c)
		{
			UpdateCurrentColor(brightnessStrip.GetSelectedColor());
		}

		public Color BaseColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return baseColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				baseColor = value;
				// The base color is shown in the swatch next to the current color.
				colorSwatch.SetBaseColor(value);
			}
		}

		/// <summary>
		/// Read-only; it changes only through UpdateCurrentColor.
		/// </summary>
		public Color CurrentColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return currentColor;
			}
		}
	}
}
