// Stands in for Cognex VisionPro (Cognex.VisionPro, transforms): ICogTransform2D, CogTransform2DLinear and CogMisc.
using System;

namespace Cognex.VisionPro
{
    public interface ICogTransform2D
    {
        void MapPoint(double mapperX, double mapperY, out double mappedX, out double mappedY);
    }

    /// <summary>
    /// Linear 2D transform x' = A*x + B*y + TX, y' = C*x + D*y + TY.
    /// Rotation/Scaling describe the similarity part (rotation of the x axis, mean axis scale).
    /// </summary>
    [Serializable]
    public class CogTransform2DLinear : ICogTransform2D
    {
        internal double A = 1, B = 0, C = 0, D = 1;

        public CogTransform2DLinear() { }

        public CogTransform2DLinear(double a, double b, double c, double d, double tx, double ty)
        {
            A = a; B = b; C = c; D = d; TranslationX = tx; TranslationY = ty;
        }

        public double TranslationX { get; set; }
        public double TranslationY { get; set; }

        /// <summary>Rotation (radians) of the mapped x axis; setting it keeps the scale.</summary>
        public double Rotation
        {
            get { return Math.Atan2(C, A); }
            set { setSimilarity(Scaling, value); }
        }

        /// <summary>Mean scale of the two axes; setting it keeps the rotation.</summary>
        public double Scaling
        {
            get { return Math.Sqrt(Math.Abs(A * D - B * C)); }
            set { setSimilarity(value, Rotation); }
        }

        private void setSimilarity(double scale, double rotation)
        {
            double sign = (A * D - B * C) < 0 ? -1 : 1;
            A = scale * Math.Cos(rotation); C = scale * Math.Sin(rotation);
            B = -sign * C; D = sign * A;
        }

        public void MapPoint(double mapperX, double mapperY, out double mappedX, out double mappedY)
        {
            mappedX = A * mapperX + B * mapperY + TranslationX;
            mappedY = C * mapperX + D * mapperY + TranslationY;
        }

        /// <summary>this after other: x -> this(other(x)).</summary>
        public CogTransform2DLinear Compose(CogTransform2DLinear other)
        {
            return new CogTransform2DLinear(
                A * other.A + B * other.C, A * other.B + B * other.D,
                C * other.A + D * other.C, C * other.B + D * other.D,
                A * other.TranslationX + B * other.TranslationY + TranslationX,
                C * other.TranslationX + D * other.TranslationY + TranslationY);
        }

        public CogTransform2DLinear Invert()
        {
            double det = A * D - B * C;
            if (Math.Abs(det) < 1e-300) throw new InvalidOperationException("transform is singular");
            double ia = D / det, ib = -B / det, ic = -C / det, id = A / det;
            return new CogTransform2DLinear(ia, ib, ic, id,
                -(ia * TranslationX + ib * TranslationY), -(ic * TranslationX + id * TranslationY));
        }

        public CogTransform2DLinear Clone()
        {
            return new CogTransform2DLinear(A, B, C, D, TranslationX, TranslationY);
        }

        internal static CogTransform2DLinear From(ICogTransform2D t)
        {
            var l = t as CogTransform2DLinear;
            if (l != null) return l;
            if (t == null) return new CogTransform2DLinear();
            // fit a linear transform through three mapped points
            double x0, y0, x1, y1, x2, y2;
            t.MapPoint(0, 0, out x0, out y0);
            t.MapPoint(1, 0, out x1, out y1);
            t.MapPoint(0, 1, out x2, out y2);
            return new CogTransform2DLinear(x1 - x0, x2 - x0, y1 - y0, y2 - y0, x0, y0);
        }
    }

    public static class CogMisc
    {
        public static double DegToRad(double degrees) { return degrees * Math.PI / 180.0; }
    }
}
