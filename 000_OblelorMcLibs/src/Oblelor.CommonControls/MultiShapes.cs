/*
 * Holds a composite mark: inside and outside regions, an optional model name, and lists of circles
 * and polygons, each list with an enable flag. Unlike the single shapes it stores its regions, so
 * InsideRegion and OutsideRegion can be set. ToString(int) writes one report line per setting,
 * circle and polygon vertex, each tagged with a mark number, and equality and hashing run on that
 * text with mark number 0.
 */
using System.Collections.Generic;
using System.Text;
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>
    /// A mark made of several circles and polygons, searched with a trained model (ModelName, a
    /// .vpp file), kept within OutsideRegion and clear of InsideRegion.
    /// </summary>
    public class MultiShapes : MarkShape
    {
        private OblelorRegionD inside = new OblelorRegionD();
        private OblelorRegionD outside = new OblelorRegionD();
        public string ModelName = string.Empty;
        public bool CircleShapeEnable = false;
        public double CircleRadiusOffset = 0;
        public List<CircleMarkShape> Circles = new List<CircleMarkShape>();
        public bool PolygonShapeEnable = false;
        public List<PolygonShape> Polygons = new List<PolygonShape>();

        public MultiShapes()
        {
        }

        /// <summary>
        /// Circles and polygons are rebuilt through their own copy constructors, so adding to or
        /// editing the copy's lists leaves the source's lists and shapes unchanged.
        /// </summary>
        public MultiShapes(MultiShapes src)
        {
            inside = new OblelorRegionD(src.inside);
            outside = new OblelorRegionD(src.outside);
            ModelName = src.ModelName;
            CircleShapeEnable = src.CircleShapeEnable;
            CircleRadiusOffset = src.CircleRadiusOffset;
            PolygonShapeEnable = src.PolygonShapeEnable;
            Polarity = src.Polarity;
            foreach (CircleMarkShape c in src.Circles)
            {
                Circles.Add(new CircleMarkShape(c));
            }
            foreach (PolygonShape p in src.Polygons)
            {
                Polygons.Add(new PolygonShape(p));
            }
        }

        public override MarkShapeConstant getShapeType()
        {
            return MarkShapeConstant.Multi;
        }

        public override OblelorRegionD InsideRegion
        {
            get { return inside; }
            set { inside = value; }
        }

        public override OblelorRegionD OutsideRegion
        {
            get { return outside; }
            set { outside = value; }
        }

        /// <summary>
        /// The whole text is compared, so list order counts: the same two circles added in the
        /// other order make the shapes unequal, and a different ModelName does too.
        /// </summary>
        protected override string valueText()
        {
            return ToString(0);
        }

        public override string ToString()
        {
            return ToString(0);
        }

        /// <summary>
        /// The report lines of the shape, each ending with the mark number mno (the model name
        /// line only when there is a name; a polygon opens with an "S" line, its other vertices
        /// follow as "P" lines).
        /// </summary>
        public string ToString(int mno)
        {
            StringBuilder s = new StringBuilder();
            // With mno 3 every line ends in ", 3" and a line break, for example "CircleMarkEnable
            // = True, 3".
            string no = ", " + mno + System.Environment.NewLine;
            if (!string.IsNullOrEmpty(ModelName))
            {
                s.Append("MultiShapeModelName = " + ModelName + no);
            }
            s.Append("MarkArea = inside, " + region(inside) + no);
            s.Append("MarkArea = outside, " + region(outside) + no);
            s.Append("CircleMarkEnable = " + CircleShapeEnable + no);
            s.Append("CircleRadiusOffset = " + Num(CircleRadiusOffset) + no);
            foreach (CircleMarkShape c in Circles)
            {
                s.Append("CircleMark = " + Num(c.Center.X) + ", " + Num(c.Center.Y) + ", " + Num(c.Radius * 2) + ", " + c.Polarity + no);
            }
            s.Append("PolyMarkEnable = " + PolygonShapeEnable + no);
            foreach (PolygonShape p in Polygons)
            {
                for (int i = 0; i < p.Vertices.Count; i++)
                {
                    // A polygon with vertices A, B, C writes an S line for A and P lines for B and
                    // C, so a reader tells polygons apart only by each new S; a polygon with no
                    // vertices writes nothing.
                    s.Append("PolyMark = " + (i == 0 ? "S" : "P") + ", " + Num(p.Vertices[i].X) + ", " + Num(p.Vertices[i].Y) + ", " + p.Polarity + no);
                }
            }
            return s.ToString();
        }

        private static string region(OblelorRegionD r)
        {
            return Num(r.Min.X) + ", " + Num(r.Min.Y) + ", " + Num(r.Max.X) + ", " + Num(r.Max.Y);
        }
    }
}
