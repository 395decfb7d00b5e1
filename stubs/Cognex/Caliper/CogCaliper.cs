// Stand-in for Cognex VisionPro (Cognex.VisionPro.Caliper): the caliper run parameters and the edge scorers.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>How each caliper of a find tool picks its edge.</summary>
    public class CogCaliper
    {
        /// <summary>Least edge contrast, in grey levels.</summary>
        public double ContrastThreshold { get; set; } = 5;
        public CogCaliperEdgeModeConstants EdgeMode { get; set; } = CogCaliperEdgeModeConstants.SingleEdge;
        public CogCaliperPolarityConstants Edge0Polarity { get; set; } = CogCaliperPolarityConstants.DontCare;
        public CogCaliperPolarityConstants Edge1Polarity { get; set; } = CogCaliperPolarityConstants.DontCare;
        /// <summary>In Pair mode the two edges are expected Edge1Position - Edge0Position apart.</summary>
        public double Edge0Position { get; set; }
        public double Edge1Position { get; set; }
        /// <summary>Half width of the edge filter, in profile samples.</summary>
        public int FilterHalfSizeInPixels { get; set; } = 2;
        public CogCaliperScorers SingleEdgeScorers { get; } = new CogCaliperScorers();

        /// <summary>The edge (or pair middle) chosen on a profile, or null.</summary>
        internal CaliperEdge? Choose(List<CaliperEdge> edges)
        {
            if (EdgeMode == CogCaliperEdgeModeConstants.Pair)
            {
                double expected = Math.Abs(Edge1Position - Edge0Position);
                CaliperEdge? best = null;
                double bestScore = 0;
                foreach (CaliperEdge e0 in edges)
                {
                    if (!matches(e0, Edge0Polarity)) continue;
                    foreach (CaliperEdge e1 in edges)
                    {
                        if (e1.Position <= e0.Position || !matches(e1, Edge1Polarity)) continue;
                        double width = e1.Position - e0.Position;
                        double fit = expected > 0 ? Math.Max(0, 1 - Math.Abs(width - expected) / expected) : 1;
                        double score = (e0.Contrast + e1.Contrast) / 2 * fit;
                        if (score > bestScore)
                        {
                            bestScore = score;
                            best = new CaliperEdge { Position = (e0.Position + e1.Position) / 2, Contrast = (e0.Contrast + e1.Contrast) / 2 };
                        }
                    }
                }
                return best;
            }
            CaliperEdge? pick = null;
            double pickScore = -1;
            foreach (CaliperEdge e in edges)
            {
                if (!matches(e, Edge0Polarity)) continue;
                double score = SingleEdgeScorers.Score(e);
                if (score > pickScore) { pickScore = score; pick = e; }
            }
            return pick;
        }

        static bool matches(CaliperEdge e, CogCaliperPolarityConstants polarity)
        {
            if (polarity == CogCaliperPolarityConstants.DarkToLight) return e.Sign > 0;
            if (polarity == CogCaliperPolarityConstants.LightToDark) return e.Sign < 0;
            return true;
        }
    }

    /// <summary>
    /// A scoring line: a value x0 scores y0, a value x1 scores y1, in between the score is linear and beyond it holds
    /// the nearer end's score. The third parameter is kept as given.
    /// </summary>
    public abstract class CogCaliperScorerBase
    {
        protected double X0 = 0, X1 = 1, XC = 1, Y0 = 0, Y1 = 1;

        public void SetXYParameters(double x0, double x1, double xc, double y0, double y1)
        {
            X0 = x0; X1 = x1; XC = xc; Y0 = y0; Y1 = y1;
        }

        /// <summary>The score of a value.</summary>
        public double Scores(double value)
        {
            if (X1 == X0) return value >= X0 ? Y1 : Y0;
            double t = Math.Max(0, Math.Min(1, (value - X0) / (X1 - X0)));
            return Y0 + t * (Y1 - Y0);
        }

        internal abstract double Measure(CaliperEdge e);

        internal double Score(CaliperEdge e) { return Scores(Measure(e)); }
    }

    /// <summary>Scores an edge by its contrast.</summary>
    public class CogCaliperScorerContrast : CogCaliperScorerBase
    {
        internal override double Measure(CaliperEdge e) { return e.Contrast; }
    }

    /// <summary>Scores an edge by its position along the search direction from the caliper centre.</summary>
    public class CogCaliperScorerPositionNeg : CogCaliperScorerBase
    {
        internal override double Measure(CaliperEdge e) { return e.Position; }
    }

    public class CogCaliperScorers
    {
        private readonly List<CogCaliperScorerBase> items = new List<CogCaliperScorerBase>();

        public void Add(CogCaliperScorerBase scorer) { items.Add(scorer); }
        public void Clear() { items.Clear(); }

        /// <summary>Product of the scorers' scores; plain contrast when there is none.</summary>
        internal double Score(CaliperEdge e)
        {
            if (items.Count == 0) return e.Contrast;
            double s = 1;
            foreach (CogCaliperScorerBase sc in items) s *= sc.Score(e);
            // equal scores go to the stronger edge
            return s + e.Contrast * 1e-9;
        }
    }
}
