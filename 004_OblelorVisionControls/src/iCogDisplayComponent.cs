using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// The display control that MarkDisplay is built on: shows an ICogImage with its static and
    /// interactive graphics on top, and fits, zooms and pans the view.
    /// Coordinates: the graphics are in the image's selected space ("."), the mouse in screen
    /// pixels ("*"); GetTransform maps between them.
    /// </summary>
    public class iCogDisplayComponent : Control
    {
        private ICogImage image;
        private Bitmap imageBitmap;
        private bool autoFit;
        private double zoom = 1.0;
        private double panX, panY;
        private Point dragStart;
        private bool dragging;

        /// <summary>Graphics that are drawn only (results, labels).</summary>
        public DisplayGraphics StaticGraphics { get; private set; }

        /// <summary>Graphics that the user works on (the edited mark models).</summary>
        public DisplayGraphics InteractiveGraphics { get; private set; }

        /// <summary>Pan: a left drag moves the view. Pointer: mouse events go to the host.</summary>
        public CogDisplayMouseModeConstants MouseMode { get; set; }

        public iCogDisplayComponent()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            StaticGraphics = new DisplayGraphics(this);
            InteractiveGraphics = new DisplayGraphics(this);
            MouseMode = CogDisplayMouseModeConstants.Pointer;
        }

        /// <summary>
        /// The image shown. Setting it keeps the zoom unless AutoFit is on.
        /// </summary>
        public virtual ICogImage Image
        {
            get { return image; }
            set
            {
                image = value;
                if (imageBitmap != null)
                {
                    imageBitmap.Dispose();
                    imageBitmap = null;
                }
                if (autoFit)
                {
                    Fit(true);
                }
                Invalidate();
            }
        }

        /// <summary>When on, every new image and every resize fits the image into the view.</summary>
        public bool AutoFit
        {
            get { return autoFit; }
            set
            {
                autoFit = value;
                if (autoFit)
                {
                    Fit(true);
                }
            }
        }

        /// <summary>Zoom, screen pixels per image pixel.</summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value > 0 ? value : zoom;
                Invalidate();
            }
        }

        /// <summary>
        /// Fits the whole image into the view and centres it; with keepAspect false each axis is
        /// scaled on its own (the smaller scale is used, so the image is never cut).
        /// </summary>
        public void Fit(bool keepAspect)
        {
            if (image == null || image.Width <= 0 || image.Height <= 0 || Width <= 0 || Height <= 0)
            {
                return;
            }
            zoom = Math.Min((double)Width / image.Width, (double)Height / image.Height);
            panX = (Width - image.Width * zoom) / 2.0;
            panY = (Height - image.Height * zoom) / 2.0;
            Invalidate();
        }

        /// <summary>
        /// Transform between named spaces: "*" is the screen (this control's pixels), "#" the
        /// image pixels, "." the image's selected space, other names are spaces of the image.
        /// GetTransform(".", "*") maps a mouse position to image coordinates.
        /// </summary>
        public ICogTransform2D GetTransform(string outputSpaceName, string inputSpaceName)
        {
            CogTransform2DLinear outFromPixel = fromPixel(outputSpaceName);
            CogTransform2DLinear inFromPixel = fromPixel(inputSpaceName);
            return outFromPixel.Compose(inFromPixel.Invert());
        }

        // transform that maps image pixels to the named space
        private CogTransform2DLinear fromPixel(string name)
        {
            if (name == "*")
            {
                return new CogTransform2DLinear(zoom, 0, 0, zoom, panX, panY);
            }
            if (image == null || name == "#")
            {
                return new CogTransform2DLinear();
            }
            return (CogTransform2DLinear)image.GetTransform(name, "#");
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (autoFit)
            {
                Fit(true);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (MouseMode == CogDisplayMouseModeConstants.Pan && e.Button == MouseButtons.Left)
            {
                dragging = true;
                dragStart = e.Location;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                panX += e.X - dragStart.X;
                panY += e.Y - dragStart.Y;
                dragStart = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // zoom about the mouse position
            double factor = e.Delta > 0 ? 1.25 : 0.8;
            panX = e.X - (e.X - panX) * factor;
            panY = e.Y - (e.Y - panY) * factor;
            zoom *= factor;
            Invalidate();
            base.OnMouseWheel(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics);
        }

        /// <summary>Draws the image and all graphics onto g, as the control shows them.</summary>
        protected void Render(Graphics g)
        {
            g.Clear(BackColor);
            if (image == null)
            {
                return;
            }
            if (imageBitmap == null)
            {
                imageBitmap = ToBitmap(image);
            }
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            if (imageBitmap != null)
            {
                g.DrawImage(imageBitmap, (float)panX, (float)panY, (float)(image.Width * zoom), (float)(image.Height * zoom));
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            CogTransform2DLinear screenFromImage = (CogTransform2DLinear)GetTransform("*", ".");
            foreach (ICogGraphic gr in StaticGraphics)
            {
                GraphicPainter.Draw(g, gr, screenFromImage, image, Font);
            }
            foreach (ICogGraphic gr in InteractiveGraphics)
            {
                GraphicPainter.Draw(g, gr, screenFromImage, image, Font);
            }
        }

        /// <summary>8-bit grey (or the planes of a colour image) to a 24-bit bitmap.</summary>
        public static Bitmap ToBitmap(ICogImage img)
        {
            int w = img.Width, h = img.Height;
            if (w <= 0 || h <= 0)
            {
                return null;
            }
            ICogImage8PixelMemory[] planes = new ICogImage8PixelMemory[3];
            if (img is ICogImage8GreyData)
            {
                planes[0] = ((ICogImage8GreyData)img).Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, w, h);
                planes[1] = planes[0];
                planes[2] = planes[0];
            }
            else if (img is ICogImage24PlanarColorData)
            {
                ((ICogImage24PlanarColorData)img).Get24PlanarColorPixelMemory(CogImageDataModeConstants.Read, 0, 0, w, h,
                    out planes[0], out planes[1], out planes[2]);
            }
            else
            {
                return null;
            }
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[w * 3];
                byte[][] src = { new byte[w], new byte[w], new byte[w] };
                for (int y = 0; y < h; y++)
                {
                    for (int p = 0; p < 3; p++)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(planes[p].Scan0 + y * planes[p].Stride, src[p], 0, w);
                    }
                    for (int x = 0; x < w; x++)
                    {
                        // planes are red, green, blue; the bitmap row is blue, green, red
                        row[x * 3] = src[2][x];
                        row[x * 3 + 1] = src[1][x];
                        row[x * 3 + 2] = src[0][x];
                    }
                    System.Runtime.InteropServices.Marshal.Copy(row, 0, bd.Scan0 + y * bd.Stride, w * 3);
                }
            }
            finally
            {
                bmp.UnlockBits(bd);
                planes[0].Dispose();
                if (planes[1] != planes[0]) planes[1].Dispose();
                if (planes[2] != planes[0]) planes[2].Dispose();
            }
            return bmp;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && imageBitmap != null)
            {
                imageBitmap.Dispose();
                imageBitmap = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The graphics on a display, each with the group name it was added under.
    /// </summary>
    public class DisplayGraphics : IEnumerable
    {
        private readonly Control owner;
        private readonly List<ICogGraphic> graphics = new List<ICogGraphic>();
        private readonly List<string> groups = new List<string>();

        public DisplayGraphics(Control owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return graphics.Count; }
        }

        public ICogGraphic this[int i]
        {
            get { return graphics[i]; }
        }

        public void Add(ICogGraphic graphic, string groupName)
        {
            Add(graphic, groupName, false);
        }

        /// <summary>With checkForDuplicates a graphic already shown is not added again.</summary>
        public void Add(ICogGraphic graphic, string groupName, bool checkForDuplicates)
        {
            if (graphic == null || (checkForDuplicates && graphics.Contains(graphic)))
            {
                return;
            }
            graphics.Add(graphic);
            groups.Add(groupName);
            owner.Invalidate();
        }

        public void AddList(CogGraphicCollection list, string groupName)
        {
            AddList(list, groupName, false);
        }

        public void AddList(CogGraphicCollection list, string groupName, bool checkForDuplicates)
        {
            for (int i = 0; list != null && i < list.Count; i++)
            {
                Add(list[i], groupName, checkForDuplicates);
            }
        }

        public void AddList(CogGraphicInteractiveCollection list, string groupName, bool checkForDuplicates)
        {
            for (int i = 0; list != null && i < list.Count; i++)
            {
                Add(list[i], groupName, checkForDuplicates);
            }
        }

        /// <summary>Removes the graphics added under groupName.</summary>
        public void Remove(string groupName)
        {
            for (int i = graphics.Count - 1; i >= 0; i--)
            {
                if (groups[i] == groupName)
                {
                    graphics.RemoveAt(i);
                    groups.RemoveAt(i);
                }
            }
            owner.Invalidate();
        }

        public void Clear()
        {
            graphics.Clear();
            groups.Clear();
            owner.Invalidate();
        }

        public IEnumerator GetEnumerator()
        {
            return graphics.ToArray().GetEnumerator();
        }
    }
}
