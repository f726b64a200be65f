using System.Collections;
using System.IO;
using System.Xml;
using BoldStyling;
using CellLayouts;
using Elements;
using ImageWidgets;
using SelectableElements;

namespace QuasaVex.TextMarkup
{
	/// <summary>
	/// Turns markup text (&lt;b&gt;, &lt;br/&gt;, &lt;img src="..." width=".." height=".."/&gt;,
	/// &lt;a href="..."&gt;) into a body element of words and tags, in text order.
	/// </summary>
	internal static class MarkupParser
	{
		/// <summary>
		/// Whether the text holds a tag at all.
		/// </summary>
		public static bool IsMarkup(string text)
		{
			return text != null && text.IndexOf('<') >= 0 && text.IndexOf('>') > text.IndexOf('<');
		}

		/// <summary>
		/// Returns the body of the markup, or null for plain text and for text that is not
		/// well-formed markup.
		/// </summary>
		public static SelectableContainer Parse(string text)
		{
			if (!IsMarkup(text))
				return null;
			SelectableContainer body = new SelectableContainer();
			Stack open = new Stack();
			try
			{
				XmlTextReader reader = new XmlTextReader(new StringReader("<body>" + text + "</body>"));
				reader.WhitespaceHandling = WhitespaceHandling.All;
				while (reader.Read())
				{
					if (reader.Depth == 0)
						continue;
					if (reader.NodeType == XmlNodeType.Element)
					{
						bool empty = reader.IsEmptyElement;
						ElementBase element = CreateElement(reader.Name.ToLower());
						if (element != null)
						{
							element.ReadAttributes(reader);
							body.Elements.Add(element);
							if (element is SelectableItem)
								body.GetItems().Add((SelectableItem)element);
						}
						if (!empty)
							open.Push(element);
					}
					else if (reader.NodeType == XmlNodeType.EndElement)
					{
						ElementBase start = (ElementBase)open.Pop();
						if (start is FontCellLayout || start is SelectableItem)
							body.Elements.Add(new EndElement(start));
					}
					else if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.Whitespace || reader.NodeType == XmlNodeType.SignificantWhitespace)
					{
						AddText(body, reader.Value);
					}
				}
			}
			catch (XmlException)
			{
				return null;
			}
			return body;
		}

		private static ElementBase CreateElement(string name)
		{
			if (name == "b" || name == "strong")
				return new BoldTextElement();
			if (name == "br")
				return new ZeroWidthLayout();
			if (name == "img")
				return new ImageBlock();
			if (name == "a")
				return new ClickableElement();
			return null;
		}

		/// <summary>
		/// Adds one text element per word; a space after a word goes with that word.
		/// </summary>
		private static void AddText(SelectableContainer body, string text)
		{
			if (text.Length > 0 && text[0] == ' ' && body.Elements.Count > 0)
			{
				for (int i = body.Elements.Count - 1; i >= 0; i--)
				{
					if (body.Elements[i] is TextElement)
					{
						((TextElement)body.Elements[i]).TrailingSpace = true;
						break;
					}
					if (!(body.Elements[i] is EndElement))
						break;
				}
			}
			string[] words = text.Split(' ');
			for (int i = 0; i < words.Length; i++)
			{
				if (words[i].Length > 0)
					body.Elements.Add(new TextElement(words[i], i < words.Length - 1));
			}
		}
	}
}
