// Stand-in for Cognex VisionPro (Cognex.VisionPro.CalibFix): CogCalibCheckerboardTool. Calibrate finds the inner
// corners of a checkerboard in CalibrationImage (an X-corner response on a ring of 16 pixels, refined to sub-pixel
// on the image gradients), numbers them along the board's two tile directions and fits the linear transform from
// the uncalibrated space (the image's selected space) to the board with the N-point stand-in's least-squares fit.
// Raw calibrated space is the board: PhysicalTileSizeX/Y per tile, its origin at the corner nearest the image
// centre, its X axis along the tile direction nearest the image's X. The calibrated origin and X-axis rotation may
// be given in raw calibrated, uncalibrated, pixel or root space. An image with no board is refused. Run's output is
// a copy of the input that carries the calibrated space, as CogCalibNPointToNPointTool's output does.
// Not modelled: lens distortion (the radial and tangential terms of ComputationMode) and the warp -- the output
// keeps the input's pixels, so OwnedWarpParams is kept unused; tiles need to be 12 pixels or more.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.VisionPro.CalibFix
{
    [Serializable]
    public class CogCalibCheckerboardWarpParams
    {
        /// <summary>Part of the calibrated image to keep; null keeps all of it.</summary>
        public CogRectangle WarpDestinationRectangle { get; set; }
    }

    [Serializable]
    public class CogCalibCheckerboard
    {
        public CogCalibFixComputationModeConstants ComputationMode { get; set; } = CogCalibFixComputationModeConstants.LinearPlusRadialPlusTangential;
        public CogCalibCheckerboardFeatureFinderConstants FeatureFinder { get; set; } = CogCalibCheckerboardFeatureFinderConstants.Square;
        public CogCalibCheckerboardFiducialConstants FiducialMark { get; set; } = CogCalibCheckerboardFiducialConstants.UpperLeft;
        public double PhysicalTileSizeX { get; set; } = 1;
        public double PhysicalTileSizeY { get; set; } = 1;
        public CogCalibCheckerboardAdjustmentSpaceConstants CalibratedOriginSpace { get; set; } = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
        public double CalibratedOriginX { get; set; }
        public double CalibratedOriginY { get; set; }
        public CogCalibCheckerboardAdjustmentSpaceConstants CalibratedXAxisRotationSpace { get; set; } = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
        public double CalibratedXAxisRotation { get; set; }
        public bool SwapCalibratedHandedness { get; set; }
        public CogCalibCheckerboardWarpParams OwnedWarpParams { get; } = new CogCalibCheckerboardWarpParams();
        [field: NonSerialized] public ICogImage CalibrationImage { get; set; }
        // the fit from uncalibrated to calibrated space, set by Calibrate
        internal CogCalibNPointToNPoint Fit;
        public bool Calibrated { get { return Fit != null; } }

        /// <summary>Fits the calibration to the board in CalibrationImage; an image with no board is refused.</summary>
        public void Calibrate()
        {
            Fit = null;
            if (CalibrationImage == null) throw new InvalidOperationException("No calibration image");
            List<double[]> corners = boardCorners(CogPixels.Grey(CalibrationImage));
            if (corners.Count < 3) throw new InvalidOperationException("No checkerboard found in the calibration image");
            CogCalibNPointToNPoint fit = new CogCalibNPointToNPoint { NumPoints = corners.Count };
            CogTransform2DLinear uncalFromPixel = CogTransform2DLinear.From(CalibrationImage.GetTransform(".", "#"));
            for (int k = 0; k < corners.Count; k++)
            {
                double ux, uy;
                uncalFromPixel.MapPoint(corners[k][0], corners[k][1], out ux, out uy);
                fit.SetUncalibratedPoint(k, ux, uy);
                fit.SetRawCalibratedPoint(k, corners[k][2] * PhysicalTileSizeX, corners[k][3] * PhysicalTileSizeY);
            }
            fit.Calibrate();    // no origin, rotation or swap yet: raw calibrated from uncalibrated
            CogTransform2DLinear rawFromUncal = fit.CalibratedFromUncalibrated;
            double ox, oy, ax, ay;
            rawFrom(CalibratedOriginSpace, rawFromUncal).MapPoint(CalibratedOriginX, CalibratedOriginY, out ox, out oy);
            CogTransform2DLinear rawFromAxis = rawFrom(CalibratedXAxisRotationSpace, rawFromUncal);
            rawFromAxis.TranslationX = 0;
            rawFromAxis.TranslationY = 0;
            rawFromAxis.MapPoint(Math.Cos(CalibratedXAxisRotation), Math.Sin(CalibratedXAxisRotation), out ax, out ay);
            fit.CalibratedOriginX = ox;
            fit.CalibratedOriginY = oy;
            fit.CalibratedXAxisRotation = Math.Atan2(ay, ax);
            fit.SwapCalibratedHandedness = SwapCalibratedHandedness;
            fit.Calibrate();
            Fit = fit;
        }

        public void Uncalibrate() { Fit = null; }

        // raw calibrated from the space an origin or axis is given in
        private CogTransform2DLinear rawFrom(CogCalibCheckerboardAdjustmentSpaceConstants space, CogTransform2DLinear rawFromUncal)
        {
            if (space == CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated) return new CogTransform2DLinear();
            string name = space == CogCalibCheckerboardAdjustmentSpaceConstants.Pixel ? "#" : space == CogCalibCheckerboardAdjustmentSpaceConstants.Root ? "@" : ".";
            return rawFromUncal.Compose(CogTransform2DLinear.From(CalibrationImage.GetTransform(".", name)));
        }

        private const int ring = 5;     // radius of the corner response's ring and of the refining window, pixels

        /// <summary>
        /// The board's inner corners as (x, y, i, j): pixel-space position and tile numbers counted from the corner
        /// nearest the image centre; fewer than 3 when there is no board.
        /// </summary>
        private static List<double[]> boardCorners(CogImage8Grey img)
        {
            int w = img.Width, h = img.Height;
            byte[] d = img.Data;
            int[] at = new int[16];
            for (int n = 0; n < 16; n++)
                at[n] = (int)Math.Round(ring * Math.Sin(n * Math.PI / 8)) * w + (int)Math.Round(ring * Math.Cos(n * Math.PI / 8));
            // X-corner response: opposite ring samples alike, samples a quarter turn apart unlike, the ring's mean
            // that of the centre
            int[] resp = new int[w * h];
            int best = 0;
            for (int y = ring; y < h - ring; y++)
            {
                for (int x = ring; x < w - ring; x++)
                {
                    int p = y * w + x, sum = 0, diff = 0, mean = 0;
                    for (int n = 0; n < 4; n++) sum += Math.Abs(d[p + at[n]] + d[p + at[n + 8]] - d[p + at[n + 4]] - d[p + at[n + 12]]);
                    for (int n = 0; n < 8; n++) diff += Math.Abs(d[p + at[n]] - d[p + at[n + 8]]);
                    for (int n = 0; n < 16; n++) mean += d[p + at[n]];
                    int centre = d[p] + d[p - 1] + d[p + 1] + d[p - w] + d[p + w];
                    resp[p] = sum - diff - Math.Abs(mean - centre * 16 / 5);
                    best = Math.Max(best, resp[p]);
                }
            }
            // the local maxima of at least half the best response (and of a contrast of some 20 grey levels)
            List<double[]> corners = new List<double[]>();
            int min = Math.Max(128, best / 2);
            for (int y = ring; y < h - ring; y++)
            {
                for (int x = ring; x < w - ring; x++)
                {
                    int p = y * w + x;
                    bool peak = resp[p] >= min;
                    for (int v = Math.Max(ring, y - ring); peak && v <= Math.Min(h - ring - 1, y + ring); v++)
                        for (int u = Math.Max(ring, x - ring); peak && u <= Math.Min(w - ring - 1, x + ring); u++)
                            peak = resp[v * w + u] < resp[p] || (resp[v * w + u] == resp[p] && v * w + u >= p);
                    if (peak) corners.Add(refine(img, x + 0.5, y + 0.5));
                }
            }
            return numbered(corners, w / 2.0, h / 2.0);
        }

        /// <summary>
        /// The point in a window round (x, y) where the edges meet: the least-squares point that every gradient is
        /// normal to the line from it to its pixel (pixel (i, j) covers [i, i+1) x [j, j+1) of pixel space).
        /// </summary>
        private static double[] refine(CogImage8Grey img, double x, double y)
        {
            int w = img.Width, h = img.Height;
            for (int iteration = 0; iteration < 3; iteration++)
            {
                double gxx = 0, gxy = 0, gyy = 0, bx = 0, by = 0;
                int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
                for (int v = Math.Max(1, y0 - ring); v <= Math.Min(h - 2, y0 + ring); v++)
                {
                    for (int u = Math.Max(1, x0 - ring); u <= Math.Min(w - 2, x0 + ring); u++)
                    {
                        double gx = img.Data[v * w + u + 1] - img.Data[v * w + u - 1], gy = img.Data[(v + 1) * w + u] - img.Data[(v - 1) * w + u];
                        gxx += gx * gx; gxy += gx * gy; gyy += gy * gy;
                        bx += gx * gx * (u + 0.5) + gx * gy * (v + 0.5);
                        by += gx * gy * (u + 0.5) + gy * gy * (v + 0.5);
                    }
                }
                double det = gxx * gyy - gxy * gxy;
                if (det <= 0) break;
                x = (gyy * bx - gxy * by) / det;
                y = (gxx * by - gxy * bx) / det;
            }
            return new[] { x, y };
        }

        /// <summary>
        /// The corners that lie on the lattice of two tile steps from the corner nearest (cx, cy), with their numbers
        /// along the step nearest the image's X (i) and along the other step, taken with the image's handedness (j).
        /// </summary>
        private static List<double[]> numbered(List<double[]> corners, double cx, double cy)
        {
            List<double[]> board = new List<double[]>();
            if (corners.Count < 3) return board;
            Func<double[], double[], double> dist = (a, b) => Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1]));
            double[] o = corners.OrderBy(c => dist(c, new[] { cx, cy })).First();
            double near = corners.Where(c => c != o).Min(c => dist(c, o));
            List<double[]> steps = corners.Where(c => c != o && dist(c, o) < 1.3 * near).Select(c => new[] { c[0] - o[0], c[1] - o[1] }).ToList();
            double[] si = steps.OrderByDescending(s => Math.Abs(s[0])).First();
            if (si[0] < 0) si = new[] { -si[0], -si[1] };
            // the other step the most across it, turned to keep the image's handedness
            double[] sj = steps.OrderByDescending(s => Math.Abs(si[0] * s[1] - si[1] * s[0])).First();
            if (si[0] * sj[1] - si[1] * sj[0] < 0) sj = new[] { -sj[0], -sj[1] };
            double det = si[0] * sj[1] - si[1] * sj[0];
            if (Math.Abs(det) < 0.5 * near * near) return board;
            foreach (double[] c in corners)
            {
                double dx = c[0] - o[0], dy = c[1] - o[1];
                double i = Math.Round((sj[1] * dx - sj[0] * dy) / det), j = Math.Round((si[0] * dy - si[1] * dx) / det);
                double ex = dx - i * si[0] - j * sj[0], ey = dy - i * si[1] - j * sj[1];
                if (ex * ex + ey * ey < 0.0625 * near * near) board.Add(new[] { c[0], c[1], i, j });
            }
            return board;
        }
    }

    [Serializable]
    public class CogCalibCheckerboardTool : CogToolBase
    {
        public CogCalibCheckerboard Calibration { get; set; } = new CogCalibCheckerboard();
        [field: NonSerialized] public ICogImage InputImage { get; set; }
        [field: NonSerialized] public ICogImage OutputImage { get; private set; }

        protected override void InternalRun()
        {
            OutputImage = null;
            if (!Calibration.Calibrated) throw new InvalidOperationException("Tool is not calibrated");
            if (InputImage == null) throw new InvalidOperationException("No input image");
            OutputImage = CogCalibNPointToNPointTool.Calibrated(InputImage, Calibration.Fit.CalibratedFromUncalibrated);
        }
    }
}
