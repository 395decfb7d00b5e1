/*
 * Reads a measurement text file through the ConfigFile base and turns its points into grids
 * ordered by row and column. Load splits each line on the given separators, and setParameter picks
 * a column layout from the token count. It adds measured points to data and matching output points
 * to result1, and for longer rows also to result2. The Sorted properties recompute a grid each
 * time they are read. Writing back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Oblelor.McLibs;
using Oblelor.CommonControls;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    public class MeasurementResult : ConfigFile
    {
        /// <summary>
        /// The three lists grow in step, one point per accepted row, so index i refers to the same
        /// row in each. result2 is filled only by rows with 11 or 13 tokens.
        /// </summary>
        private List<OblelorPointD> data = new List<OblelorPointD>();
        private List<OblelorPointD> result1 = new List<OblelorPointD>();
        private List<OblelorPointD> result2 = new List<OblelorPointD>();
        /// <summary>
        /// Set to 1 by an "R" header row. It then stays at 1 until initialize, and it moves the
        /// columns read from 7 and 8 token rows.
        /// </summary>
        private int alignType = 0;

        public OblelorPointD[,] SortedData
        {
            get { return getSortedPoints(data); }
        }
        /// <summary>
        /// Returns the same grid as SortedResult1.
        /// </summary>
        public OblelorPointD[,] SortedResult
        {
            get { return getSortedPoints(result1); }
        }
        public OblelorPointD[,] SortedResult1
        {
            get { return getSortedPoints(result1); }
        }
        public OblelorPointD[,] SortedResult2
        {
            get { return getSortedPoints(result2); }
        }

        /// <summary>
        /// Returns null for an empty list. Otherwise it levels the points along their regression
        /// line, cuts them into rows by Y, orders each row by X and rotates the result back. The
        /// input list is left unchanged.
        /// </summary>
        public OblelorPointD[,] getSortedPoints(List<OblelorPointD> pos)
        {
            if (pos.Count == 0)
                return null;

            Double slope, intercept;
            // pos에 대한 기울기를 계산한다.
            RegressionLine.CreateSlope(pos, out slope, out intercept);
            Double th = Math.Atan(slope);
            // A tilt above π/8 is replaced by 0, so those points are grouped without rotation.
            // Negative angles pass through unchanged.
            if (th > (Math.PI / 8d))
                th = 0d;

            Debug.WriteLine("slope = " + slope + ", intercept = " + intercept + ", th = " + th);
            // 계산된 기울기에 대한 회전각만큼 포인트를 회전시켜 한줄로 늘어 놓는다.
            List<OblelorPointD> rpos = new List<OblelorPointD>();
            for (int i = 0; i < pos.Count; i++)
            {
                // Rotates by -th around the origin. For example, with th = 0.1 the point (10, 1)
                // becomes about (10.05, -0.003), which lies close to Y = 0.
                Double x = pos[i].X * Math.Cos(-th) - pos[i].Y * Math.Sin(-th);
                Double y = pos[i].X * Math.Sin(-th) + pos[i].Y * Math.Cos(-th);
                rpos.Add(new OblelorPointD(x, y));
            }

            // 정렬한 다음 한줄에 몇개가 되는지 찾는다.
            rpos.Sort((p1, p2) => (int)((p1.Y - p2.Y) * 1000d));
            // Counts the points within 0.6 in Y of the lowest one, and that count becomes the row
            // width. For Y values 0, 0.1, 0.2, 5, 5.1, 5.2 the count is 3.
            int space = 0;
            while (space < rpos.Count && Math.Abs(rpos[space].Y - rpos[0].Y) <= 0.6)
            {
                space++;
            }

            // 개수를 알고 있으면 2차원으로 나눈다
            int row = rpos.Count / space;
            // The row count uses integer division, so leftover points are left out. For example, 7
            // points with a width of 3 give 2 rows, and the seventh point is dropped.
            OblelorPointD[,] v = new OblelorPointD[row, space];
            for (int r = 0; r < row; r++)
            {
                List<OblelorPointD> t = new List<OblelorPointD>();

                for (int c = 0; c < space; c++)
                {
                    t.Add(rpos[r * space + c]);
                }
                // 각각을 정렬한다.
                t.Sort((p1, p2) => (int)((p1.X - p2.X) * 1000d));

                // 다른 값에 넣어둔다.
                for (int c = 0; c < space; c++)
                {
                    v[r, c] = new OblelorPointD(t[c]);
                }
            }

            // 각각을 다시 회전한다.
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < space; c++)
                {
                    // Rotates by +th so the grid holds coordinates in the original frame. Only the
                    // order of the points has changed.
                    Double x = v[r, c].X * Math.Cos(th) - v[r, c].Y * Math.Sin(th);
                    Double y = v[r, c].X * Math.Sin(th) + v[r, c].Y * Math.Cos(th);
                    v[r, c].X = x;
                    v[r, c].Y = y;
                }
            }

            return v;
        }

        public override void Load(String path)
        {
            base.Load(path, new char[] { '=', ' ', ',', '\n', '\t', '\r' });
        }

        protected override void initialize()
        {
            data.Clear();
            result1.Clear();
            result2.Clear();
            alignType = 0;
        }

        /// <summary>
        /// Rows with other token counts are ignored.
        /// </summary>
        protected override void setParameter(List<string> args)
        {
            if (args.Count == 10)
            {
                // For a 10 token row, a "ROW" header is skipped. Data rows read data from tokens 4
                // and 5 and result1 from tokens 6 and 7.
                if (args[0] == "ROW")
                {
                    return;
                }
                data.Add(new OblelorPointD(getDouble(args, 4), getDouble(args, 5)));
                result1.Add(new OblelorPointD(getDouble(args, 6), getDouble(args, 7)));
            }
            else if (args.Count == 7 || args.Count == 8)
            {
                if (args[0] == "R")
                    alignType = 1;

                if (args[0] == "No" || args[0] == "R")
                {
                    return;
                }
                // Layout 0 reads tokens 1 to 4. Layout 1 is shifted by one column and reads tokens
                // 2 to 5.
                if (alignType == 0)
                {
                    data.Add(new OblelorPointD(getDouble(args, 1), getDouble(args, 2)));
                    result1.Add(new OblelorPointD(getDouble(args, 3), getDouble(args, 4)));
                }
                else
                {
                    data.Add(new OblelorPointD(getDouble(args, 2), getDouble(args, 3)));
                    result1.Add(new OblelorPointD(getDouble(args, 4), getDouble(args, 5)));
                }
            }
            else if (args.Count == 11)
            {
                if (args[0] == "No")
                {
                    return;
                }
                // In 11 token rows result2 comes from tokens 7 and 8. In 13 token rows it comes
                // from tokens 8 and 9.
                data.Add(new OblelorPointD(getDouble(args, 1), getDouble(args, 2)));
                result1.Add(new OblelorPointD(getDouble(args, 3), getDouble(args, 4)));
                result2.Add(new OblelorPointD(getDouble(args, 7), getDouble(args, 8)));
            }
            else if (args.Count == 13)
            {
                if (args[0] == "No")
                {
                    return;
                }
                data.Add(new OblelorPointD(getDouble(args, 1), getDouble(args, 2)));
                result1.Add(new OblelorPointD(getDouble(args, 3), getDouble(args, 4)));
                result2.Add(new OblelorPointD(getDouble(args, 8), getDouble(args, 9)));
            }
        }

        protected override void storeParameters(System.IO.StreamWriter writer)
        {
            // Always throws, so this class cannot store a file.
            throw new NotSupportedException();
        }
    }
}
