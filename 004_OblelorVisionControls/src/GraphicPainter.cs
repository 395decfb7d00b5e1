/*
 * Draws VisionPro graphics onto a GDI+ surface by first picking a coordinate transform for each
 * graphic and then branching on its concrete type. Draw chooses the mapping: screen-space graphics
 * ("*") get a fresh transform, graphics in another named space are composed through the image's
 * transform, and all others use screenFromImage. Each shape is then broken into GDI+ lines,
 * polygons or text by the private helpers, which all convert points through map. Circles and arcs
 * are sampled as polylines, so rotated or skewed transforms bend them correctly. ToColor converts
 * VisionPro colour constants to GDI+ colours.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.VisionPro;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Draws the VisionPro graphics that the part puts on its displays (iCogDisplayComponent),
    /// mapped from image coordinates to the screen.
    /// </summary>
    internal static class GraphicPainter
    {
        /// <summary>
        /// A null graphic draws nothing, and so does any type not matched by the branches below.
        /// Shape models are unwrapped by recursion, so only their inner Shape is drawn.
        /// </summary>
        public static void Draw(Graphics g, ICogGraphic gr, CogTransform2DLinear screenFromImage, ICogImage image, Font font)
        {
            if (gr == null)
            {
                return;
            }
            // a shape model (from the shape extractor) is drawn as its shape
            if (gr is ICogShapeModel)
            {
                Draw(g, ((ICogShapeModel)gr).Shape, screenFromImage, image, font);
                return;
            }
            // graphics whose selected space is not the image's are first mapped to the image's
            CogTransform2DLinear t = screenFromImage;
            string space = gr.SelectedSpaceName;
            // A graphic in screen space is not scaled or moved with the view, so a label placed
            // this way stays put while the image is zoomed or panned.
            if (space == "*")
            {
                // screen space: drawn where it is, whatever the zoom
                t = new CogTransform2DLinear();
            }
            else if (image != null && !string.IsNullOrEmpty(space) && space != "." && space != image.SelectedSpaceName)
            {
                try
                {
                    // Points in the graphic's space are mapped into the image's "." space and then
                    // to the screen. If the image does not know that space, the ArgumentException
                    // is caught and screenFromImage is kept.
                    t = screenFromImage.Compose((CogTransform2DLinear)image.GetTransform(".", space));
                }
                catch (ArgumentException)
                {
                }
            }
            // The width is raised to at least 1 pixel, so a zero line width still draws a visible
            // line.
            using (Pen pen = new Pen(ToColor(gr.Color), Math.Max(1, gr.LineWidthInScreenPixels)))
            {
                pen.DashStyle = gr.LineStyle == CogGraphicLineStyleConstants.Dot ? DashStyle.Dot
                    : gr.LineStyle == CogGraphicLineStyleConstants.Dash ? DashStyle.Dash
                    : gr.LineStyle == CogGraphicLineStyleConstants.DashDot ? DashStyle.DashDot : DashStyle.Solid;
                if (gr is CogCircle)
                {
                    CogCircle c = (CogCircle)gr;
                    // The full turn of 2π gives ellipse 64 segments.
                    ellipse(g, pen, t, c.CenterX, c.CenterY, c.Radius, 0, 2 * Math.PI);
                }
                else if (gr is CogCircularArc)
                {
                    CogCircularArc a = (CogCircularArc)gr;
                    ellipse(g, pen, t, a.CenterX, a.CenterY, a.Radius, a.AngleStart, a.AngleSpan);
                }
                else if (gr is CogRectangle)
                {
                    CogRectangle r = (CogRectangle)gr;
                    // The four corners go clockwise from (X, Y), and DrawPolygon closes the
                    // outline back to the first corner.
                    polygon(g, pen, t, new double[] { r.X, r.X + r.Width, r.X + r.Width, r.X }, new double[] { r.Y, r.Y, r.Y + r.Height, r.Y + r.Height });
                }
                else if (gr is CogRectangleAffine)
                {
                    CogRectangleAffine r = (CogRectangleAffine)gr;
                    polygon(g, pen, t, new double[] { r.CornerOriginX, r.CornerXX, r.CornerOppositeX, r.CornerYX },
                        new double[] { r.CornerOriginY, r.CornerXY, r.CornerOppositeY, r.CornerYY });
                }
                else if (gr is CogPolygon)
                {
                    CogPolygon p = (CogPolygon)gr;
                    double[] xs = new double[p.NumVertices], ys = new double[p.NumVertices];
                    for (int i = 0; i < xs.Length; i++)
                    {
                        xs[i] = p.GetVertexX(i);
                        ys[i] = p.GetVertexY(i);
                    }
                    polygon(g, pen, t, xs, ys);
                }
                else if (gr is CogLineSegment)
                {
                    CogLineSegment l = (CogLineSegment)gr;
                    line(g, pen, t, l.StartX, l.StartY, l.EndX, l.EndY);
                }
                else if (gr is CogGraphicLine)
                {
                    CogGraphicLine l = (CogGraphicLine)gr;
                    line(g, pen, t, l.StartX, l.StartY, l.EndX, l.EndY);
                }
                else if (gr is CogLine)
                {
                    // an infinite line: drawn far enough to cross any image
                    CogLine l = (CogLine)gr;
                    // With a 640 x 480 image, len is 2240, so the line runs 2240 units each side
                    // of (X, Y). Without an image, a fixed 1e5 is used.
                    double len = image != null ? 2.0 * (image.Width + image.Height) : 1e5;
                    double dx = Math.Cos(l.Rotation) * len, dy = Math.Sin(l.Rotation) * len;
                    line(g, pen, t, l.X - dx, l.Y - dy, l.X + dx, l.Y + dy);
                }
                else if (gr is CogPointMarker)
                {
                    // a cross of Size screen pixels
                    CogPointMarker m = (CogPointMarker)gr;
                    PointF c = map(t, m.X, m.Y);
                    // Size is added after mapping, so the cross keeps the same number of screen
                    // pixels at any zoom.
                    g.DrawLine(pen, c.X - m.Size, c.Y, c.X + m.Size, c.Y);
                    g.DrawLine(pen, c.X, c.Y - m.Size, c.X, c.Y + m.Size);
                }
                else if (gr is CogGraphicLabel)
                {
                    CogGraphicLabel l = (CogGraphicLabel)gr;
                    PointF c = map(t, l.X, l.Y);
                    using (Brush b = new SolidBrush(pen.Color))
                    {
                        // A null Text is measured and drawn as an empty string rather than
                        // throwing.
                        SizeF sz = g.MeasureString(l.Text ?? "", font);
                        // the label's point is the bottom-left of its text
                        g.DrawString(l.Text ?? "", font, b, c.X, c.Y - sz.Height);
                    }
                }
                else if (gr is CogGeneralContour)
                {
                    CogGeneralContourSegmentIterator it = ((CogGeneralContour)gr).CreateSegmentIterator(0);
                    // Each segment is drawn as a straight line from its start point to its end
                    // point.
                    for (; !it.IsEnd; it.MoveToNext())
                    {
                        line(g, pen, t, it.StartX, it.StartY, it.EndX, it.EndY);
                    }
                }
            }
        }

        public static Color ToColor(CogColorConstants c)
        {
            switch (c)
            {
                case CogColorConstants.DarkGreen: return Color.DarkGreen;
                case CogColorConstants.Grey: return Color.Gray;
                // Every other constant is looked up by its enum name. A name that is not a known
                // colour yields a Color whose ARGB components are all zero.
                default: return Color.FromName(c.ToString());
            }
        }

        private static PointF map(CogTransform2DLinear t, double x, double y)
        {
            double sx, sy;
            // The mapped doubles are narrowed to float for GDI+.
            t.MapPoint(x, y, out sx, out sy);
            return new PointF((float)sx, (float)sy);
        }

        private static void line(Graphics g, Pen pen, CogTransform2DLinear t, double x0, double y0, double x1, double y1)
        {
            g.DrawLine(pen, map(t, x0, y0), map(t, x1, y1));
        }

        private static void polygon(Graphics g, Pen pen, CogTransform2DLinear t, double[] xs, double[] ys)
        {
            // Fewer than two vertices draws nothing; a shorter polygon cannot be passed to
            // DrawPolygon.
            if (xs.Length < 2)
            {
                return;
            }
            PointF[] pts = new PointF[xs.Length];
            for (int i = 0; i < xs.Length; i++)
            {
                pts[i] = map(t, xs[i], ys[i]);
            }
            g.DrawPolygon(pen, pts);
        }

        // a circle or arc as a polyline, so rotated or skewed views draw it right
        private static void ellipse(Graphics g, Pen pen, CogTransform2DLinear t, double cx, double cy, double r, double start, double span)
        {
            // The arc gets 64 segments per full turn and never fewer than 8. For example, a span
            // of π/2 gives 16 segments, and π/8 gives 4, which is raised to 8. A negative span
            // uses its absolute size and is traced in the other direction.
            int n = Math.Max(8, (int)(Math.Abs(span) / (2 * Math.PI) * 64));
            // There are n + 1 points, so the last one lands exactly on start + span, and a full
            // circle closes on itself.
            PointF[] pts = new PointF[n + 1];
            for (int i = 0; i <= n; i++)
            {
                double a = start + span * i / n;
                pts[i] = map(t, cx + r * Math.Cos(a), cy + r * Math.Sin(a));
            }
            g.DrawLines(pen, pts);
        }
    }
}
