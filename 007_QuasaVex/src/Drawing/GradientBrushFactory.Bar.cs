using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using QuasaVex;

namespace Drawing
{
	/// <summary>
	/// The helpers of the bars and their manager: styles, borders, colours and images in XML,
	/// item search, shortcuts, the drag outline window and the auto-hide slide.
	/// </summary>
	internal static partial class GradientBrushFactory
	{
		/// <summary>
		/// True for the looks a renderer paints (rather than the bar itself).
		/// </summary>
		public static bool IsRenderedStyle(eDotNetBarStyle style)
		{
			return style == eDotNetBarStyle.Office2007 || style == eDotNetBarStyle.StyleManagerControlled;
		}

		public static bool VistaMenuAvailable(eDotNetBarStyle style)
		{
			return IsOffice2007Style(style) && Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
		}

		public static bool IsThemedOS()
		{
			return ThemeSettings.ThemeRenderer.ThemesActive;
		}

		public static bool ShowPopupAnimation()
		{
			return SystemInformation.IsMenuAnimationEnabled;
		}

		/// <summary>
		/// True for a bar docked as a document with its tabs shown.
		/// </summary>
		public static bool IsTabbedDocument(Bar bar)
		{
			return bar.DockSide == eDockSide.Document && bar.LayoutType == eLayoutType.DockContainer;
		}

		/// <summary>
		/// True when the bar can lay out: it is not disposed and not being disposed.
		/// </summary>
		public static bool IsValid(Bar bar)
		{
			return bar != null && !bar.IsDisposed && !bar.Disposing;
		}

		public static void DrawBorder(Graphics g, eBorderType border, Rectangle r, Color color)
		{
			if (border != eBorderType.None)
				Drawing.BackgroundFiller.DrawRectangle(g, color, r);
		}

		public static void DrawBorder3D(Graphics g, Rectangle r, Border3DStyle style, Border3DSide sides, Color light)
		{
			DrawBorder3D(g, r, style, sides, light, false);
		}

		public static void DrawBorder3DRect(Graphics g, int x, int y, int width, int height, Border3DStyle style, Border3DSide sides, Color light)
		{
			DrawBorder3D(g, new Rectangle(x, y, width, height), style, sides, light, false);
		}

