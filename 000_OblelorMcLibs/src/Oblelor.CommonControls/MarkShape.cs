using System.Globalization;
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>
    /// An alignment mark shape, centred on the mark position (values in the job's length unit).
    /// ToString gives the report line of the shape without its mark number ("FreeMark = x, y, d,
    /// pol"); the report reader appends ", no" and parses it back.
    /// </summary>
    public abstract class MarkShape
    {
        /// <summary>-1 light, 1 dark, 0 edge (see TwoDMarkPolarity).</summary>
        public int Polarity;

        public abstract MarkShapeConstant getShapeType();

        /// <summary>Region the shape must keep clear of; empty for the single shapes.</summary>
        public virtual OblelorRegionD InsideRegion
        {
            get { return new OblelorRegionD(); }
            set { }
        }

        /// <summary>Bounding region of the shape; only a shape that holds its regions (MultiShapes) takes a new one.</summary>
        public virtual OblelorRegionD OutsideRegion
        {
            get { return new OblelorRegionD(); }
            set { }
        }

        /// <summary>Two shapes are equal when they are of one kind with the same values.</summary>
        public override bool Equals(object obj)
        {
            MarkShape m = obj as MarkShape;
            return m != null && m.GetType() == GetType() && m.valueText() == valueText();
        }

        public override int GetHashCode()
        {
            return valueText().GetHashCode();
        }

        protected virtual string valueText()
        {
            return ToString();
        }

        /// <summary>Number text as the report writes it (invariant, round-trip).</summary>
        internal static string Num(double v)
        {
            return v.ToString("R", CultureInfo.InvariantCulture);
        }

        internal static OblelorRegionD Box(double x0, double y0, double x1, double y1)
        {
            return new OblelorRegionD(System.Math.Min(x0, x1), System.Math.Min(y0, y1), System.Math.Max(x0, x1), System.Math.Max(y0, y1));
        }
    }
}
