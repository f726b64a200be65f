using System;
using System.Drawing;

namespace QuasaVex
{
	internal class ElementStyleLayout
	{
		// Sets the style height, taking care about borders, margins etc.
		public static void SetStyleHeight(ElementStyle style,Font defaultFont)
		{
			// Font

			int iHeight=defaultFont.Height;

			// Height is measured on the style returned by GetElementStyle, so the font and border
			// values come from it rather than from the style passed in.
			ElementStyle	styleToUse=ElementStyleDisplay.GetElementStyle(style);

			if(styleToUse.Font!=null)
				iHeight=styleToUse.Font.Height;

			// Border width counts only when that side's border is painted.
			if(styleToUse.PaintTopBorder())
				iHeight+=styleToUse.BorderTopWidth;

			if(styleToUse.PaintBottomBorder())
				iHeight+=styleToUse.BorderBottomWidth;

			// Margin
			iHeight+=styleToUse.MarginTop+style.MarginBottom;

			// Padding
			iHeight+=styleToUse.PaddingTop+styleToUse.PaddingBottom;

            // Only the height is set here; the width is passed as 0.
            style.SetSize(new Size(0, iHeight));
		}
		
		// Calculates the horizontal whitespace in pixels occupied by a style.
		public static int HorizontalStyleWhiteSpace(ElementStyle style)
		{
			return LeftWhiteSpace(style) + RightWhiteSpace(style);
		}

		// Calculates the vertical whitespace in pixels occupied by a style.
		public static int VerticalStyleWhiteSpace(ElementStyle style)
		{
			return TopWhiteSpace(style) + BottomWhiteSpace(style);
		}

		// Galculates the whitespace in pixels occupied by a style on the left of an element.
		public static int LeftWhiteSpace(ElementStyle style)
		{
			return StyleWhiteSpace(style, eSpacePart.Padding | eSpacePart.Border | eSpacePart.Margin, eStyleSide.Left);
		}

        // Calculates the whitespace in pixels occupied by a style and components of a style on the left of an element.
        public static int LeftWhiteSpace(ElementStyle style, eSpacePart part)
        {
            return StyleWhiteSpace(style, part, eStyleSide.Left);
        }

		// Galculates the whitespace in pixels occupied by a style on the right of an element.
		public static int RightWhiteSpace(ElementStyle style)
		{
			return StyleWhiteSpace(style, eSpacePart.Padding | eSpacePart.Border | eSpacePart.Margin, eStyleSide.Right);
		}

        // Calculates the whitespace in pixels occupied by a style and components of a style on the right of an element.
        public static int RightWhiteSpace(ElementStyle style, eSpacePart part)
        {
            return StyleWhiteSpace(style, part, eStyleSide.Right);
        }

		// Galculates the whitespace in pixels occupied by a style on top of an element.
		public static int TopWhiteSpace(ElementStyle style)
		{
			return StyleWhiteSpace(style, eSpacePart.Padding | eSpacePart.Border | eSpacePart.Margin, eStyleSide.Top);
		}

        // Calculates the whitespace in pixels occupied by a style and components of a style on top of an element.
        public static int TopWhiteSpace(ElementStyle style, eSpacePart part)
        {
            return StyleWhiteSpace(style, part, eStyleSide.Top);
        }

		// Galculates the whitespace in pixels occupied by a style on the bottom of an element.
		public static int BottomWhiteSpace(ElementStyle style)
		{
			return StyleWhiteSpace(style, eSpacePart.Padding | eSpacePart.Border | eSpacePart.Margin, eStyleSide.Bottom);
		}

		// Galculates the whitespace in pixels occupied by a style and components of a style on the bottom of an element.
		public static int BottomWhiteSpace(ElementStyle style,eSpacePart part)
		{
			return StyleWhiteSpace(style, part, eStyleSide.Bottom);
		}

		// Galculates the whitespace in pixels occupied by a style and components of a style for a certain side.
		public static int StyleWhiteSpace(ElementStyle styleToBeUsed, eSpacePart part, eStyleSide side)
		{
			// Every side lookup reads the style returned by GetElementStyle, not the style passed
			// in.
			ElementStyle	style=ElementStyleDisplay.GetElementStyle(styleToBeUsed);
			int				iOccupiedSpace=0;

			// Margin
			if((part&(eSpacePart.Margin))==eSpacePart.Margin)
			{
				switch(side)
				{
					case eStyleSide.Bottom:
						iOccupiedSpace+=style.MarginBottom;
						break;
					case eStyleSide.Left:
						iOccupiedSpace+=style.MarginLeft;
						break;
					case eStyleSide.Right:
						iOccupiedSpace+=style.MarginRight;
						break;
					case eStyleSide.Top:
						iOccupiedSpace+=style.MarginTop;
						break;
				}
			}

			// Padding
			if((part&(eSpacePart.Padding))==eSpacePart.Padding)
			{
				switch(side)
				{
					case eStyleSide.Bottom:
						iOccupiedSpace+=style.PaddingBottom;
						break;
					case eStyleSide.Left:
						iOccupiedSpace+=style.PaddingLeft;
						break;
					case eStyleSide.Right:
						iOccupiedSpace+=style.PaddingRight;
						break;
					case eStyleSide.Top:
						iOccupiedSpace+=style.PaddingTop;
						break;
				}
			}

			// Border
			if((part&(eSpacePart.Border))==eSpacePart.Border)
			{
				switch(side)
				{
					case eStyleSide.Bottom:
						if(style.PaintBottomBorder())
							iOccupiedSpace+=style.BorderBottomWidth;
						
						// Etched and Double borders take twice the bottom width, once from the
						// painted check and once here. With width 2 and Double, 4 pixels are
						// reserved.
						if(style.BorderBottom==eStyleBorderType.Etched || style.BorderBottom==eStyleBorderType.Double)
							iOccupiedSpace+=style.BorderBottomWidth;
						break;
					case eStyleSide.Left:
						if(style.PaintLeftBorder())
							iOccupiedSpace+=style.BorderLeftWidth;
						
						if(style.BorderLeft==eStyleBorderType.Etched || style.BorderLeft==eStyleBorderType.Double)
							iOccupiedSpace+=style.BorderLeftWidth;
						break;
					case eStyleSide.Right:
						if(style.PaintRightBorder())
							iOccupiedSpace+=style.BorderRightWidth;

						if(style.BorderRight==eStyleBorderType.Etched || style.BorderRight==eStyleBorderType.Double)
							iOccupiedSpace+=style.BorderRightWidth;
						break;
					case eStyleSide.Top:
						if(style.PaintTopBorder())
							iOccupiedSpace+=style.BorderTopWidth;
						
						if(style.BorderTop==eStyleBorderType.Etched || style.BorderTop==eStyleBorderType.Double)
							iOccupiedSpace+=style.BorderTopWidth;
						break;
				}
			}

			return iOccupiedSpace;
		}

		// Returns the rectangle in the remaining space for a style
		public static Rectangle GetInnerRect(ElementStyle style,Rectangle rect)
		{
			// Rectangle is a value type, so the caller's rectangle is unchanged and only the
			// returned copy is shrunk.
			rect.X+=LeftWhiteSpace(style);
			// Width loses both sides. With left 3 and right 5, a 100 wide rect becomes 92 wide at
			// X+3. Nothing stops the result going negative.
			rect.Width-=HorizontalStyleWhiteSpace(style);

			rect.Y+=TopWhiteSpace(style);
			rect.Height-=VerticalStyleWhiteSpace(style);

			return rect;
		}
	}
}
