using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DesignFactories;
using QuasaVex;
using QuasaVex.Design;
using QuasaVex.Editors.DateTimeAdv;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	// One collection: libgdiplus text measuring is not safe from two test threads at once.
	[Collection("QuasaVex dialogs")]
	public class DialogDesignTimeTests
	{
		// The framework's design surface (System.Design), taken by name so the tests need no
		// reference to that assembly.
		internal static IServiceProvider NewDesignSurface()
		{
			Type t = Type.GetType("System.ComponentModel.Design.DesignSurface, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", true);
			return (IServiceProvider)Activator.CreateInstance(t, typeof(Form));
		}

		[Fact]
		public void DayOfYearInputTakes1To366AndIsTheDayOfYearPart()
		{
			NumericDayOfYearInput input = new NumericDayOfYearInput();
			input.Value = 0;
			Assert.Equal(1, input.Value);
			input.Value = 400;
			Assert.Equal(366, input.Value);
			Assert.Equal(eDateTimePart.DayOfYear, ((IDateTimePartInput)input).Part);
		}

		[Fact]
		public void GalleryGroupIsCreatedAndAddedInOneTransaction()
		{
			IServiceProvider surface = NewDesignSurface();
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			IComponentChangeService changes = (IComponentChangeService)surface.GetService(typeof(IComponentChangeService));
			GalleryContainer gallery = new GalleryContainer();
			int changedInTransaction = 0;
			changes.ComponentChanged += delegate(object s, ComponentChangedEventArgs e) { if (e.Component == gallery && host.InTransaction) changedInTransaction++; };

			GalleryGroup group = DesignTimeFactory.CreateGalleryGroup(gallery, surface);

			Assert.Same(group, Assert.Single(gallery.GalleryGroups));
			Assert.Same(host.Container, group.Site.Container);
			Assert.Equal(group.Name, group.Text);
			Assert.Equal(1, changedInTransaction);
			Assert.False(host.InTransaction);
		}
	}
}
