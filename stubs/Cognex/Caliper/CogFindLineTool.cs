// Stand-in for Cognex VisionPro (Cognex.VisionPro.Caliper): CogFindLineTool -- calipers spread along the
// expected segment find one edge each, and a least-squares line is fitted through the edges found.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>Run parameters of CogFindLineTool; lengths are in the input image's selected space.</summary>
    public class CogFindLine
    {
        public CogLineSegment ExpectedLineSegment { get; set; } = new CogLineSegment();
        public int NumCalipers { get; set; } = 6;
        /// <summary>Length of each caliper along its search direction.</summary>
        public double CaliperSearchLength { get; set; } = 30;
        /// <summary>Width of each caliper across its search direction.</summary>
        public double CaliperProjectionLength { get; set; } = 10;
        /// <summary>Search direction in radians, measured from the segment's direction.</summary>
        public double CaliperSearchDirection { get; set; } = Math.PI / 2;
        /// <summary>How many of the found points, the farthest from the line, the fit leaves out.</summary>
        public int NumToIgnore { get; set; }
        public CogCaliper CaliperRunParams { get; set; } = new CogCaliper();

        /// <summary>The calipers placed for this segment: centres at (i + 0.5) / N along it.</summary>
        internal List<CaliperProjection> Calipers()
        {
            CogLineSegment s = ExpectedLineSegment;
            double dx = s.EndX - s.StartX, dy = s.EndY - s.StartY, len = Math.Sqrt(dx * dx + dy * dy);
            if (len == 0) throw new Exception("Expected line segment has no length");
            if (NumCalipers < 2) throw new Exception("NumCalipers must be at least 2");
            double ux = dx / len, uy = dy / len;
            double c = Math.Cos(CaliperSearchDirection), sn = Math.Sin(CaliperSearchDirection);
            double sx = ux * c - uy * sn, sy = ux * sn + uy * c;
            List<CaliperProjection> list = new List<CaliperProjection>();
            for (int i = 0; i < NumCalipers; i++)
            {
                double f = (i + 0.5) / NumCalipers;
                list.Add(new CaliperProjection
                {
                    CenterX = s.StartX + f * dx, CenterY = s.StartY + f * dy,
                    SearchX = sx, SearchY = sy,
                    SearchLength = CaliperSearchLength, ProjectionLength = CaliperProjectionLength,
                });
            }
            return list;
        }
    }

    public class CogFindLineResults
    {
        internal List<CaliperProjection> Calipers;
        internal List<int> Found;          // indices of the calipers that found an edge
        internal bool[] Used;              // per found point: kept by the fit
        internal CogLineSegment Segment;

        public int NumPointsFound { get { return Found.Count; } }
        /// <summary>Root mean square distance of the points kept by the fit from the line.</summary>
        public double RMSError { get; internal set; }

        /// <summary>The fitted line, from the expected segment's start to its end projected onto it.</summary>
        public CogLineSegment GetLineSegment() { return new CogLineSegment(Segment); }
    }

    public class CogFindLineTool : CogToolBase
    {
        public CogImage8Grey InputImage { get; set; }
        public CogFindLine RunParams { get; set; } = new CogFindLine();
        public CogFindLineResults Results { get; private set; }
        public CogFindLineLastRunRecordConstants LastRunRecordEnable { get; set; } = CogFindLineLastRunRecordConstants.None;

        protected override void InternalRun()
        {
            Results = null;
            ToolImage ti = new ToolImage(InputImage);
            List<CaliperProjection> cals = RunParams.Calipers();
            List<double> xs = new List<double>(), ys = new List<double>();
            List<int> found = CaliperKernel.RunCalipers(cals, ti, RunParams.CaliperRunParams, xs, ys);
            CogFindLineResults res = new CogFindLineResults { Calipers = cals, Found = found };
            if (found.Count - RunParams.NumToIgnore < 2)
                throw new Exception("Too few edges found to fit a line (" + found.Count + " found, " + RunParams.NumToIgnore + " to ignore)");
            bool[] used = CaliperKernel.SelectIgnoring(xs.Count, RunParams.NumToIgnore, u => CaliperKernel.LineRms(xs, ys, u));
            double px, py, ux, uy;
            if (used == null || !CaliperKernel.FitLine(xs, ys, used, out px, out py, out ux, out uy)) throw new Exception("Line fit failed");
            CogLineSegment e = RunParams.ExpectedLineSegment;
            if ((e.EndX - e.StartX) * ux + (e.EndY - e.StartY) * uy < 0) { ux = -ux; uy = -uy; }
            double t0 = (e.StartX - px) * ux + (e.StartY - py) * uy, t1 = (e.EndX - px) * ux + (e.EndY - py) * uy;
            CogLineSegment seg = new CogLineSegment();
            seg.SetStartEnd(px + t0 * ux, py + t0 * uy, px + t1 * ux, py + t1 * uy);
            res.Segment = seg;
            res.Used = used;
            res.RMSError = CaliperKernel.LineRms(xs, ys, used);
            Results = res;
        }

        /// <summary>
        /// Sub-records: the input image, the expected segment (RegionOfInterest), the caliper rectangles
        /// (CaliperRegions or CaliperProjections), the edge points (CaliperResults or RawResults; green when kept
        /// by the fit, red when left out) and the fitted line.
        /// </summary>
        public ICogRecord CreateLastRunRecord()
        {
            CogRecord rec = new CogRecord("LastRun", typeof(CogRecord), null);
            CogFindLineLastRunRecordConstants f = LastRunRecordEnable;
            if ((f & CogFindLineLastRunRecordConstants.InputImage) != 0 && InputImage != null)
                rec.AddSubRecord("InputImage", InputImage.GetType(), InputImage);
            if ((f & CogFindLineLastRunRecordConstants.RegionOfInterest) != 0)
            {
                CogLineSegment roi = new CogLineSegment(RunParams.ExpectedLineSegment) { Color = CogColorConstants.Blue, LineStyle = CogGraphicLineStyleConstants.Dot };
                rec.AddSubRecord("RegionOfInterest", typeof(CogLineSegment), roi);
            }
            CogFindLineResults r = Results;
            if (r == null) return rec;
            CaliperRecords.Add(rec, r.Calipers, r.Found, r.Used,
                (f & (CogFindLineLastRunRecordConstants.CaliperRegions | CogFindLineLastRunRecordConstants.CaliperProjections)) != 0,
                (f & (CogFindLineLastRunRecordConstants.CaliperResults | CogFindLineLastRunRecordConstants.RawResults)) != 0);
            CogLineSegment line = r.GetLineSegment();
            line.Color = CogColorConstants.Green;
            rec.AddSubRecord("Line", typeof(CogLineSegment), line);
            return rec;
        }
    }

    internal static class CaliperRecords
    {
        /// <summary>Adds the caliper rectangles and the edge points of a find run as graphic collections.</summary>
        public static void Add(CogRecord rec, List<CaliperProjection> cals, List<int> found, bool[] used, bool regions, bool points)
        {
            if (regions)
            {
                CogGraphicCollection g = new CogGraphicCollection();
                foreach (CaliperProjection c in cals) g.Add(c.Region());
                rec.AddSubRecord("CaliperRegions", typeof(CogGraphicCollection), g);
            }
            if (points)
            {
                CogGraphicCollection g = new CogGraphicCollection();
                for (int i = 0; i < found.Count; i++)
                {
                    CaliperProjection c = cals[found[i]];
                    bool kept = used == null || used[i];
                    g.Add(new CogPointMarker { X = c.PointX, Y = c.PointY, Color = kept ? CogColorConstants.Green : CogColorConstants.Red });
                }
                rec.AddSubRecord("CaliperResults", typeof(CogGraphicCollection), g);
            }
        }
    }
}
