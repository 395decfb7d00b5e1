// Stand-in for Cognex VisionPro (Cognex.VisionPro.CalibFix): CogCalibNPointToNPointTool -- a least-squares
// transform from the uncalibrated points to their raw calibrated partners, moved to the calibrated origin and
// axes, and an output image that carries it as its selected space.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.CalibFix
{
    /// <summary>
    /// Point pairs and the calibrated axes. Raw calibrated space is where the partner points lie; calibrated space
    /// has its origin at (CalibratedOriginX, CalibratedOriginY) of raw calibrated space, its X axis turned by
    /// CalibratedXAxisRotation (radians) and, with SwapCalibratedHandedness, its Y axis reversed.
    /// </summary>
    [Serializable]
    public class CogCalibNPointToNPoint
    {
        private readonly List<double[]> uncal = new List<double[]>();
        private readonly List<double[]> raw = new List<double[]>();
        private int numPoints;
        // calibrated from uncalibrated, set by Calibrate
        internal CogTransform2DLinear CalibratedFromUncalibrated;

        public int NumPoints
        {
            get { return numPoints; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("NumPoints");
                numPoints = value;
                grow(value - 1);
            }
        }

        public double CalibratedOriginX { get; set; }
        public double CalibratedOriginY { get; set; }
        public double CalibratedXAxisRotation { get; set; }
        public bool SwapCalibratedHandedness { get; set; }
        internal bool Calibrated { get { return CalibratedFromUncalibrated != null; } }

        private void grow(int index)
        {
            while (uncal.Count <= index) { uncal.Add(new double[2]); raw.Add(new double[2]); }
        }

        public void SetUncalibratedPoint(int index, double x, double y) { grow(index); uncal[index][0] = x; uncal[index][1] = y; }
        public void SetRawCalibratedPoint(int index, double x, double y) { grow(index); raw[index][0] = x; raw[index][1] = y; }
        public double GetUncalibratedPointX(int index) { return uncal[index][0]; }
        public double GetUncalibratedPointY(int index) { return uncal[index][1]; }
        public double GetRawCalibratedPointX(int index) { return raw[index][0]; }
        public double GetRawCalibratedPointY(int index) { return raw[index][1]; }

        /// <summary>
        /// Fits raw calibrated from uncalibrated over the first NumPoints pairs: a full linear (affine) transform
        /// from 3 or more pairs, a rotation, scale and translation from 2.
        /// </summary>
        public void Calibrate()
        {
            CalibratedFromUncalibrated = null;
            int n = numPoints;
            if (n < 2) throw new InvalidOperationException("N-point calibration needs at least 2 point pairs");
            CogTransform2DLinear rawFromUncal = n >= 3 ? fitAffine(n) : fitSimilarity();
            double c = Math.Cos(CalibratedXAxisRotation), s = Math.Sin(CalibratedXAxisRotation);
            double h = SwapCalibratedHandedness ? -1 : 1;
            // calibrated = H * R(-rotation) * (raw - origin)
            CogTransform2DLinear calFromRaw = new CogTransform2DLinear(c, s, -h * s, h * c, 0, 0);
            calFromRaw.TranslationX = -(c * CalibratedOriginX + s * CalibratedOriginY);
            calFromRaw.TranslationY = -h * (-s * CalibratedOriginX + c * CalibratedOriginY);
            CalibratedFromUncalibrated = calFromRaw.Compose(rawFromUncal);
        }

        private CogTransform2DLinear fitAffine(int n)
        {
            // normal equations of [x y 1] * [a b t] = target, shared by both output axes
            double[,] m = new double[3, 3];
            double[] bx = new double[3], by = new double[3];
            for (int i = 0; i < n; i++)
            {
                double[] v = { uncal[i][0], uncal[i][1], 1 };
                for (int p = 0; p < 3; p++)
                {
                    for (int q = 0; q < 3; q++) m[p, q] += v[p] * v[q];
                    bx[p] += v[p] * raw[i][0];
                    by[p] += v[p] * raw[i][1];
                }
            }
            double[] ax = solve3(m, bx), ay = solve3(m, by);
            if (ax == null || ay == null) throw new InvalidOperationException("Calibration points are collinear");
            return new CogTransform2DLinear(ax[0], ax[1], ay[0], ay[1], ax[2], ay[2]);
        }

        private CogTransform2DLinear fitSimilarity()
        {
            double ux = uncal[1][0] - uncal[0][0], uy = uncal[1][1] - uncal[0][1];
            double rx = raw[1][0] - raw[0][0], ry = raw[1][1] - raw[0][1];
            double d = ux * ux + uy * uy;
            if (d == 0) throw new InvalidOperationException("Calibration points coincide");
            // raw = [a -b; b a] * uncal + t
            double a = (rx * ux + ry * uy) / d, b = (ry * ux - rx * uy) / d;
            return new CogTransform2DLinear(a, -b, b, a,
                raw[0][0] - (a * uncal[0][0] - b * uncal[0][1]), raw[0][1] - (b * uncal[0][0] + a * uncal[0][1]));
        }

        private static double[] solve3(double[,] m, double[] b)
        {
            double det = m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
                       - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                       + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
            if (Math.Abs(det) < 1e-12 * Math.Max(1, Math.Abs(m[0, 0] * m[1, 1] * m[2, 2]))) return null;
            double[] x = new double[3];
            for (int k = 0; k < 3; k++)
            {
                double[,] t = (double[,])m.Clone();
                for (int r = 0; r < 3; r++) t[r, k] = b[r];
                x[k] = (t[0, 0] * (t[1, 1] * t[2, 2] - t[1, 2] * t[2, 1])
                      - t[0, 1] * (t[1, 0] * t[2, 2] - t[1, 2] * t[2, 0])
                      + t[0, 2] * (t[1, 0] * t[2, 1] - t[1, 1] * t[2, 0])) / det;
            }
            return x;
        }
    }

    [Serializable]
    public class CogCalibNPointToNPointTool : CogToolBase
    {
        public CogCalibNPointToNPoint Calibration { get; set; } = new CogCalibNPointToNPoint();
        /// <summary>Image the calibration was made on (kept for the editor).</summary>
        public ICogImage CalibrationImage { get; set; }
        public ICogImage InputImage { get; set; }
        /// <summary>A copy of the input with a "Calibrated" space selected; its uncalibrated space is the input's selected space.</summary>
        public ICogImage OutputImage { get; private set; }

        protected override void InternalRun()
        {
            OutputImage = null;
            if (!Calibration.Calibrated) throw new InvalidOperationException("Tool is not calibrated");
            OutputImage = Calibrated(InputImage, Calibration.CalibratedFromUncalibrated);
        }

        /// <summary>A copy of input with a "Calibrated" space, reached from its selected space by calFromUncal, selected.</summary>
        internal static ICogImage Calibrated(ICogImage input, CogTransform2DLinear calFromUncal)
        {
            CogImage8Grey output = new CogImage8Grey(CogPixels.Grey(input));
            CogTransform2DLinear uncalFromRoot = CogTransform2DLinear.From(output.GetTransform(".", "@"));
            output.SetSpace("Calibrated", calFromUncal.Compose(uncalFromRoot), true);
            return output;
        }
    }
}
