using System.Linq;
using System.Reflection;
using BizRestore;
using Xunit;

namespace CyraRa.Tests.BizRestore
{
	public class FormStringsTests
	{
		[Fact]
		public void PropertiesReadTheirTextsFromTheAssemblyResources()
		{
			Assert.Equal("&Cancel", FormStrings.button1Cancel_Text);
			Assert.Equal("<< &Back", FormStrings.button1Back_Text);
			Assert.Equal("User Name:", FormStrings.userName_Text);
			var missing = typeof(FormStrings).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
				.Where(p => p.PropertyType == typeof(string) && p.GetValue(null) == null)
				.Select(p => p.Name).ToList();
			Assert.Empty(missing);
		}
	}
}
