using System;

namespace QuasaVex
{
	/// <summary>
	/// A progress bar item. A marquee bar shows a block that runs across it; its position, in
	/// percent of the bar, moves on with every step.
	/// </summary>
	public class ProgressBarItem : ImageItem
	{
		private int m_Minimum, m_Maximum = 100, m_Value;
		private int m_MarqueePosition;
		private eProgressBarItemColor m_ColorTable = eProgressBarItemColor.Normal;
		private eProgressItemType m_ProgressType = eProgressItemType.Standard;

		public int Minimum
		{
			get { return m_Minimum; }
			set { m_Minimum = value; }
		}

		public int Maximum
		{
			get { return m_Maximum; }
			set { m_Maximum = value; }
		}

		public int Value
		{
			get { return m_Value; }
			set { m_Value = Math.Max(m_Minimum, Math.Min(m_Maximum, value)); }
		}

		public eProgressBarItemColor ColorTable
		{
			get { return m_ColorTable; }
			set { m_ColorTable = value; }
		}

		public eProgressItemType ProgressType
		{
			get { return m_ProgressType; }
			set { m_ProgressType = value; }
		}

		public int GetMarqueePosition()
		{
			return m_MarqueePosition;
		}

		public override void Paint(ItemPaintArgs p)
		{
			Rendering.BaseRenderer renderer = p.GetRenderer();
			if (renderer == null)
				renderer = Rendering.GlobalManager.Renderer;
			renderer.DrawProgressBarItem(new ProgressBarItemRenderEventArgs(p.Graphics, this));
		}
	}
}
