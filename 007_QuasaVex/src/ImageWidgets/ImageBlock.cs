/*
 * An inline layout element that shows one picture. ReadAttributes resets the state, then fills it
 * from the element's width, height and src attributes. MeasureContent and Paint both call
 * GetImage, which keeps the first image it finds in mImage. GetImage tries a named assembly, then
 * the executing assembly, then the entry assembly, and in each it tries a "resource:" lookup
 * before a manifest stream. MeasureContent sizes Bounds from the given size, or from the image, or
 * as a 16x16 placeholder, and Paint draws the image or a crossed box.
 */
using System;
using Elements;
using System.Drawing;
using LayoutModel;
using StringLookup;
using System.Xml;

namespace ImageWidgets
{
   internal class ImageBlock: ElementBase
   {
      private Size mImageSize;
      private string mImageFile;
      private Image mImage;
      public override void MeasureContent(Size parentSize, RenderContext context)  
      {
         // IsEmpty holds only when width and height are both zero, so a lone width="40" gives a
         // 40x0 bound and no image is loaded here.
         if (!mImageSize.IsEmpty)
                Bounds = new Rectangle(Point.Empty, mImageSize);
            else if (mImageFile.Length == 0)
                Bounds = Rectangle.Empty;
            else
            {
                Image image = GetImage();
                if (image != null)
                    Bounds = new Rectangle(Point.Empty, image.Size);
                else
                    Bounds = new Rectangle(Point.Empty, new Size(16, 16));
            }
        }

        public override bool IsBlockElement 
        { 
            get { return false; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Image GetImage()
        {
            // Only a found image is kept, so after a failed search each call searches again.
            if (mImage != null)
                return mImage;

            // Check if the image canbe find on one of the current 3 assemblies
            System.Reflection.Assembly asm = null;

            // For "skin/icon.png" the assembly is "skin" and the resource name is "icon.png";
            // segments after the second are not used.
            if (mImageFile.IndexOf('/') >= 0)
            {
                string[] fileHierarchy = mImageFile.Split('/');
                // An assembly that cannot be loaded leaves asm null, and the full src string is
                // tried below.
                try
                {
                    asm = System.Reflection.Assembly.Load(fileHierarchy[0]);
                }
                catch { }
                if (asm != null)
                {
                    mImage = LoadFromResource(fileHierarchy[1], asm);
                    if (mImage == null)
                        mImage = LoadFromManifestResourceStream(fileHierarchy[1], asm);

                    if (mImage != null)
                        return mImage;
                }
            }
            // The whole src string is tried here, including after a '/' path fails.
            asm = System.Reflection.Assembly.GetExecutingAssembly();
            mImage = LoadFromResource(mImageFile, asm);
            if (mImage == null)
                mImage = LoadFromManifestResourceStream(mImageFile, asm);

            if (mImage == null)
            {
                // An entry assembly that is null makes both loaders throw, which they catch, so
                // mImage stays null.
                asm = System.Reflection.Assembly.GetEntryAssembly();
                mImage = LoadFromResource(mImageFile, asm);
                if (mImage == null)
                    mImage = LoadFromManifestResourceStream(mImageFile, asm);
            }
            return mImage;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Image LoadFromResource(string imageFile, System.Reflection.Assembly asm)
        {
            Image res = null;

            // The "resource:" prefix is nine characters long, so Substring(9) keeps the rest.
            if (imageFile.StartsWith("resource:"))
            {
                String restoFile = imageFile.Substring(9);

                if (restoFile.Length > 0)
                {
                    try
                    {
                        // For "resource:App.Res.Logo", the base name is "App.Res" and the key is
                        // "Logo". A name with no dot gives -1, Substring throws, and the catch
                        // returns null.
                        int idx = restoFile.LastIndexOf('.');
                        String namespaceFile = restoFile.Substring(0, idx);
                        restoFile = restoFile.Substring(idx + 1);

                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(namespaceFile, asm);
                        object obj = rm.GetObject(restoFile);
                        // A resource that is not a Bitmap throws InvalidCastException, which the
                        // catch turns into null.
                        res = (System.Drawing.Bitmap)obj;

                    }
                    catch
                    {
                        res = null;
                    }
                }
            }
            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Image LoadFromManifestResourceStream(string imageFile, System.Reflection.Assembly asm)
        {
            Image res = null;

            try
            {
                // A missing resource gives a null stream, so the Bitmap constructor throws and res
                // stays null.
                res = new System.Drawing.Bitmap(asm.GetManifestResourceStream( imageFile));
            }
            catch { }

            return res;

        }


        public override void Paint(RenderContext context)
        {
            Rectangle r = Bounds;
            // Bounds holds layout coordinates, and the context offset moves them onto the drawing
            // surface.
            r.Offset(context.Offset);
            // An empty InvalidRect means the whole surface is repainted. Otherwise an element
            // outside the dirty area is skipped.
            if (!context.InvalidRect.IsEmpty && !r.IntersectsWith(context.InvalidRect))
                return;

            Image image = GetImage();

            if (image != null)
                context.Graphics.DrawImage(image, r);
            else
            {
                // The placeholder is a white box with a dark gray border and both diagonals drawn.
                using (Brush b = new SolidBrush(Color.White))
                    context.Graphics.FillRectangle(b, r);
                using (Pen pen = new Pen(Color.DarkGray, 1))
                {
                    context.Graphics.DrawRectangle(pen, r);
                    context.Graphics.DrawLine(pen, r.X, r.Y, r.Right, r.Bottom);
                    context.Graphics.DrawLine(pen, r.Right, r.Y, r.X, r.Bottom);
                }
            }

        }
        protected override void ArrangeChildren(Rectangle rc, RenderContext context) 
        {
        }
        public override void ReadAttributes(XmlTextReader reader)
        {
            // Every field is reset first, so values from an earlier read do not carry over to an
            // element that leaves out an attribute.
            mImageSize = Size.Empty;

            mImageFile = "";

            mImage = null;

            int i = 0;
            for (; i < reader.AttributeCount; ++i)
            {
                reader.MoveToAttribute(i);
                // Attribute names are matched in any case. Unknown attributes are ignored.
                if (reader.Name.ToLower() == "width")
                {
                    string imageSize = reader.Value;
                    // int.Parse throws on text that is not a number, and the exception reaches the
                    // caller.
                    mImageSize.Width = int.Parse(imageSize);
                }
                else if (reader.Name.ToLower() == "height")
                {
                    string imageSize = reader.Value;
                    mImageSize.Height = int.Parse(imageSize);
                }
                else if (reader.Name.ToLower() == "src")
                {
                    mImageFile = reader.Value;
                }
            }
        }
      
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImageBlock()
        {
            mImageSize = Size.Empty;

            mImageFile = "";

            mImage = null;
        }
    }
}
