using System;
using System.Windows.Forms;
using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// An item that hosts any control on a bar.
	/// </summary>
	public class ControlContainerItem : ImageItem
	{
		/// <summary>
		/// Handles ContainerControlSerialize and ContainerControlDeserialize.
		/// </summary>
		public delegate void ControlContainerSerializationEventHandler(object sender, ControlContainerSerializationEventArgs e);

		private Control m_Control;

		public Control Control
		{
			get { return m_Control; }
			set { m_Control = value; }
		}

		public override void RecalcSize()
		{
			if (m_Control != null)
			{
				WidthInternal = m_Control.Width;
				HeightInternal = m_Control.Height;
			}
		}

		public override void Paint(ItemPaintArgs p)
		{
			if (m_Control == null)
				return;
			if (p.ContainerControl != null && m_Control.Parent != p.ContainerControl)
				p.ContainerControl.Controls.Add(m_Control);
			m_Control.Location = DisplayRectangle.Location;
			m_Control.Visible = Displayed;
		}
	}

	/// <summary>
	/// Data of ContainerControlSerialize/Deserialize: the XML element the hosted control's data goes in.
	/// </summary>
	public class ControlContainerSerializationEventArgs : EventArgs
	{
		public readonly XmlElement ControlXmlElement;

		public ControlContainerSerializationEventArgs(XmlElement controlXmlElement)
		{
			ControlXmlElement = controlXmlElement;
		}
	}
}
