/*
 * Holds an axis-aligned rectangle as two OblelorPointD corners and derives its size, midpoint and
 * point containment from them. The constructors and CopyFrom build new point objects, so a region
 * made from other points or another region does not share them. The Min and Max setters store the
 * given object as it is. No order is enforced between the two corners.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 矩形領域（最小点・最大点）
    /// </summary>
    [Serializable]
    public class OblelorRegionD
    {
        private OblelorPointD min = new OblelorPointD();
        private OblelorPointD max = new OblelorPointD();

        /// <summary>
        /// The setter keeps the caller's point, so later changes to that point also move this
        /// region's corner.
        /// </summary>
        public OblelorPointD Min
        {
            get { return min; }
            set { min = value; }
        }

        public OblelorPointD Max
        {
            get { return max; }
            set { max = value; }
        }

        public OblelorRegionD()
        {
        }

        public OblelorRegionD(double minX, double minY, double maxX, double maxY)
        {
            min.SetXY(minX, minY);
            max.SetXY(maxX, maxY);
        }

        /// <summary>
        /// New points are built from both arguments, so the caller's corner objects stay separate
        /// from this region.
        /// </summary>
        public OblelorRegionD(OblelorPointD min, OblelorPointD max)
        {
            this.min = new OblelorPointD(min);
            this.max = new OblelorPointD(max);
        }

        public OblelorRegionD(OblelorRegionD src)
        {
            CopyFrom(src);
        }

        public void CopyFrom(OblelorRegionD src)
        {
            if (src == null) throw new ArgumentNullException("OblelorRegionD.CopyFrom: src is null.");
            min = new OblelorPointD(src.Min);
            max = new OblelorPointD(src.Max);
        }

        /// <summary>
        /// Width and Height are plain differences with no normalising, so a region whose min
        /// exceeds its max has a negative size; min X 10 and max X 4 give a width of -6.
        /// </summary>
        public double Width { get { return max.X - min.X; } }
        public double Height { get { return max.Y - min.Y; } }

        public OblelorPointD Center
        {
            // A new point is built on each read; corners (0,0) and (10,4) give (5,2).
            get { return new OblelorPointD((min.X + max.X) / 2, (min.Y + max.Y) / 2); }
        }

        public bool IsInside(OblelorPointD p)
        {
            // Points on the edges count as inside, and a null point gives false instead of
            // throwing.
            return p != null && min.X <= p.X && p.X <= max.X && min.Y <= p.Y && p.Y <= max.Y;
        }

        /// <summary>"MinX, MinY, MaxX, MaxY"</summary>
        public override string ToString()
        {
            return min.ToString() + ", " + max.ToString();
        }

        public string ToString(int decimals)
        {
            return min.ToString(decimals) + ", " + max.ToString(decimals);
        }
    }
}
