using System;
using System.Globalization;
using App.TextCasing;
using QuasaVex.WinForms.Drawing;
using ReferenceCounting;
using StackNames;
using WizardSupport;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class FoundationSmallClassTests
	{
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		[Fact]
		public void CornerRadiusConvertsToTextAndBack()
		{
			CornerRadiusConverter converter = new CornerRadiusConverter();
			CornerRadius one = (CornerRadius)converter.ConvertFrom(null, Invariant, "3");
			Assert.Equal("3,3,3,3", converter.ConvertTo(null, Invariant, one, typeof(string)));
			Assert.Equal("4,8,8,4", converter.ConvertTo(null, Invariant, new CornerRadius(4, 8), typeof(string)));
			Assert.Equal(new CornerRadius(1, 2, 3, 4), converter.ConvertFrom(null, Invariant, "1,2,3,4"));
			Assert.Equal("1;2;3;4", new CornerRadius(1, 2, 3, 4).ToString(new CultureInfo("de-DE")));
		}

		[Fact]
		public void CornerRadiusConverterRefusesInvalidInput()
		{
			CornerRadiusConverter converter = new CornerRadiusConverter();
			Assert.Throws<FormatException>(() => converter.ConvertFrom(null, Invariant, "4,8"));
			Assert.Throws<FormatException>(() => converter.ConvertFrom(null, Invariant, "4,"));
			Assert.Throws<FormatException>(() => converter.ConvertFrom(null, Invariant, "1,2,3,4,5"));
			Assert.Throws<NotSupportedException>(() => converter.ConvertFrom(null, Invariant, null));
			Assert.Throws<ArgumentException>(() => converter.ConvertTo(null, Invariant, 5, typeof(string)));
		}

		[Fact]
		public void CaseHelperSplitsAndCapitalisesNames()
		{
			Assert.Equal("First Name", CaseHelper.SplitWords("first_name"));
			Assert.Equal("My Value", CaseHelper.SplitWords("myValue"));
			Assert.Equal("Htmltext", CaseHelper.SplitWords("HTMLText"));
			Assert.Equal("ab", CaseHelper.SplitWords("ab"));
		}

		[Fact]
		public void NameStackGivesTopPageNamesFirst()
		{
			NameStack stack = new NameStack();
			Assert.Null(stack.GetTopNames(2));
			stack.Push(new PageState("a"));
			stack.Push(new PageState("b"));
			stack.Push(new PageState("c"));
			Assert.Equal(new[] { "c", "b" }, stack.GetTopNames(2));
			Assert.Equal(new[] { "c", "b", "a" }, stack.GetTopNames(0));
		}

		[Fact]
		public void ReferenceCounterCountsAndForgetsKeys()
		{
			ReferenceCounter counter = new ReferenceCounter();
			counter.Increment("k");
			counter.Increment("k");
			Assert.Equal(1, counter.Decrement("k"));
			Assert.Equal(0, counter.Decrement("k"));
			Assert.Equal(0, counter.GetCount("k"));
			Assert.Equal(-1, counter.Decrement("k"));
		}
	}
}
