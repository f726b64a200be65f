/*
 * Abstract base for item container renderers, whose subclasses paint a container's background and
 * the separators between its items.
 */
namespace Items.ContainerBase
{
    using QuasaVex;

    internal abstract class ItemContainerRendererBase
    {
        public abstract void PaintBackground(ItemContainerRendererEventArgs e);

        public abstract void PaintSeparator(ItemContainerSeparatorRendererEventArgs e);
    }
}
