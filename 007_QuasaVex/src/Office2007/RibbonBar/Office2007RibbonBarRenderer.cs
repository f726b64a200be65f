/*
 * Paints the Office 2007 dialog launcher of a ribbon bar. GetStateColorTable picks the state
 * colors, and PaintBar uses them to draw a bordered two-tone background when both background
 * colors are set. PaintBar then builds a small 8 by 8 glyph from lines and a rounded square and
 * paints it twice: first one pixel down and right in the shade color, then in place in the main
 * color. The ColorTable property, backed by the field free, must be set before PaintBar runs,
 * because GetStateColorTable reads it without a null check.
 */
using System.Runtime.CompilerServices;
using QuasaVex;
using QuasaVex.Rendering;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ribbon.BarBase;
using ShapeBuilders;
using ShapeLines;
using ShapePainters;
using ShapePainting;
using Borders;
using Fills;
using Layout;
using Geometry;
namespace Office2007.RibbonBar
{
    internal class Office2007RibbonBarRenderer:RibbonBarRendererBase,IColorTableProvider
    {
        private Office2007ColorTable free;
        public Office2007ColorTable ColorTable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return free;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {free=value;}}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintBar(RibbonBarRendererEventArgs e)
        {
            Rectangle bounds=e.Bounds;
            Graphics g=e.Graphics;
            bool rtla=e.RibbonBar.RightToLeft==RightToLeft.Yes;
            Office2007DialogLauncherStateColorTable s=GetStateColorTable(e);
            // When either background color is empty, the background is skipped and only the glyph
            // is drawn.
            if(!s.TopBackground.IsEmpty && !s.BottomBackground.IsEmpty)
            {
                // The outer shape has the outer border, the top color and 1-pixel padding. Its
                // children are a bottom-color shape with a fixed height of half the bounds (11 for
                // a 22-pixel button) and a shape that draws only the inner border.
                ShapeBuilder el=new ShapeBuilder(new BorderFill(s.OuterBorder),new ColorFill(s.TopBackground));
                el.SetPadding(new PaddingValues(1,1,1,1));
                ShapeBuilder bp=new ShapeBuilder(new ColorFill(s.BottomBackground));
                bp.GetFixedSize().Height=bounds.Height/2;
                el.GetChildren().Add(bp);
                ShapeBuilder ip=new ShapeBuilder(new BorderFill(s.InnerBorder));
                el.GetChildren().Add(ip);
                ShapePaintInfo p=new ShapePaintInfo(g,bounds);
                el.Paint(p);
            }
            // The glyph box is 8 by 8 and centered in bounds; for 40 by 24 bounds at the origin it
            // lands at (16, 8).
            Size size=new Size(8,
                8);
            if(rtla)
            {
                bounds=new Rectangle(
                    bounds.X+(bounds.Width-size.Width)/2,
                    bounds.Y+(bounds.Height-size.Height)/2,
                    size.Width,
                    size.Height);
            }else
            {
                bounds=new Rectangle(
                    bounds.X+(bounds.Width-size.Width)/2,
                    bounds.Y+(bounds.Height-size.Height)/2,
                    size.Width,
                    size.Height);
            }
            // Smoothing is set to Default while the glyph is drawn and restored at the end of the
            // method.
            SmoothingMode old=g.SmoothingMode;
            g.SmoothingMode=SmoothingMode.Default;
            // pen and sb start out in the shade color. The same objects are recolored later, so
            // the second paint reuses the glyph shapes in the main color.
            BorderFill pen=new BorderFill(s.DialogLauncherShade,1);
            ColorFill sb=new ColorFill(s.DialogLauncherShade);
            // The glyph is made of two lines from the origin, 6 pixels along the top and 6 down
            // the left, a 3 by 3 shape with corner radius 5, two lines meeting at (7, 7), and a
            // short diagonal from (4, 4) to (5, 5).
            IShapePainter plus=new IShapePainter();
            LineShape line=new LineShape(
                new GridPoint(),
                new GridPoint(6,0),pen);
            plus.GetChildren().Add(line);
            line=new LineShape(
                new GridPoint(),
                new GridPoint(0,6),pen);
            plus.GetChildren().Add(line);
            ShapeBuilder el2=new ShapeBuilder();
            el2.SetFill(sb);
            el2.GetCornerRadius().Horizontal=5;
            el2.GetCornerRadius().Vertical=5;
            el2.GetFixedSize().Width=3;
            el2.GetFixedSize().Height=3;
            plus.GetChildren().Add(el2);
            line=new LineShape(new GridPoint(7,
                4),new GridPoint(7,7),pen);
            plus.GetChildren().Add(line);
            line=new LineShape(new GridPoint(4,
                7),new GridPoint(7,7),pen);
            plus.GetChildren().Add(line);
            line=new LineShape(new GridPoint(4,
                4),new GridPoint(5,5),pen);
            plus.GetChildren().Add(line);
            // The shade copy is painted one pixel right and down. Then the colors switch to the
            // main color and the bounds move back, so the main copy lands on top of the shade with
            // a one-pixel offset.
            bounds.Offset(1,1);
            ShapePaintInfo pi=new ShapePaintInfo(g,bounds);
            plus.Paint(pi);
            pen.Color=s.DialogLauncher;
            sb.Color=s.DialogLauncher;
            bounds.Offset(-1,-1);
            pi.Bounds=bounds;
            plus.Paint(pi);
            g.SmoothingMode=old;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Office2007DialogLauncherStateColorTable GetStateColorTable(RibbonBarRendererEventArgs e)
        {
            Office2007DialogLauncherStateColorTable s=null;
            // Pressed is checked before MouseOver, so a pressed launcher under the mouse uses the
            // Pressed colors.
            if(e.Pressed)
            {
                s=free.DialogLauncher.Pressed;
            }else
            if(e.MouseOver)
            {
                s=free.DialogLauncher.MouseOver;
            }else
            {
                s=free.DialogLauncher.Default;
            }
            return s;
        }
    }
}
