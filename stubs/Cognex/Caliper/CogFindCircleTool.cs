// Stand-in for Cognex VisionPro (Cognex.VisionPro.Caliper): CogFindCircleTool -- calipers spread along the
// expected arc search radially for one edge each, and a least-squares circle is fitted through the edges found.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>Run parameters of CogFindCircleTool; lengths are in the input image's selected space.</summary>
    public class CogFindCircle
    {
        public CogCircularArc ExpectedCircularArc { get; set; } = new CogCircularArc();
        public int NumCalipers { get; set; } = 6;
        public double CaliperSearchLength { get; set; } = 30;
        public double CaliperProjectionLength { get; set; } = 10;
        public CogFindCircleSearchDirectionConstants CaliperSearchDirection { get; set; } = CogFindCircleSearchDirectionConstants.Outward;
        /// <summary>How many of the found points, the farthest from the circle, the fit leaves out.</summary>
        public int NumToIgnore { get; set; }
        /// <summary>When set, the fitted circle keeps the expected arc's radius and only its centre is fitted.</summary>
        public bool RadiusConstraintEnabled { get; set; }
        public CogCaliper CaliperRunParams { get; set; } = new CogCaliper();

        /// <summary>The calipers placed on the arc: centres at AngleStart + (i + 0.5) / N * AngleSpan.</summary>
        internal List<CaliperProjection> Calipers()
        {
            CogCircularArc a = ExpectedCircularArc;
            if (NumCalipers < 3) throw new Exception("NumCalipers must be at least 3");
            double dir = CaliperSearchDirection == CogFindCircleSearchDirectionConstants.Outward ? 1 : -1;
            List<CaliperProjection> list = new List<CaliperProjection>();
            for (int i = 0; i < NumCalipers; i++)
            {
                double t = a.AngleStart + (i + 0.5) / NumCalipers * a.AngleSpan;
                double c = Math.Cos(t), s = Math.Sin(t);
                list.Add(new CaliperProjection
                {
                    CenterX = a.CenterX + a.Radius * c, CenterY = a.CenterY + a.Radius * s,
                    SearchX = dir * c, SearchY = dir * s,
                    SearchLength = CaliperSearchLength, ProjectionLength = CaliperProjectionLength,
                });
            }
            return list;
        }
    }

    public class CogFindCircleResults
    {
        internal List<CaliperProjection> Calipers;
        internal List<int> Found;
        internal bool[] Used;
        internal double CenterX, CenterY, Radius;

        public int NumPointsFound { get { return Found.Count; } }
        /// <summary>Root mean square distance of the points kept by the fit from the circle.</summary>
        public double RMSError { get; internal set; }

        public CogCircle GetCircle()
        {
            CogCircle c = new CogCircle();
            c.SetCenterRadius(CenterX, CenterY, Radius);
            return c;
        }
    }

    public class CogFindCircleTool : CogToolBase
    {
        public CogImage8Grey InputImage { get; set; }
        public CogFindCircle RunParams { get; set; } = new CogFindCircle();
        public CogFindCircleResults Results { get; private set; }
        public CogFindCircleLastRunRecordConstants LastRunRecordEnable { get; set; } = CogFindCircleLastRunRecordConstants.None;

        protected override void InternalRun()
        {
            Results = null;
            ToolImage ti = new ToolImage(InputImage);
            List<CaliperProjection> cals = RunParams.Calipers();
            List<double> xs = new List<double>(), ys = new List<double>();
            List<int> found = CaliperKernel.RunCalipers(cals, ti, RunParams.CaliperRunParams, xs, ys);
            bool fixedR = RunParams.RadiusConstraintEnabled;
            int need = fixedR ? 2 : 3;
            if (found.Count - RunParams.NumToIgnore < need)
                throw new Exception("Too few edges found to fit a circle (" + found.Count + " found, " + RunParams.NumToIgnore + " to ignore)");
            double cx = 0, cy = 0, r = 0, expected = RunParams.ExpectedCircularArc.Radius;
            bool[] used = CaliperKernel.SelectIgnoring(xs.Count, RunParams.NumToIgnore, u => CaliperKernel.QuickCircleRms(xs, ys, u, fixedR, expected));
            if (used != null && !CaliperKernel.FitCircle(xs, ys, used, fixedR, expected, out cx, out cy, out r)) used = null;
            if (used == null) throw new Exception("Circle fit failed");
            Results = new CogFindCircleResults
            {
                Calipers = cals, Found = found, Used = used, CenterX = cx, CenterY = cy, Radius = r,
                RMSError = CircleFit.Rms(xs, ys, used, cx, cy, r),
            };
        }

        /// <summary>
        /// Sub-records: the input image, the expected arc (RegionOfInterest), the caliper rectangles
        /// (CaliperRegions or CaliperProjections), the edge points (CaliperResults or RawResults) and the fitted circle.
        /// </summary>
        public ICogRecord CreateLastRunRecord()
        {
            CogRecord rec = new CogRecord("LastRun", typeof(CogRecord), null);
            CogFindCircleLastRunRecordConstants f = LastRunRecordEnable;
            if ((f & CogFindCircleLastRunRecordConstants.InputImage) != 0 && InputImage != null)
                rec.AddSubRecord("InputImage", InputImage.GetType(), InputImage);
            if ((f & CogFindCircleLastRunRecordConstants.RegionOfInterest) != 0)
            {
                CogCircularArc a = RunParams.ExpectedCircularArc, roi = new CogCircularArc();
                roi.SetCenterRadiusAngleStartAngleSpan(a.CenterX, a.CenterY, a.Radius, a.AngleStart, a.AngleSpan);
                roi.Color = CogColorConstants.Blue;
                roi.LineStyle = CogGraphicLineStyleConstants.Dot;
                rec.AddSubRecord("RegionOfInterest", typeof(CogCircularArc), roi);
            }
            CogFindCircleResults r = Results;
            if (r == null) return rec;
            CaliperRecords.Add(rec, r.Calipers, r.Found, r.Used,
                (f & (CogFindCircleLastRunRecordConstants.CaliperRegions | CogFindCircleLastRunRecordConstants.CaliperProjections)) != 0,
                (f & (CogFindCircleLastRunRecordConstants.CaliperResults | CogFindCircleLastRunRecordConstants.RawResults)) != 0);
            CogCircle c = r.GetCircle();
            c.Color = CogColorConstants.Green;
            rec.AddSubRecord("Circle", typeof(CogCircle), c);
            return rec;
        }
    }

    internal static class CircleFit
    {
        public static double Rms(List<double> xs, List<double> ys, bool[] used, double cx, double cy, double r)
        {
            double sum = 0;
            int n = 0;
            for (int i = 0; i < xs.Count; i++)
            {
                if (!used[i]) continue;
                double d = Math.Sqrt((xs[i] - cx) * (xs[i] - cx) + (ys[i] - cy) * (ys[i] - cy)) - r;
                sum += d * d; n++;
            }
            return n > 0 ? Math.Sqrt(sum / n) : 0;
        }
    }
}
