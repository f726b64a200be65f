/*
 * A design-time editor that paints a small preview for an integer image index property. PaintValue
 * casts the value to an index, GetImage finds the matching image in an ImageList, and the standard
 * Image editor obtained in the constructor paints it. The ImageList is found by scanning the
 * edited object's properties for the first one of ImageList type. It is kept in a field, so later
 * paints reuse it while the index falls within its range.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using QuasaVex;
using QuasaVex.AdvTree;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// Implements Image Index drop-down editor.
	/// </summary>
    public class ImageIndexEditor : UITypeEditor
    {
        /// <summary>
        /// Obtained from TypeDescriptor as the registered Image editor; the as cast leaves it null
        /// if that editor is of another type.
        /// </summary>
        private System.Drawing.Design.ImageEditor imageEditor;

        /// <summary>
        /// The list cached by the last property scan; it is replaced, possibly by null, whenever a
        /// scan finds an ImageList property.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;

        /// <summary>
		/// Initializes a new instance of the imageIndex drop-down editor.
		/// </summary>
        public ImageIndexEditor()
        {
            this.imageList = null;
            // Create Image Editor
            this.imageEditor = System.ComponentModel.TypeDescriptor.GetEditor(
                typeof(System.Drawing.Image),
                typeof(System.Drawing.Design.UITypeEditor)) as System.Drawing.Design.ImageEditor;
        }

		/// <summary>
		/// Returns true if PaintValue is supported by editor.
		/// </summary>
		/// <returns>true if PaintValue is supported.</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

		/// <summary>
		/// Paints the image.
		/// </summary>
		/// <param name="e">Paint value event arguments.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            try
            {
                // Any failure, such as a value that is not a boxed int, is caught and the preview
                // is left blank.
                if (e == null || e.Value == null) return;
                int imageIndex = (int)e.Value;
                Image img = this.GetImage(e.Context, imageIndex);
                if (img == null) return;
                // The new arguments carry the image in place of the index, so the Image editor
                // draws it into the same bounds.
                PaintValueEventArgs pe = new PaintValueEventArgs(e.Context, img, e.Graphics, e.Bounds);
                imageEditor.PaintValue(pe);
            }
            catch { }
        }

        private Image GetImage(ITypeDescriptorContext context, int index)
        {
            // A negative or out-of-range index, such as -1, skips the cache and starts a fresh
            // scan.
            if (this.imageList != null && index >= 0 && index < this.imageList.Images.Count)
            {
                return this.imageList.Images[index];
            }
            if (context == null)
            {
                return null;
            }
            object instance = context.Instance;
            if (instance == null)
            {
                return null;
            }
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(instance);
            if (properties == null)
            {
                return null;
            }
            foreach (System.ComponentModel.PropertyDescriptor propertyDescriptor in properties)
            {
                if (propertyDescriptor.PropertyType == typeof(System.Windows.Forms.ImageList))
                {
                    this.imageList = (propertyDescriptor.GetValue(instance) as System.Windows.Forms.ImageList);
                    if (this.imageList != null && index >= 0 && index < this.imageList.Images.Count)
                    {
                        return this.imageList.Images[index];
                    }
                    // Only the first ImageList-typed property is used; if the index falls outside
                    // it, null is returned.
                    break;
                }
            }
            return null;
        }
    }
}
