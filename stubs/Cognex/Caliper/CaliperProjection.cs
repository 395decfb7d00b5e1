// Stand-in for Cognex VisionPro (Cognex.VisionPro.Caliper): one caliper of a find tool -- the grey levels
// of a rectangle averaged across the search direction into a profile, and the edge chosen on it.
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>A caliper placed in the selected space, and what it found.</summary>
    internal sealed class CaliperProjection
    {
        public double CenterX, CenterY;      // selected space
        public double SearchX, SearchY;      // unit search direction
        public double SearchLength, ProjectionLength;
        public bool Found;
        public double PointX, PointY;        // edge (or pair middle) found
        public double Contrast;

        /// <summary>The caliper's rectangle: side X along the search direction, side Y across it.</summary>
        public CogRectangleAffine Region()
        {
            CogRectangleAffine r = new CogRectangleAffine();
            r.SetCenterLengthsRotationSkew(CenterX, CenterY, SearchLength, ProjectionLength, Math.Atan2(SearchY, SearchX), 0);
            r.Color = CogColorConstants.Blue;
            return r;
        }

        /// <summary>Projects the rectangle onto the search direction and picks an edge with the caliper's settings.</summary>
        public void Run(ToolImage ti, CogCaliper caliper)
        {
            Found = false;
            if (SearchLength <= 0) return;
            double pcx, pcy, psx, psy, pux, puy;
            ti.ToPixel(CenterX, CenterY, out pcx, out pcy);
            ti.VectorToPixel(SearchX * SearchLength, SearchY * SearchLength, out psx, out psy);
            ti.VectorToPixel(-SearchY * ProjectionLength, SearchX * ProjectionLength, out pux, out puy);
            int n = Math.Max(2, (int)Math.Ceiling(Math.Sqrt(psx * psx + psy * psy)));
            int m = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(pux * pux + puy * puy)));
            double[] profile = new double[n];
            int valid = 0;
            for (int i = 0; i < n; i++)
            {
                double f = (i + 0.5) / n - 0.5;
                double sum = 0;
                int cnt = 0;
                for (int j = 0; j < m; j++)
                {
                    double g = (j + 0.5) / m - 0.5;
                    double v = ti.Sample(pcx + f * psx + g * pux, pcy + f * psy + g * puy);
                    if (double.IsNaN(v)) continue;
                    sum += v; cnt++;
                }
                profile[i] = cnt > 0 ? sum / cnt : double.NaN;
                if (cnt > 0) valid++;
            }
            if (valid < 2) return;
            // samples outside the image take their neighbour's level, so no edge appears there
            for (int i = 1; i < n; i++) if (double.IsNaN(profile[i])) profile[i] = profile[i - 1];
            for (int i = n - 2; i >= 0; i--) if (double.IsNaN(profile[i])) profile[i] = profile[i + 1];

            List<CaliperEdge> edges = CaliperKernel.FindEdges(profile, -SearchLength / 2, SearchLength / n,
                                                              caliper.FilterHalfSizeInPixels, caliper.ContrastThreshold);
            CaliperEdge? e = caliper.Choose(edges);
            if (e == null) return;
            Found = true;
            Contrast = e.Value.Contrast;
            PointX = CenterX + SearchX * e.Value.Position;
            PointY = CenterY + SearchY * e.Value.Position;
        }
    }
}
