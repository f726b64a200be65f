/*
 * Paints Office 2007 style scrollbar parts through shape painters that are built once in the
 * constructor around shared border and fill objects. Each paint call looks up the colour table for
 * the scrollbar state, copies its colours into those shared objects, and then runs the matching
 * painter. The painters therefore always draw with the latest call's colours. ColorTable must be
 * set before any paint call, because the state lookup reads it; UseAppScrollBar chooses between
 * its application and regular colour sets. PaintLeftArrow and PaintUpArrow paint the track with a
 * grip sign.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuasaVex;
using Borders;
using Fills;
using Layout;
using ShapeBuilders;
using ShapePainters;
using ShapePainting;
using Rendering.Base;

namespace Rendering.Office2007
{
	#region ScrollBar rendering
	internal class Office2007ScrollBarRenderer : ScrollBarRendererBase, IColorTableProvider
	{
		private QuasaVex.Rendering.Office2007ColorTable _colorTable;
		/// <summary>
		/// Makes GetStateColorTable read AppScrollBar instead of ScrollBar.
		/// </summary>
		private bool _appScrollbar;

        /// <summary>
        /// Referenced by the painter from CreateUpDownImageAppearance and rewritten by
        /// PaintBackground on every call.
        /// </summary>
        private BorderFill _upDownOuterBorder;
        private ColorFill _upDownBackground;

        private BorderFill _backOuterBorder;
        private BorderFill _backInnerBorder;
        private ColorFill _backBackground;

        /// <summary>
        /// Thumb layers referenced by the painter from CreateSliderAppearance and refilled by
        /// PaintThumb before each paint.
        /// </summary>
        private BorderFill _sliderOuterBorder;
        private BorderFill _sliderInnerBorder;
        private ColorFill _sliderBackground;

		private ColorFill _sliderLinearSignBackground;	// Sign on slider

		private IShapePainter _backAppearance;
        private IShapePainter _sliderAppearance;

		private Size _cornerSize;		// Triangle image size
        /// <summary>
        /// Innermost thumb layer; it holds an arrow path only while PaintThumb paints.
        /// </summary>
        private GraphicsStateScope _sliderImageAppearance;
		private IShapePainter _upDownImageAppearance;

		public QuasaVex.Rendering.Office2007ColorTable ColorTable
		{
			get{return _colorTable;}
			set{_colorTable = value;}
		}

		/// <summary>
		/// The border and fill objects must exist before the Create methods run, since those
		/// methods hand them to the painters they build.
		/// </summary>
		public Office2007ScrollBarRenderer() : base()
		{
			_colorTable = null;
			_appScrollbar = false;

            _upDownOuterBorder = new BorderFill(1);
            _upDownBackground = new ColorFill();

            _backOuterBorder = new BorderFill(1);
            _backInnerBorder = new BorderFill(1);
            _backBackground = new ColorFill();

            _sliderOuterBorder = new BorderFill(1);
            _sliderInnerBorder = new BorderFill(1);
            _sliderBackground = new ColorFill();

			_sliderLinearSignBackground = new ColorFill();

            _upDownImageAppearance = CreateUpDownImageAppearance();
			_sliderAppearance = CreateSliderAppearance();
			_backAppearance = CreateAppearance();
            // 9x5 fits an up or down arrow; GetPath swaps it to 5x9 for left and right.
            _cornerSize = new Size(9, 5);
		}

		/// <summary>
		/// Paints background.
		/// </summary>
		public override void PaintBackground(Graphics g, Rectangle bounds,
			ScrollBarState flags, bool vertical, bool lineBorder, bool right)
		{
			QuasaVex.Rendering.Office2007ScrollBarStateColorTable ct=GetStateColorTable(flags);
			if(ct==null)return;

			// With lineBorder the shape loses its border and a single one-pixel line is drawn
			// afterwards instead. The line runs along the top edge when vertical, otherwise along
			// the right edge when right is set, else at x = 0.
			if(lineBorder)
				_upDownOuterBorder.Set(null);
			else
				_upDownOuterBorder.Set(ct.Border);

			_upDownBackground.Assign(ct.Background);
            // The gradient runs at 90 degrees for a vertical bar and 0 for a horizontal one.
            _upDownBackground.AngleWidth = vertical ? 90 : 0;
			_upDownImageAppearance.Paint(new AppearancePaintInfo(g, bounds));
			if(lineBorder && !ct.Border.Start.IsEmpty)
			{
				if(vertical)
					Drawing.BackgroundFiller.DrawLine(g, bounds.X, bounds.Y, bounds.Right, bounds.Y,
						ct.Border.Start, 1);
				else if(right)
					Drawing.BackgroundFiller.DrawLine(g, bounds.Right-1, bounds.Y, bounds.Right-1, bounds.Bottom,
						ct.Border.Start, 1);
				else
					Drawing.BackgroundFiller.DrawLine(g, 0, bounds.Y, 0, bounds.Bottom,
						ct.Border.Start, 1);
			}
		}
		/// <summary>
		/// Paints the scrollbar thumb.
		/// </summary>
		public override void PaintThumb(Graphics g, Rectangle bounds, ArrowDirection direction, ScrollBarState flags)
		{
			QuasaVex.Rendering.Office2007ScrollBarStateColorTable ct=GetStateColorTable(flags);
			if(ct==null)return;

            _sliderOuterBorder.Set(ct.ThumbOuterBorder);
            _sliderInnerBorder.Set(ct.ThumbInnerBorder);
            _sliderBackground.Gradient = ct.ThumbBackground;
			_sliderLinearSignBackground.Assign(ct.ThumbSignBackground);

			// A new arrow path is made for each call and disposed after painting. Image is then
			// set to null, so the layer never keeps a disposed path between calls.
			_sliderImageAppearance.Image=GetPath(direction);

			_sliderAppearance.Paint(new AppearancePaintInfo(g, bounds));
			_sliderImageAppearance.Image.Dispose();
			_sliderImageAppearance.Image=null;
		}

		/// <summary>
		/// Matches flags against single states only. Any other value gives null, and each paint
		/// method then returns without drawing.
		/// </summary>
		private QuasaVex.Rendering.Office2007ScrollBarStateColorTable GetStateColorTable(ScrollBarState flags)
		{
			QuasaVex.Rendering.Office2007ScrollBarColorTable ct=_appScrollbar ?
				_colorTable.AppScrollBar : _colorTable.ScrollBar;
			if(flags==ScrollBarState.Default)
				return ct.Default;
			else if(flags==ScrollBarState.Disabled)
				return ct.Disabled;
			else if(flags==ScrollBarState.MouseOverControl)
				return ct.MouseOverControl;
			else if(flags==ScrollBarState.MouseOverItem)
				return ct.MouseOver;
			else if(flags==ScrollBarState.Pressed)
				return ct.Pressed;
			return null;
		}

		/// <summary>
		/// Paints the track and its background sign.
		/// </summary>
		public override void PaintLeftArrow(Graphics g, Rectangle bounds, ScrollBarState flags)
		{	
			QuasaVex.Rendering.Office2007ScrollBarStateColorTable ct=GetStateColorTable(flags);
			if(ct==null)return;

            _backOuterBorder.Set(ct.TrackOuterBorder);
			_backInnerBorder.Set(ct.TrackInnerBorder);
			_backBackground.Gradient = ct.TrackBackground;
			// A vertical gradient here, where PaintUpArrow uses 0 degrees.
			_backBackground.AngleWidth=90;
			_backAppearance.Paint(new AppearancePaintInfo(g, bounds));
			// The grip is drawn only on a track taller than 10 pixels whose table has a sign start
			// colour.
			if(bounds.Height>10 && !ct.TrackSignBackground.Start.IsEmpty)
			{
				// Centres an 8x8 box: a 17x20 track at (0,0) puts r at (5,6). The loop then fills
				// x 5 to 12 with vertical lines, alternating start and end colours; the end
				// columns stay blank when End is empty.
				Rectangle r=new Rectangle(bounds.X+(bounds.Width-7)/2, bounds.Y+(bounds.Height-8)/2, 8, 8);
				System.Drawing.Pen start=new Pen(ct.TrackSignBackground.Start, 1);
				System.Drawing.Pen end=null;
				if(!ct.TrackSignBackground.End.IsEmpty)
					end=new Pen(ct.TrackSignBackground.End, 1);
				for(int i=0;i<4;i++)
				{
                    g.DrawLine(start, r.X, r.Y, r.X, r.Bottom);
					r.X+=1;
					if(end!=null)
                        g.DrawLine(end, r.X, r.Y, r.X, r.Bottom);
					r.X+=1;
				}
				if(start!=null)
					start.Dispose();
				if(end!=null)
					end.Dispose();
			}			
		}

		/// <summary>
		/// Paints the track and its background sign.
		/// </summary>
		public override void PaintUpArrow(Graphics g, Rectangle bounds, ScrollBarState flags)
		{
            QuasaVex.Rendering.Office2007ScrollBarStateColorTable ct = GetStateColorTable(flags);
            if (ct == null) return;

            _backOuterBorder.Set(ct.TrackOuterBorder);
			_backInnerBorder.Set(ct.TrackInnerBorder);
			_backBackground.Gradient = ct.TrackBackground;
			// Same steps as PaintLeftArrow with a 0-degree gradient, and the grip is made of
			// horizontal lines that move down two pixels per pass.
			_backBackground.AngleWidth=0;
			_backAppearance.Paint(new AppearancePaintInfo(g, bounds));
			if(bounds.Height>10 && !ct.TrackSignBackground.Start.IsEmpty)
			{
				Rectangle r=new Rectangle(
					bounds.X+(bounds.Width-8)/2, bounds.Y+(bounds.Height-7)/2, 
					8, 8);
				System.Drawing.Pen start=new Pen(ct.TrackSignBackground.Start, 1);
				System.Drawing.Pen end=null;
				if(!ct.TrackSignBackground.End.IsEmpty)
					end=new Pen(ct.TrackSignBackground.End, 1);
				for(int i=0;i<4;i++)
				{
                    g.DrawLine(start, r.X, r.Y, r.Right, r.Y);
					r.Y+=1;
					if(end!=null)
                        g.DrawLine(end, r.X, r.Y, r.Right, r.Y);
					r.Y+=1;
				}
				if(start!=null)
					start.Dispose();
				if(end!=null)
					end.Dispose();
			}
		}


        /// <summary>
        /// Creates appearance for the scrollbar background.
        /// </summary>
        /// <returns>Created appearance.</returns>
        private IShapePainter CreateUpDownImageAppearance()
        {
            ShapeBuilder ap = new ShapeBuilder();
            ap.Border = _upDownOuterBorder;
            ap.Background = _upDownBackground;
            ap.Corners = new PaddingValues(1, 1, 1, 1);
            return ap;
        }

        /// <summary>
        /// Creates appearance for the scrollbar track.
        /// </summary>
        /// <returns>Created appearance.</returns>
        private IShapePainter CreateAppearance()
        {
            // Two nested layers: an outer border with rounded corners of radius 1, and inside it a
            // shape with its own border and the track gradient.
            ShapeBuilder ap = new ShapeBuilder();
            ap.CornerType = QuasaVex.eCornerType.Rounded;
            ap.CornerRadius = 1;
            ap.Border = _backOuterBorder;
            ap.Corners = new PaddingValues(1, 1, 1, 1);
            ShapeBuilder inner = new ShapeBuilder();
            inner.Corners = new PaddingValues(1, 1, 1, 1);
            inner.Border = _backInnerBorder;
            inner.Background = _backBackground;
            ap.Inner.Add(inner);
            return ap;
        }

        /// <summary>
        /// Creates appearance for the scrollbar thumb including its sign.
        /// </summary>
        /// <returns>Created appearance.</returns>
        private IShapePainter CreateSliderAppearance()
        {
            ShapeBuilder ap = new ShapeBuilder();
            ap.Border = _sliderOuterBorder;
            ap.Corners = new PaddingValues(1, 1, 1, 1);
            ShapeBuilder inner = new ShapeBuilder();
            inner.Corners = new PaddingValues(1, 1, 1, 1);
            inner.Border = _sliderInnerBorder;
            inner.Background = _sliderBackground;
            ap.Inner.Add(inner);
            // Third and innermost thumb layer, filled with the sign colour; it has no Image until
            // PaintThumb supplies the arrow path.
            _sliderImageAppearance = new GraphicsStateScope();
            _sliderImageAppearance.Background = _sliderLinearSignBackground;
            inner.Inner.Add(_sliderImageAppearance);
            return ap;
        }

		/// <summary>
		/// Returns sign path for given arrow direction.
		/// </summary>
		/// <param name="down">Arrow direction.</param>
		/// <returns>Path.</returns>
		private GraphicsPath GetPath(ArrowDirection down)
		{
			// Points are relative to (0,0); the painter that receives the path decides where it
			// lands.
			GraphicsPath p=new GraphicsPath();

			Size s=_cornerSize;

			// Left and right arrows lie on their side, so the 9x5 box becomes 5x9.
			if(down==ArrowDirection.Left || down==ArrowDirection.Right)
			{
				int width=s.Width;
				s.Width=s.Height;
				s.Height=width;
			}

			if(down==ArrowDirection.Up)
			{
				// With the 9x5 box the apex is at (4,-1) and the base runs from (-1,5) to (9,5).
				// The repeated points add no corners.
				p.AddPolygon(new PointF[]{
											 new PointF(-1, s.Height),
                                             new PointF(s.Width/2, -1), 
                                             new PointF(s.Width/2, -1),
                                             new PointF(s.Width, s.Height),
                                             new PointF(s.Width, s.Height),
                                             new PointF(-1, s.Height)
                                         });
				p.CloseAllFigures();
			}
			else if(down==ArrowDirection.Down)
			{
				// Apex at (4,6), base from (0,1) to (9,1).
				p.AddLine(s.Width/2, s.Height+1, s.Width, 1);
				p.AddLine(s.Width, 1, 0, 1);
				p.AddLine(0, 1, s.Width/2, s.Height+1);
				p.CloseAllFigures();
			}
			else if(down==ArrowDirection.Left)
			{
                // Height grows to 10, so the apex sits at (0,5) and the base runs along x = 5 from
                // y 0 to 10.
                s.Height += 1;
				int middle=(s.Height)/2;
				p.AddLine(0, middle, s.Width, 0);
				p.AddLine(s.Width, 0, s.Width, s.Height);
				p.AddLine(s.Width, s.Height, 0, middle);
				p.CloseAllFigures();
			}
			else if(down==ArrowDirection.Right)
			{
                // Mirror of the left arrow: apex at (5,5), base along x = 0 from y 0 to 10.
                s.Height += 1;
				p.AddLine(s.Width, s.Height/2, 0, 0);
				p.AddLine(0, 0, 0, s.Height);
				p.AddLine(0, s.Height, s.Width, s.Height/2);
				p.CloseAllFigures();
			}

			return p;
		}

		/// <summary>
		/// Gets or sets whether the scrollbar is viewed as part of application. This can
		/// have overriden colors from ColorTable.
		/// </summary>
		public bool UseAppScrollBar
		{
			get{return _appScrollbar;}
			set{_appScrollbar=value;}
		}
	}
	#endregion
}
