// Stand-in for Cognex VisionPro (Cognex.VisionPro.Caliper): CogFitCircleTool -- a least-squares circle
// through the points given, leaving out the points farthest from it.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>Run parameters: the points (in the input image's selected space) and the fit settings.</summary>
    public class CogFitCircle
    {
        internal readonly List<double> Xs = new List<double>();
        internal readonly List<double> Ys = new List<double>();

        public void AddPoint(double x, double y) { Xs.Add(x); Ys.Add(y); }

        /// <summary>Number of points; setting it drops the points past the new count (0 clears them).</summary>
        public int NumPoints
        {
            get { return Xs.Count; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("NumPoints");
                while (Xs.Count > value) { Xs.RemoveAt(Xs.Count - 1); Ys.RemoveAt(Ys.Count - 1); }
                while (Xs.Count < value) { Xs.Add(0); Ys.Add(0); }
            }
        }

        public int NumToIgnore { get; set; }
        /// <summary>Radius the fit keeps when RadiusConstraintEnabled is set.</summary>
        public double RadiusConstraint { get; set; } = 1;
        public bool RadiusConstraintEnabled { get; set; }
    }

    public class CogFitCircleResult
    {
        internal List<double> Xs, Ys;
        internal bool[] Used;
        internal double CenterX, CenterY, Radius;

        /// <summary>Number of points given to the fit, used or not.</summary>
        public int NumPoints { get { return Used.Length; } }
        public double RMSError { get; internal set; }

        /// <summary>Whether point index was kept by the fit.</summary>
        public bool GetUsed(int index) { return Used[index]; }

        public CogCircle GetCircle()
        {
            CogCircle c = new CogCircle();
            c.SetCenterRadius(CenterX, CenterY, Radius);
            return c;
        }
    }

    public class CogFitCircleTool : CogToolBase
    {
        /// <summary>Only shown in the last-run record.</summary>
        public CogImage8Grey InputImage { get; set; }
        public CogFitCircle RunParams { get; set; } = new CogFitCircle();
        public CogFitCircleResult Result { get; private set; }
        public CogFitCircleLastRunRecordConstants LastRunRecordEnable { get; set; } = CogFitCircleLastRunRecordConstants.None;

        protected override void InternalRun()
        {
            Result = null;
            List<double> xs = new List<double>(RunParams.Xs), ys = new List<double>(RunParams.Ys);
            bool fixedR = RunParams.RadiusConstraintEnabled;
            if (xs.Count - RunParams.NumToIgnore < (fixedR ? 2 : 3))
                throw new Exception("Too few points to fit a circle (" + xs.Count + " points, " + RunParams.NumToIgnore + " to ignore)");
            double cx = 0, cy = 0, r = 0, fixedRadius = RunParams.RadiusConstraint;
            bool[] used = CaliperKernel.SelectIgnoring(xs.Count, RunParams.NumToIgnore, u => CaliperKernel.QuickCircleRms(xs, ys, u, fixedR, fixedRadius));
            if (used != null && !CaliperKernel.FitCircle(xs, ys, used, fixedR, fixedRadius, out cx, out cy, out r)) used = null;
            if (used == null) throw new Exception("Circle fit failed (points are collinear)");
            Result = new CogFitCircleResult
            {
                Xs = xs, Ys = ys, Used = used, CenterX = cx, CenterY = cy, Radius = r,
                RMSError = CircleFit.Rms(xs, ys, used, cx, cy, r),
            };
        }

        /// <summary>Sub-records: the input image, the points (green when used, red when left out) and the fitted circle.</summary>
        public ICogRecord CreateLastRunRecord()
        {
            CogRecord rec = new CogRecord("LastRun", typeof(CogRecord), null);
            CogFitCircleLastRunRecordConstants f = LastRunRecordEnable;
            if ((f & CogFitCircleLastRunRecordConstants.InputImage) != 0 && InputImage != null)
                rec.AddSubRecord("InputImage", InputImage.GetType(), InputImage);
            CogFitCircleResult r = Result;
            if (r == null) return rec;
            if ((f & CogFitCircleLastRunRecordConstants.Points) != 0)
            {
                CogGraphicCollection g = new CogGraphicCollection();
                for (int i = 0; i < r.Xs.Count; i++)
                    g.Add(new CogPointMarker { X = r.Xs[i], Y = r.Ys[i], Color = r.Used[i] ? CogColorConstants.Green : CogColorConstants.Red });
                rec.AddSubRecord("Points", typeof(CogGraphicCollection), g);
            }
            if ((f & CogFitCircleLastRunRecordConstants.Fit) != 0)
            {
                CogCircle c = r.GetCircle();
                c.Color = CogColorConstants.Green;
                rec.AddSubRecord("Fit", typeof(CogCircle), c);
            }
            return rec;
        }
    }
}
