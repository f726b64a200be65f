using System;

namespace QuasaVex
{
	/// <summary>
	/// Marks whether a property shows in the product's own property lists.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class FenriNexBrowsableAttribute : Attribute
	{
		public readonly bool Browsable;

		public FenriNexBrowsableAttribute(bool browsable)
		{
			Browsable = browsable;
		}
	}
}
