// Stands in for Cognex VisionPro (Cognex.VisionPro, graphics and regions): the shapes that the parts put on a display
// or hand to tools as regions. Each holds its values so the display code can draw it and tools can test pixels.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro
{
    public enum CogColorConstants { Black, Blue, Cyan, Green, Magenta, Orange, Red, White, Yellow, DarkGreen, Grey, Purple }

    public enum CogGraphicLineStyleConstants { Solid, Dash, Dot, DashDot }

    public enum CogCircleDOFConstants { None = 0, Position = 1, Radius = 2, All = 3 }

    public enum CogRectangleAffineDOFConstants { None = 0, Position = 1, Size = 2, Rotation = 4, Skew = 8, All = 15 }

    public interface ICogGraphic
    {
        CogColorConstants Color { get; set; }
        CogGraphicLineStyleConstants LineStyle { get; set; }
        int LineWidthInScreenPixels { get; set; }
        string SelectedSpaceName { get; set; }
    }

    public interface ICogGraphicInteractive : ICogGraphic
    {
        bool Interactive { get; set; }
    }

    /// <summary>A shape that tools take as a region of interest.</summary>
    public interface ICogRegion : ICogGraphicInteractive
    {
    }

    [Serializable]
    public abstract class CogGraphicBase : ICogGraphicInteractive
    {
        private CogColorConstants color = CogColorConstants.Green;

        public virtual CogColorConstants Color { get { return color; } set { color = value; } }
        public CogGraphicLineStyleConstants LineStyle { get; set; } = CogGraphicLineStyleConstants.Solid;
        public int LineWidthInScreenPixels { get; set; } = 1;
        public string SelectedSpaceName { get; set; } = ".";
        public bool Interactive { get; set; }

        protected void copyStyle(CogGraphicBase other)
        {
            Color = other.Color; LineStyle = other.LineStyle; LineWidthInScreenPixels = other.LineWidthInScreenPixels;
            SelectedSpaceName = other.SelectedSpaceName; Interactive = other.Interactive;
        }
    }

    /// <summary>Common part of the regions: a point test and bounds in the region's own space.</summary>
    [Serializable]
    public abstract class CogRegionBase : CogGraphicBase, ICogRegion
    {
        internal abstract bool Contains(double x, double y);
        internal abstract void GetBounds(out double minX, out double minY, out double maxX, out double maxY);
    }

    [Serializable]
    public class CogRectangle : CogRegionBase
    {
        public CogRectangle() { Width = 1; Height = 1; }

        public CogRectangle(CogRectangle other)
        {
            X = other.X; Y = other.Y; Width = other.Width; Height = other.Height;
            copyStyle(other);
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public double CenterX
        {
            get { return X + Width / 2; }
            set { X = value - Width / 2; }
        }

        public double CenterY
        {
            get { return Y + Height / 2; }
            set { Y = value - Height / 2; }
        }

        public void SetXYWidthHeight(double x, double y, double width, double height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public void SetCenterWidthHeight(double centerX, double centerY, double width, double height)
        {
            Width = width; Height = height; X = centerX - width / 2; Y = centerY - height / 2;
        }

        internal override bool Contains(double x, double y)
        {
            double x0 = Math.Min(X, X + Width), x1 = Math.Max(X, X + Width);
            double y0 = Math.Min(Y, Y + Height), y1 = Math.Max(Y, Y + Height);
            return x >= x0 && x <= x1 && y >= y0 && y <= y1;
        }

        internal override void GetBounds(out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = Math.Min(X, X + Width); maxX = Math.Max(X, X + Width);
            minY = Math.Min(Y, Y + Height); maxY = Math.Max(Y, Y + Height);
        }
    }

    /// <summary>A rotated, skewed rectangle given by its centre, side lengths, rotation and skew (radians).</summary>
    [Serializable]
    public class CogRectangleAffine : CogRegionBase
    {
        public CogRectangleAffine() { SideXLength = 1; SideYLength = 1; }

        public CogRectangleAffine(CogRectangleAffine other)
        {
            SetCenterLengthsRotationSkew(other.CenterX, other.CenterY, other.SideXLength, other.SideYLength, other.Rotation, other.Skew);
            GraphicDOFEnable = other.GraphicDOFEnable;
            copyStyle(other);
        }

        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double SideXLength { get; set; }
        public double SideYLength { get; set; }
        public double Rotation { get; set; }
        public double Skew { get; set; }
        public CogRectangleAffineDOFConstants GraphicDOFEnable { get; set; } = CogRectangleAffineDOFConstants.All;

        // unit vectors of the two sides
        private void axes(out double ux, out double uy, out double vx, out double vy)
        {
            ux = Math.Cos(Rotation); uy = Math.Sin(Rotation);
            vx = -Math.Sin(Rotation + Skew); vy = Math.Cos(Rotation + Skew);
        }

        public double CornerOriginX { get { double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy); return CenterX - (ux * SideXLength + vx * SideYLength) / 2; } }
        public double CornerOriginY { get { double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy); return CenterY - (uy * SideXLength + vy * SideYLength) / 2; } }
        public double CornerXX { get { double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy); return CornerOriginX + ux * SideXLength; } }
        public double CornerXY { get { double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy); return CornerOriginY + uy * SideXLength; } }
        public double CornerYX { get { double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy); return CornerOriginX + vx * SideYLength; } }
        public double CornerYY { get { double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy); return CornerOriginY + vy * SideYLength; } }
        public double CornerOppositeX { get { return 2 * CenterX - CornerOriginX; } }
        public double CornerOppositeY { get { return 2 * CenterY - CornerOriginY; } }

        public void SetCenterLengthsRotationSkew(double centerX, double centerY, double sideXLength, double sideYLength, double rotation, double skew)
        {
            CenterX = centerX; CenterY = centerY; SideXLength = sideXLength; SideYLength = sideYLength; Rotation = rotation; Skew = skew;
        }

        public void SetOriginLengthsRotationSkew(double originX, double originY, double sideXLength, double sideYLength, double rotation, double skew)
        {
            SideXLength = sideXLength; SideYLength = sideYLength; Rotation = rotation; Skew = skew;
            double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy);
            CenterX = originX + (ux * sideXLength + vx * sideYLength) / 2;
            CenterY = originY + (uy * sideXLength + vy * sideYLength) / 2;
        }

        /// <summary>Maps a point to the rectangle's own (0..1, 0..1) coordinates.</summary>
        internal void ToUnit(double x, double y, out double u, out double v)
        {
            double ux, uy, vx, vy; axes(out ux, out uy, out vx, out vy);
            double ax = ux * SideXLength, ay = uy * SideXLength, bx = vx * SideYLength, by = vy * SideYLength;
            double det = ax * by - ay * bx;
            double dx = x - CornerOriginX, dy = y - CornerOriginY;
            if (Math.Abs(det) < 1e-12) { u = v = -1; return; }
            u = (dx * by - dy * bx) / det;
            v = (ax * dy - ay * dx) / det;
        }

        internal override bool Contains(double x, double y)
        {
            double u, v; ToUnit(x, y, out u, out v);
            return u >= 0 && u <= 1 && v >= 0 && v <= 1;
        }

        internal override void GetBounds(out double minX, out double minY, out double maxX, out double maxY)
        {
            double[] xs = { CornerOriginX, CornerXX, CornerYX, CornerOppositeX };
            double[] ys = { CornerOriginY, CornerXY, CornerYY, CornerOppositeY };
            minX = Math.Min(Math.Min(xs[0], xs[1]), Math.Min(xs[2], xs[3]));
            maxX = Math.Max(Math.Max(xs[0], xs[1]), Math.Max(xs[2], xs[3]));
            minY = Math.Min(Math.Min(ys[0], ys[1]), Math.Min(ys[2], ys[3]));
            maxY = Math.Max(Math.Max(ys[0], ys[1]), Math.Max(ys[2], ys[3]));
        }
    }

    [Serializable]
    public class CogCircle : CogRegionBase
    {
        public CogCircle() { Radius = 1; }

        public CogCircle(CogCircle other)
        {
            SetCenterRadius(other.CenterX, other.CenterY, other.Radius);
            GraphicDOFEnable = other.GraphicDOFEnable;
            copyStyle(other);
        }

        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Radius { get; set; }
        public CogCircleDOFConstants GraphicDOFEnable { get; set; } = CogCircleDOFConstants.All;

        public void SetCenterRadius(double centerX, double centerY, double radius)
        {
            CenterX = centerX; CenterY = centerY; Radius = radius;
        }

        /// <summary>A shape model of this circle for pattern training.</summary>
        public ICogShapeModel MakeShapeModel(double weight, CogShapeModelPolarityConstants polarity, bool makeCopy)
        {
            var c = makeCopy ? new CogCircle { CenterX = CenterX, CenterY = CenterY, Radius = Radius } : this;
            return new Implementation.Internal.CogShapeModelCircle(c, weight, polarity);
        }

        internal override bool Contains(double x, double y)
        {
            double dx = x - CenterX, dy = y - CenterY;
            return dx * dx + dy * dy <= Radius * Radius;
        }

        internal override void GetBounds(out double minX, out double minY, out double maxX, out double maxY)
        {
            double r = Math.Abs(Radius);
            minX = CenterX - r; maxX = CenterX + r; minY = CenterY - r; maxY = CenterY + r;
        }
    }

    /// <summary>Arc of a circle; angles in radians.</summary>
    [Serializable]
    public class CogCircularArc : CogGraphicBase
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Radius { get; set; } = 1;
        public double AngleStart { get; set; }
        public double AngleSpan { get; set; } = 2 * Math.PI;

        public void SetCenterRadiusAngleStartAngleSpan(double centerX, double centerY, double radius, double angleStart, double angleSpan)
        {
            CenterX = centerX; CenterY = centerY; Radius = radius; AngleStart = angleStart; AngleSpan = angleSpan;
        }
    }

    [Serializable]
    public class CogLineSegment : CogGraphicBase
    {
        public CogLineSegment() { }

        public CogLineSegment(CogLineSegment other)
        {
            StartX = other.StartX; StartY = other.StartY; EndX = other.EndX; EndY = other.EndY;
            copyStyle(other);
        }

        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; } = 1;
        public double EndY { get; set; }

        public double Length { get { return Math.Sqrt((EndX - StartX) * (EndX - StartX) + (EndY - StartY) * (EndY - StartY)); } }

        public double Rotation { get { return Math.Atan2(EndY - StartY, EndX - StartX); } }

        public void SetStartEnd(double startX, double startY, double endX, double endY)
        {
            StartX = startX; StartY = startY; EndX = endX; EndY = endY;
        }
    }

    /// <summary>An infinite line through (X, Y) at Rotation (radians).</summary>
    [Serializable]
    public class CogLine : CogGraphicBase
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Rotation { get; set; }

        public void SetFromStartXYEndXY(double startX, double startY, double endX, double endY)
        {
            X = startX; Y = startY; Rotation = Math.Atan2(endY - startY, endX - startX);
        }

        public void SetFromLineSegment(CogLineSegment segment)
        {
            SetFromStartXYEndXY(segment.StartX, segment.StartY, segment.EndX, segment.EndY);
        }
    }

    /// <summary>
    /// A line drawn from (originX, originY) to (originX + lengthX, originY + lengthY), turned by rotation (radians)
    /// about its origin.
    /// </summary>
    [Serializable]
    public class CogGraphicLine : CogGraphicBase
    {
        public double StartX { get; private set; }
        public double StartY { get; private set; }
        public double EndX { get; private set; }
        public double EndY { get; private set; }

        public void SetOriginLengthRotation(double originX, double originY, double lengthX, double lengthY, double rotation)
        {
            StartX = originX; StartY = originY;
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            EndX = originX + c * lengthX - s * lengthY;
            EndY = originY + s * lengthX + c * lengthY;
        }
    }

    [Serializable]
    public class CogPointMarker : CogGraphicBase
    {
        public double X { get; set; }
        public double Y { get; set; }
        public int Size { get; set; } = 5;
    }

    [Serializable]
    public class CogPolygon : CogRegionBase
    {
        internal readonly List<double> Xs = new List<double>();
        internal readonly List<double> Ys = new List<double>();

        public int NumVertices { get { return Xs.Count; } }

        public double GetVertexX(int index) { return Xs[index]; }

        public double GetVertexY(int index) { return Ys[index]; }

        /// <summary>Adds a vertex before index; -1 adds it at the end.</summary>
        public void AddVertex(double x, double y, int index)
        {
            if (index < 0 || index >= Xs.Count) { Xs.Add(x); Ys.Add(y); }
            else { Xs.Insert(index, x); Ys.Insert(index, y); }
        }

        public ICogShapeModel MakeShapeModel(double weight, CogShapeModelPolarityConstants polarity, bool makeCopy)
        {
            CogPolygon p = this;
            if (makeCopy)
            {
                p = new CogPolygon();
                for (int i = 0; i < Xs.Count; i++) p.AddVertex(Xs[i], Ys[i], -1);
            }
            return new Implementation.Internal.CogShapeModelPolygon(p, weight, polarity);
        }

        internal override bool Contains(double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = Xs.Count - 1; i < Xs.Count; j = i++)
            {
                if ((Ys[i] > y) != (Ys[j] > y) && x < (Xs[j] - Xs[i]) * (y - Ys[i]) / (Ys[j] - Ys[i]) + Xs[i])
                    inside = !inside;
            }
            return inside;
        }

        internal override void GetBounds(out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = minY = double.MaxValue; maxX = maxY = double.MinValue;
            for (int i = 0; i < Xs.Count; i++)
            {
                minX = Math.Min(minX, Xs[i]); maxX = Math.Max(maxX, Xs[i]);
                minY = Math.Min(minY, Ys[i]); maxY = Math.Max(maxY, Ys[i]);
            }
            if (Xs.Count == 0) minX = minY = maxX = maxY = 0;
        }
    }

    [Serializable]
    public class CogGraphicLabel : CogGraphicBase
    {
        public CogGraphicLabel() { Color = CogColorConstants.Yellow; }

        public double X { get; set; }
        public double Y { get; set; }
        public string Text { get; set; } = "";

        public void SetXYText(double x, double y, string text)
        {
            X = x; Y = y; Text = text;
        }
    }

    public enum CogGeneralContourSegmentTypeConstants { Line, Arc }

    /// <summary>A chain of straight segments.</summary>
    [Serializable]
    public class CogGeneralContour : CogGraphicBase
    {
        internal readonly List<CogLineSegment> Segments = new List<CogLineSegment>();

        internal void AddLineSegment(double startX, double startY, double endX, double endY)
        {
            var s = new CogLineSegment();
            s.SetStartEnd(startX, startY, endX, endY);
            Segments.Add(s);
        }

        public CogGeneralContourSegmentIterator CreateSegmentIterator(int startIndex)
        {
            return new CogGeneralContourSegmentIterator(this, startIndex);
        }
    }

    public class CogGeneralContourSegmentIterator
    {
        private readonly CogGeneralContour contour;
        private int index;

        internal CogGeneralContourSegmentIterator(CogGeneralContour contour, int startIndex)
        {
            this.contour = contour;
            index = Math.Max(0, startIndex);
        }

        public bool IsEnd { get { return index >= contour.Segments.Count; } }
        public void MoveToNext() { index++; }
        /// <summary>
        /// Always Line in this stub, because the contour here holds only straight segments.
        /// VisionPro contours can also hold arc segments, and for those its iterator reports Arc.
        /// </summary>
        public CogGeneralContourSegmentTypeConstants SegmentType { get { return CogGeneralContourSegmentTypeConstants.Line; } }
        public double StartX { get { return contour.Segments[index].StartX; } }
        public double StartY { get { return contour.Segments[index].StartY; } }
        public double EndX { get { return contour.Segments[index].EndX; } }
        public double EndY { get { return contour.Segments[index].EndY; } }
    }

    [Serializable]
    public class CogGraphicCollection
    {
        private readonly List<ICogGraphic> items = new List<ICogGraphic>();
        public int Count { get { return items.Count; } }
        public ICogGraphic this[int index] { get { return items[index]; } }
        public void Add(ICogGraphic graphic) { items.Add(graphic); }
        public void Clear() { items.Clear(); }
    }

    [Serializable]
    public class CogGraphicInteractiveCollection
    {
        private readonly List<ICogGraphicInteractive> items = new List<ICogGraphicInteractive>();
        public int Count { get { return items.Count; } }
        public ICogGraphicInteractive this[int index] { get { return items[index]; } }
        public void Add(ICogGraphicInteractive graphic) { items.Add(graphic); }
        public void Clear() { items.Clear(); }
    }
}
