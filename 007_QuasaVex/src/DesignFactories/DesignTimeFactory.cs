/*
 * Static helpers that create new components at design time and attach them to a parent item, strip
 * or gallery. Each one gets IDesignerHost and IComponentChangeService and returns null if either
 * is missing. Otherwise it opens a DesignerTransaction and creates the component through the host,
 * so the component is sited and named. It brackets the collection add with OnComponentChanging and
 * OnComponentChanged, then commits in a finally block unless the transaction was canceled. The
 * tab-group helper then calls ApplyTabGroupStyle inside the same transaction.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.CompilerServices;
using QuasaVex;
using QuasaVex.Design;
using StringLookup;

namespace DesignFactories
{
	internal class DesignTimeFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ItemContainer CreateItemContainer(IDesignerServices designerServices, BaseItem parent, eOrientation orientation)
		{
			IDesignerHost host = designerServices.GetService(typeof(IDesignerHost)) as IDesignerHost;
			IComponentChangeService changeService = designerServices.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			// A null parent is treated the same as a missing service: nothing is created.
			if (host == null || parent == null || changeService == null)
			{
				return null;
			}
			ItemContainer container = null;
			DesignerTransaction transaction = host.CreateTransaction(StringTable.j0hS9gXoq(112592));
			try
			{
				container = host.CreateComponent(typeof(ItemContainer)) as ItemContainer;
				// Setting the orientation through a PropertyDescriptor goes through the designer's
				// change notifications, which a direct property assignment would bypass.
				TypeDescriptor.GetProperties(container)[StringTable.j0hS9gXoq(112652)].SetValue(container, orientation);
				// OnComponentChanging must come before the collection add and OnComponentChanged
				// after it, so the designer sees the mutation as one reported change.
				changeService.OnComponentChanging(parent, TypeDescriptor.GetProperties(container)[StringTable.j0hS9gXoq(112690)]);
				parent.SubItems.Add(container);
				changeService.OnComponentChanged(parent, TypeDescriptor.GetProperties(container)[StringTable.j0hS9gXoq(112710)], null, null);
			}
			finally
			{
				if (!transaction.Canceled)
				{
					transaction.Commit();
				}
			}
			return container;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RibbonTabItemGroup CreateTabItemGroup(RibbonStrip strip, IServiceProvider serviceProvider)
		{
			IDesignerHost host = serviceProvider.GetService(typeof(IDesignerHost)) as IDesignerHost;
			IComponentChangeService changeService = serviceProvider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (host == null || changeService == null)
			{
				return null;
			}
			DesignerTransaction transaction = host.CreateTransaction(StringTable.j0hS9gXoq(112730));
			RibbonTabItemGroup group = null;
			try
			{
				try
				{
					group = host.CreateComponent(typeof(RibbonTabItemGroup)) as RibbonTabItemGroup;
					changeService.OnComponentChanging(strip, TypeDescriptor.GetProperties(strip)[StringTable.j0hS9gXoq(112778)]);
					strip.TabGroups.Add(group);
					changeService.OnComponentChanged(strip, TypeDescriptor.GetProperties(strip)[StringTable.j0hS9gXoq(112800)], null, null);
					// Runs after the group is in the strip and before the commit, so the style
					// settings belong to the same transaction.
					ApplyTabGroupStyle(group);
				}
				catch
				{
					// Any failure cancels the transaction and rethrows; the finally block then
					// sees Canceled and skips Commit.
					transaction.Cancel();
					throw;
				}
			}
			finally
			{
				if (!transaction.Canceled)
				{
					transaction.Commit();
				}
			}
			return group;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GalleryGroup CreateGalleryGroup(GalleryContainer gallery, IServiceProvider serviceProvider)
		{
			IDesignerHost host = serviceProvider.GetService(typeof(IDesignerHost)) as IDesignerHost;
			IComponentChangeService changeService = serviceProvider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (host == null || changeService == null)
			{
				return null;
			}
			DesignerTransaction transaction = host.CreateTransaction(StringTable.j0hS9gXoq(112822));
			GalleryGroup group = null;
			try
			{
				try
				{
					group = host.CreateComponent(typeof(GalleryGroup)) as GalleryGroup;
					changeService.OnComponentChanging(gallery, TypeDescriptor.GetProperties(gallery)[StringTable.j0hS9gXoq(112858)]);
					gallery.GalleryGroups.Add(group);
					changeService.OnComponentChanged(gallery, TypeDescriptor.GetProperties(gallery)[StringTable.j0hS9gXoq(112888)], null, null);
					// Text starts as the unique name the designer host assigned in
					// CreateComponent.
					group.Text = group.Name;
				}
				catch
				{
					transaction.Cancel();
					throw;
				}
			}
			finally
			{
				if (!transaction.Canceled)
				{
					transaction.Commit();
				}
			}
			return group;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyTabGroupStyle(RibbonTabItemGroup group)
		{
			// Each property is looked up by name. If a name is not found, the indexer returns null
			// and SetValue throws; inside CreateTabItemGroup, that exception cancels the
			// transaction.
			TypeDescriptor.GetProperties(group)[StringTable.j0hS9gXoq(112918)].SetValue(group, StringTable.j0hS9gXoq(112942));
			// The style's property collection is fetched once and reused for every setting below.
			PropertyDescriptorCollection styleProperties = TypeDescriptor.GetProperties(group.Style);
			styleProperties[StringTable.j0hS9gXoq(112964)].SetValue(group.Style, eStyleBorderType.Solid);
			styleProperties[StringTable.j0hS9gXoq(112980)].SetValue(group.Style, ColorScheme.GetColor(StringTable.j0hS9gXoq(113006)));
			styleProperties[StringTable.j0hS9gXoq(113022)].SetValue(group.Style, eCornerType.Square);
			styleProperties[StringTable.j0hS9gXoq(113046)].SetValue(group.Style, ColorScheme.GetColor(StringTable.j0hS9gXoq(113068)));
			styleProperties[StringTable.j0hS9gXoq(113084)].SetValue(group.Style, ColorScheme.GetColor(StringTable.j0hS9gXoq(113108)));
			styleProperties[StringTable.j0hS9gXoq(113124)].SetValue(group.Style, 90);
			styleProperties[StringTable.j0hS9gXoq(113172)].SetValue(group.Style, 1);
			styleProperties[StringTable.j0hS9gXoq(113198)].SetValue(group.Style, Color.White);
			styleProperties[StringTable.j0hS9gXoq(113220)].SetValue(group.Style, Color.Black);
			styleProperties[StringTable.j0hS9gXoq(113254)].SetValue(group.Style, new Point(1, 1));
			styleProperties[StringTable.j0hS9gXoq(113290)].SetValue(group.Style, eStyleTextAlignment.Center);
			styleProperties[StringTable.j0hS9gXoq(113320)].SetValue(group.Style, eStyleTextAlignment.Near);
		}
	}
}
