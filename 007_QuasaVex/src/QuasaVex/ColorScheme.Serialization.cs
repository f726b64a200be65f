using System.Drawing;
using System.Reflection;
using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// Writing a colour scheme to XML and reading it back: each colour and angle that differs
	/// from the scheme's look is an attribute named after it.
	/// </summary>
	public partial class ColorScheme
	{
		/// <summary>
		/// True when a colour or angle differs from the defaults of the scheme's look.
		/// </summary>
		public bool SchemeChanged
		{
			get
			{
				ColorScheme defaults = new ColorScheme(m_Style);
				foreach (FieldInfo info in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (!Equals(info.GetValue(this), info.GetValue(defaults)))
						return true;
				return false;
			}
		}

		public void Serialize(XmlElement element)
		{
			ColorScheme defaults = new ColorScheme(m_Style);
			element.SetAttribute("Style", XmlConvert.ToString((int)m_Style));
			foreach (FieldInfo info in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = info.GetValue(this);
				if (Equals(value, info.GetValue(defaults)))
					continue;
				if (value is Color)
					element.SetAttribute(info.Name, Drawing.GradientBrushFactory.ColorToHexString((Color)value));
				else if (value is int)
					element.SetAttribute(info.Name, XmlConvert.ToString((int)value));
			}
		}

		public void Deserialize(XmlElement element)
		{
			foreach (FieldInfo info in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!element.HasAttribute(info.Name))
					continue;
				string text = element.GetAttribute(info.Name);
				if (info.FieldType == typeof(Color))
					info.SetValue(this, GetColor(text));
				else if (info.FieldType == typeof(int))
					info.SetValue(this, XmlConvert.ToInt32(text));
			}
		}
	}
}