		public static void DrawBackgroundImage(Graphics g, Rectangle r, Image image, eBackgroundImagePosition position, byte alpha)
		{
			if (image == null)
				return;
			using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
			{
				System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
				matrix.Matrix33 = alpha / 255f;
				attributes.SetColorMatrix(matrix);
				Rectangle target;
				switch (position)
				{
					case eBackgroundImagePosition.Center:
						target = new Rectangle(r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
						break;
					case eBackgroundImagePosition.TopLeft:
						target = new Rectangle(r.Location, image.Size);
						break;
					case eBackgroundImagePosition.TopRight:
						target = new Rectangle(r.Right - image.Width, r.Y, image.Width, image.Height);
						break;
					case eBackgroundImagePosition.BottomLeft:
						target = new Rectangle(r.X, r.Bottom - image.Height, image.Width, image.Height);
						break;
					case eBackgroundImagePosition.BottomRight:
						target = new Rectangle(r.Right - image.Width, r.Bottom - image.Height, image.Width, image.Height);
						break;
					default:
						target = r;
						break;
				}
				g.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		/// <summary>
		/// A colour as text: its ARGB value in hex.
		/// </summary>
		public static string ColorToHexString(Color color)
		{
			return color.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads a colour written by ColorToHexString (or an RRGGBB text).
		/// </summary>
		public static Color GetColorFromHexRGB(string text)
		{
			return QuasaVex.ColorScheme.GetColor(text);
		}

		/// <summary>
		/// Writes an image into an element as base64 PNG.
		/// </summary>
		public static void bfx(Image image, XmlElement element)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
				element.InnerText = Convert.ToBase64String(stream.ToArray());
			}
		}

		public static Image DeserializeImage(XmlElement element)
		{
			if (element.InnerText.Length == 0)
				return null;
			return Image.FromStream(new MemoryStream(Convert.FromBase64String(element.InnerText)));
		}

		/// <summary>
		/// An image of the library's resources by name; a blank placeholder when there is none.
		/// </summary>
		public static Image LoadResourceImage(string name)
		{
			Stream stream = typeof(GradientBrushFactory).Assembly.GetManifestResourceStream(name);
			if (stream == null)
				return new Bitmap(9, 9);
			return Image.FromStream(stream);
		}

		#region Item search
		/// <summary>
		/// The first item of the given name in the tree under root, or null.
		/// </summary>
		public static BaseItem GetItem(BaseItem root, string name)
		{
			foreach (BaseItem item in root.SubItems)
			{
				if (item.Name == name)
					return item;
				BaseItem found = GetItem(item, name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Adds every item of the given name under root to the list.
		/// </summary>
		public static void GetItems(BaseItem root, string name, ArrayList list)
		{
			FindItem(root, name, list, null, false);
		}

		public static void GetItems(BaseItem root, string name, ArrayList list, Type itemType)
		{
			FindItem(root, name, list, itemType, false);
		}

		public static void GetItems(BaseItem root, string name, ArrayList list, Type itemType, bool useGlobalName)
		{
			FindItem(root, name, list, itemType, useGlobalName);
		}

		/// <summary>
		/// Adds every item under root whose name (or global name) matches and that is of the given
		/// type (any type when null) to the list.
		/// </summary>
		public static void FindItem(BaseItem root, string name, ArrayList list, Type itemType, bool useGlobalName)
		{
			foreach (BaseItem item in root.SubItems)
			{
				if ((useGlobalName ? item.GlobalName : item.Name) == name && (itemType == null || itemType.IsInstanceOfType(item)))
					list.Add(item);
				FindItem(item, name, list, itemType, useGlobalName);
			}
		}
		#endregion

		#region Shortcuts
		/// <summary>
		/// Runs the first enabled, visible item registered for the shortcut in the table
		/// (shortcut -> ShortcutBucket); true when one ran.
		/// </summary>
		public static bool ProcessShortcut(eShortcut key, Hashtable table)
		{
			Shortcuts.ShortcutBucket bucket = table == null ? null : table[key] as Shortcuts.ShortcutBucket;
			if (bucket == null)
				return false;
			foreach (BaseItem item in new ArrayList(bucket.Items.Values))
			{
				if (item.Enabled && item.Visible)
				{
					item.RaiseClick();
					return true;
				}
			}
			return false;
		}

		public static bool HandleShortcut(eShortcut key, Hashtable table)
		{
			return ProcessShortcut(key, table);
		}
		#endregion

		public static MdiClient GetMdiClient(Form form)
		{
			if (form == null || !form.IsMdiContainer)
				return null;
			foreach (Control c in form.Controls)
				if (c is MdiClient)
					return (MdiClient)c;
			return null;
		}

		/// <summary>
		/// True when the form is the active form (or has an active floating bar), so it may take
		/// keyboard commands.
		/// </summary>
		public static bool IsFormKeyboardActive(Form form)
		{
			Form active = Form.ActiveForm;
			return active == null || active == form || active is FloatingBarForm || form.ContainsFocus || form.IsMdiChild && form.MdiParent == active;
		}

		/// <summary>
		/// The window that shows where a dragged bar will dock: a gray, half transparent,
		/// borderless window.
		/// </summary>
		public static Form CreateOutlineForm()
		{
			Form form = new Form();
			form.FormBorderStyle = FormBorderStyle.None;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.Manual;
			form.BackColor = SystemColors.Highlight;
			form.Opacity = 0.5;
			form.TopMost = true;
			return form;
		}

		/// <summary>
		/// The screen area a floating bar's window must stay reachable in.
		/// </summary>
		public static DockHitInfo bgd(FloatingBarForm form)
		{
			if (form == null)
				return null;
			return new DockHitInfo(Screen.FromControl(form).WorkingArea);
		}

		/// <summary>
		/// Slides a bar from one rectangle to another over the given time (auto-hide), then shows it
		/// at the end rectangle.
		/// </summary>
		public static void AnimateBarBounds(Bar bar, bool show, int time, Rectangle from, Rectangle to)
		{
			if (time > 0 && from != to)
			{
				DateTime start = DateTime.Now;
				bar.Bounds = from;
				bar.Visible = true;
				for (double t = 0; t < 1; t = (DateTime.Now - start).TotalMilliseconds / time)
				{
					bar.Bounds = new Rectangle(from.X + (int)((to.X - from.X) * t), from.Y + (int)((to.Y - from.Y) * t),
						from.Width + (int)((to.Width - from.Width) * t), from.Height + (int)((to.Height - from.Height) * t));
					bar.Update();
					System.Threading.Thread.Sleep(10);
				}
			}
			bar.Bounds = to;
			bar.Visible = show;
		}
	}
}
