/*
 * Holds a polygon of a multi shape that Clip cuts to a rectangle in four passes, one per side.
 * Each pass, clipSide, walks the edges from prev to cur and builds a new vertex list that replaces
 * Vertices.
 */
using System.Collections.Generic;
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>A closed polygon of a multi shape (vertices relative to the mark centre).</summary>
    public class PolygonShape
    {
        /// <summary>-1 light, 1 dark, 0 edge (see TwoDMarkPolarity).</summary>
        public int Polarity;
        public List<OblelorPointD> Vertices = new List<OblelorPointD>();

        public PolygonShape()
        {
        }

        public PolygonShape(PolygonShape src)
        {
            Polarity = src.Polarity;
            foreach (OblelorPointD p in src.Vertices)
            {
                Vertices.Add(new OblelorPointD(p.X, p.Y));
            }
        }

        /// <summary>
        /// Cuts the polygon to the rectangle (Sutherland-Hodgman, one side after another). A
        /// polygon wholly outside is left with no vertices.
        /// </summary>
        public void Clip(OblelorRegionD region)
        {
            double x0 = region.Min.X, y0 = region.Min.Y, x1 = region.Max.X, y1 = region.Max.Y;
            // cut is called only for an edge with one end inside this side and one outside, so the
            // two ends differ in X (or Y) and the divisor is never zero.
            clipSide(p => p.X >= x0, (a, b) => cross(a, b, (x0 - a.X) / (b.X - a.X)));
            clipSide(p => p.X <= x1, (a, b) => cross(a, b, (x1 - a.X) / (b.X - a.X)));
            clipSide(p => p.Y >= y0, (a, b) => cross(a, b, (y0 - a.Y) / (b.Y - a.Y)));
            clipSide(p => p.Y <= y1, (a, b) => cross(a, b, (y1 - a.Y) / (b.Y - a.Y)));
        }

        private static OblelorPointD cross(OblelorPointD a, OblelorPointD b, double t)
        {
            // t is the fraction along a to b: a (0, 0), b (4, 2) and side x1 = 2 give t = 0.5 and
            // the point (2, 1).
            return new OblelorPointD(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t);
        }

        private void clipSide(System.Func<OblelorPointD, bool> inside, System.Func<OblelorPointD, OblelorPointD, OblelorPointD> cut)
        {
            List<OblelorPointD> src = Vertices;
            List<OblelorPointD> dst = new List<OblelorPointD>();
            for (int i = 0; i < src.Count; i++)
            {
                OblelorPointD cur = src[i];
                // For i = 0 the previous vertex is the last one, which closes the polygon; an
                // empty list skips the loop, so the modulo never divides by zero.
                OblelorPointD prev = src[(i + src.Count - 1) % src.Count];
                if (inside(cur))
                {
                    if (!inside(prev))
                    {
                        dst.Add(cut(prev, cur));
                    }
                    dst.Add(cur);
                }
                else if (inside(prev))
                {
                    dst.Add(cut(prev, cur));
                }
            }
            // Vertices becomes a new list, so a reference taken to the old list before Clip keeps
            // the unclipped points.
            Vertices = dst;
        }
    }
}
