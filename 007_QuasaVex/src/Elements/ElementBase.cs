using System.Drawing;
using LayoutModel;
using QuasaVex.ContentManager;

namespace Elements
{
	/// <summary>
	/// An element of text markup: measured for a size, then arranged into its bounds and rendered.
	/// </summary>
	internal abstract class ElementBase : IBlockExtended
	{
		private Rectangle m_Bounds = Rectangle.Empty;

		/// <summary>
		/// Whether the element breaks its content over several lines.
		/// </summary>
		public bool MultiLine;

		public Rectangle Bounds
		{
			get { return m_Bounds; }
			set { m_Bounds = value; }
		}

		private ElementCollection m_Elements;
		private ElementBase m_Parent;
		private bool m_SizeValid;

		/// <summary>
		/// Child elements, in markup order.
		/// </summary>
		public ElementCollection Elements
		{
			get
			{
				if (m_Elements == null)
					m_Elements = new ElementCollection(this);
				return m_Elements;
			}
		}

		/// <summary>
		/// The element that holds this one, or null for the body.
		/// </summary>
		public ElementBase Parent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}

		/// <summary>
		/// Measures the element for the available size; the result is in Bounds.Size.
		/// </summary>
		public virtual void Measure(Size availableSize, RenderContext d)
		{
			ResetBounds(availableSize, d);
			IsSizeValid = true;
		}

		/// <summary>
		/// Places the element in the rectangle it was given.
		/// </summary>
		public virtual void ew(Rectangle bounds, RenderContext d)
		{
			m_Bounds = bounds;
			OnLayoutChanged(bounds, d);
		}

		public virtual void Render(RenderContext d)
		{
			PaintChildren(d);
		}

		#region Measure, arrange and render steps
		// The steps below are one measure, one arrange and one render step under several names:
		// each default passes on to the next name, so an element overrides the one name it uses.

		/// <summary>Measure step: sets Bounds.Size for the available size.</summary>
		public virtual void ResetBounds(Size availableSize, RenderContext d) { SetBounds(availableSize, d); }
		public virtual void SetBounds(Size availableSize, RenderContext d) { MeasureContent(availableSize, d); }
		public virtual void MeasureContent(Size availableSize, RenderContext d) { ArrangeInSize(availableSize, d); }
		public virtual void ArrangeInSize(Size availableSize, RenderContext d) { }

		/// <summary>Measure step of the closing tag: undoes what the measure step changed in the context.</summary>
		public virtual void TransferFontWithSize(Size availableSize, RenderContext d) { }

		/// <summary>Arrange step: lays out the content in the bounds given.</summary>
		protected virtual void OnLayoutChanged(Rectangle bounds, RenderContext d) { ApplyBounds(bounds, d); }
		protected virtual void ApplyBounds(Rectangle bounds, RenderContext d) { ArrangeChildren(bounds, d); }
		protected virtual void ArrangeChildren(Rectangle bounds, RenderContext d) { }

		/// <summary>Render step: paints the element at its bounds moved by the context offset.</summary>
		public virtual void PaintChildren(RenderContext d) { UpdateLayout(d); }
		public virtual void UpdateLayout(RenderContext d) { ArrangeContent(d); }
		public virtual void ArrangeContent(RenderContext d) { Paint(d); }
		public virtual void Paint(RenderContext d)
		{
			Rectangle r = Bounds;
			r.Offset(d.Offset);
			DrawContent(r, d);
		}
		protected virtual void DrawContent(Rectangle bounds, RenderContext d) { }

		/// <summary>Render step of the closing tag: undoes what the render step changed in the context.</summary>
		public virtual void TransferFont(RenderContext d) { }

		/// <summary>Whether the last measure still holds.</summary>
		public virtual bool IsSizeValid
		{
			get { return m_SizeValid; }
			set { m_SizeValid = value; }
		}

		/// <summary>Whether the element takes a line of its own.</summary>
		public virtual bool IsBlockElement
		{
			get { return false; }
		}

		/// <summary>Whether the next element starts a new line.</summary>
		public virtual bool IsNewLineAfterElement
		{
			get { return false; }
		}

		/// <summary>Reads the attributes of the element's tag.</summary>
		public virtual void ReadAttributes(System.Xml.XmlTextReader reader) { }
		#endregion
	}
}
