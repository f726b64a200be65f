using System;
using System.Drawing;
using System.IO;

namespace Drawing3
{
	internal static class GradientBrushFactory
	{
		/// <summary>
		/// Reads an image written as base64 text (for example the ribbon start button images).
		/// Text that holds no image gives null.
		/// </summary>
		public static Image ColorFromString(string text)
		{
			try
			{
				byte[] data = Convert.FromBase64String(text);
				using (MemoryStream stream = new MemoryStream(data))
				{
					// The bitmap is copied so that it does not depend on the stream after return.
					using (Image image = Image.FromStream(stream))
						return new Bitmap(image);
				}
			}
			catch (FormatException)
			{
				return null;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
