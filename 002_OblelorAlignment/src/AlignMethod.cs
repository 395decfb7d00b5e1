using System;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Base of the alignment calculations. A zone's design marks (SetMarks) and measured marks
    /// (SetResults) are held as [row, column] grids; Calculate in the subclass makes the offset,
    /// scale and rotation, and the protected checks fill Pe (pitch errors) and JeX/JeY/JeR (judge
    /// errors) per grid cell.
    /// Corner order of a cell (y, x): 0 = (y, x + 1), 1 = (y + 1, x + 1), 2 = (y + 1, x), 3 = (y, x);
    /// pitch pairs in Pe order: 01, 12, 23, 30, 02, 13.
    /// </summary>
    public abstract class AlignMethod
    {
        public enum AlignStatus { OK, NG, Repaired }

        public enum ScaleMode { FIX, AUTO, LIMITAUTO }

        public enum AlignMode { RECTANGLE, PARALLELOGRAM }

        #region Static settings
        public static ScaleMode ScaleType = ScaleMode.AUTO;
        public static AlignMode AlignType = AlignMode.RECTANGLE;
        /// <summary>Judge error limit (length of the error vector)</summary>
        public static double JeLimit = 0.1;
        /// <summary>Pitch error range, both ends exclusive</summary>
        public static OblelorRangeD PeLimit = new OblelorRangeD(-0.1, 0.1);
        /// <summary>Group scale regions for ScaleMode.FIX and LIMITAUTO</summary>
        public static FixScale FixScale = new FixScale();
        #endregion

        private static readonly int[,] pitchPairs = { { 0, 1 }, { 1, 2 }, { 2, 3 }, { 3, 0 }, { 0, 2 }, { 1, 3 } };

        public AlignStatus Status = AlignStatus.NG;
        public string Messages = "";

        protected OblelorPointD[,] orgData = null;
        protected OblelorPointD[,] modData = null;
        protected MarkResult[,] orgResult = null;
        protected MarkResult[,] modResult = null;
        protected OblelorPointD correctionCenter = null;

        // Inputs
        public OblelorPointD AlignOffset = new OblelorPointD(0.0, 0.0);
        public OblelorPointD AlignScale = new OblelorPointD(1.0, 1.0);
        public OblelorPointD AlignRotate = new OblelorPointD(0.0, 0.0);
        public OblelorRegionD AlignRegion = new OblelorRegionD();
        public int RepairCount = 0;
        public bool JudgeIgnore = false;

        // Results
        public OblelorPointD CreatedOffset = new OblelorPointD(0.0, 0.0);
        public OblelorPointD CreatedScale = new OblelorPointD(1.0, 1.0);
        public OblelorPointD CreatedRotate = new OblelorPointD(0.0, 0.0);
        public OblelorPointD[,] CreatedScales = new OblelorPointD[1, 1];
        public OblelorPointD AlignCenter = new OblelorPointD(0.0, 0.0);
        public OblelorPointD PlotCenter = new OblelorPointD(0.0, 0.0);
        /// <summary>Mean of the design marks; null until SetMarks gets a mark</summary>
        public OblelorPointD DataCenter = null;
        /// <summary>Mean of the measured marks; null while there is no result</summary>
        public OblelorPointD ResultCenter = null;
        public OblelorRegionD SelectedScale = new OblelorRegionD(1.0, 1.0, 1.0, 1.0);
        public OblelorPointD AddScale = new OblelorPointD(0.0, 0.0);
        public int GroupScaleNo = -1;

        public double[,,] JeX = null;
        public double[,,] JeY = null;
        public double[,,] JeR = null;
        public double[,,] Pe = null;

        protected AlignMethod()
        {
        }

        protected AlignMethod(AlignMethod alg)
        {
            Status = alg.Status;
            Messages = alg.Messages;
            orgData = copy(alg.orgData);
            modData = copy(alg.modData);
            orgResult = copy(alg.orgResult);
            modResult = copy(alg.modResult);
            correctionCenter = copy(alg.correctionCenter);

            AlignOffset = new OblelorPointD(alg.AlignOffset);
            AlignScale = new OblelorPointD(alg.AlignScale);
            AlignRotate = new OblelorPointD(alg.AlignRotate);
            AlignRegion = new OblelorRegionD(alg.AlignRegion);
            RepairCount = alg.RepairCount;
            JudgeIgnore = alg.JudgeIgnore;

            CreatedOffset = new OblelorPointD(alg.CreatedOffset);
            CreatedScale = new OblelorPointD(alg.CreatedScale);
            CreatedRotate = new OblelorPointD(alg.CreatedRotate);
            CreatedScales = copy(alg.CreatedScales);
            AlignCenter = copy(alg.AlignCenter);
            PlotCenter = copy(alg.PlotCenter);
            DataCenter = copy(alg.DataCenter);
            ResultCenter = copy(alg.ResultCenter);
            SelectedScale = new OblelorRegionD(alg.SelectedScale);
            AddScale = new OblelorPointD(alg.AddScale);
            GroupScaleNo = alg.GroupScaleNo;

            JeX = alg.JeX == null ? null : (double[,,])alg.JeX.Clone();
            JeY = alg.JeY == null ? null : (double[,,])alg.JeY.Clone();
            JeR = alg.JeR == null ? null : (double[,,])alg.JeR.Clone();
            Pe = alg.Pe == null ? null : (double[,,])alg.Pe.Clone();
        }

        #region Overridables
        /// <summary>
        /// Stores the design marks [row, column] (null entries stay null) and the correction
        /// center (may be null), and sizes the per-cell result arrays.
        /// </summary>
        public virtual void SetMarks(OblelorPointD[,] marks, OblelorPointD center)
        {
            Status = AlignStatus.NG;
            orgData = copy(marks);
            modData = copy(marks);
            orgResult = null;
            modResult = null;
            correctionCenter = copy(center);
            DataCenter = mean(orgData);
            ResultCenter = null;

            int rows = Math.Max(1, marks.GetLength(0) - 1);
            int cols = Math.Max(1, marks.GetLength(1) - 1);
            CreatedScales = new OblelorPointD[rows, cols];
            JeX = new double[rows, cols, 4];
            JeY = new double[rows, cols, 4];
            JeR = new double[rows, cols, 4];
            Pe = new double[rows, cols, 6];
        }

        /// <summary>
        /// Stores the first candidate of each measured mark; a null or empty entry means the mark
        /// was not found. The grid must have the size of the SetMarks data.
        /// </summary>
        public virtual void SetResults(MarkResults[,] marks)
        {
            Status = AlignStatus.NG;
            Messages = "";

            if (orgData == null)
                throw new Exception("Alignment Mark is not Found");

            if (orgData.GetLength(0) != marks.GetLength(0) || orgData.GetLength(1) != marks.GetLength(1))
                throw new Exception("Wrong Count of Alignment Result, Data = " + orgData.GetLength(0) + " x " + orgData.GetLength(1)
                    + ", Result = " + marks.GetLength(0) + " x " + marks.GetLength(1));

            orgResult = new MarkResult[marks.GetLength(0), marks.GetLength(1)];
            for (int i = 0; i < marks.GetLength(0); i++)
            {
                for (int j = 0; j < marks.GetLength(1); j++)
                {
                    if (marks[i, j] != null && marks[i, j].Count != 0 && marks[i, j][0] != null)
                        orgResult[i, j] = new MarkResult(marks[i, j][0]);
                }
            }
            modResult = copy(orgResult);
            ResultCenter = mean(orgResult);
        }

        public abstract void Calculate(OblelorPointD org);

        public abstract OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p);
        #endregion

        #region Public getters
        /// <summary>Design mark used by the calculation, or null (also out of the grid)</summary>
        public OblelorPointD GetData(int row, int column)
        {
            if (modData == null || row < 0 || column < 0 || modData.GetLength(0) <= row || modData.GetLength(1) <= column)
                return null;
            return modData[row, column];
        }

        /// <summary>Measured mark used by the calculation (repaired ones included), or null</summary>
        public MarkResult GetResult(int row, int column)
        {
            if (modResult == null || row < 0 || column < 0 || modResult.GetLength(0) <= row || modResult.GetLength(1) <= column)
                return null;
            return modResult[row, column];
        }

        public int GetDataLength(int dimension)
        {
            return modData == null ? 0 : modData.GetLength(dimension);
        }

        /// <summary>
        /// X scale measured along mark row i: distance of its first and last measured marks over
        /// that of their design marks; 0 when it cannot be measured.
        /// </summary>
        public double GetScaleX(int i)
        {
            if (modData == null || modResult == null || modData.GetLength(0) <= i)
                return 0;
            return measuredScale(i, 0, i, modData.GetLength(1) - 1);
        }

        /// <summary>Y scale measured along mark column i; 0 when it cannot be measured</summary>
        public double GetScaleY(int i)
        {
            if (modData == null || modResult == null || modData.GetLength(1) <= i)
                return 0;
            return measuredScale(0, i, modData.GetLength(0) - 1, i);
        }
        #endregion

        #region Checks
        /// <summary>
        /// Pitch errors of cell (vx, vy): for each of the six corner pairs, the measured distance
        /// minus the design distance transformed by CreatedScale and CreatedRotate. Throws when
        /// one is at or outside PeLimit.
        /// </summary>
        protected void checkPitchError(int vx, int vy)
        {
            OblelorPointD[] d = cell(modData, vx, vy);
            MarkResult[] m = cell(modResult, vx, vy);
            string error = null;

            for (int k = 0; k < 6; k++)
            {
                int a = pitchPairs[k, 0];
                int b = pitchPairs[k, 1];
                Pe[vx, vy, k] = 0;
                if (d[a] == null || d[b] == null || m[a] == null || m[b] == null)
                    continue;

                double dx = (d[b].X - d[a].X) * CreatedScale.X;
                double dy = (d[b].Y - d[a].Y) * CreatedScale.Y;
                double ex = dx * Math.Cos(CreatedRotate.X) - dy * Math.Sin(CreatedRotate.Y);
                double ey = dx * Math.Sin(CreatedRotate.X) + dy * Math.Cos(CreatedRotate.Y);
                double measured = Math.Sqrt(Math.Pow(m[b].X - m[a].X, 2) + Math.Pow(m[b].Y - m[a].Y, 2));
                Pe[vx, vy, k] = measured - Math.Sqrt(ex * ex + ey * ey);

                Messages += "Pitch Error[" + vx + ", " + vy + ", " + a + b + "] = " + Pe[vx, vy, k].ToString("F4") + Environment.NewLine;
                if ((error == null) && (Pe[vx, vy, k] <= PeLimit.Min || PeLimit.Max <= Pe[vx, vy, k]))
                    error = "Pitch Error(Min = " + PeLimit.Min.ToString("F4") + ", Max = " + PeLimit.Max.ToString("F4") + ", L = " + Pe[vx, vy, k].ToString("F4") + ")";
            }
            if (error != null)
            {
                Messages += error + Environment.NewLine;
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Judge errors of cell (vx, vy): each design corner is scaled and rotated about the cell
        /// center and moved by CreatedOffset; the difference to the measured corner is the error.
        /// Throws when its length is over JeLimit.
        /// </summary>
        protected void checkJudgeError(int vx, int vy)
        {
            OblelorPointD[] d = cell(modData, vx, vy);
            MarkResult[] m = cell(modResult, vx, vy);
            OblelorPointD c = mean(d);
            string error = null;

            for (int k = 0; k < 4; k++)
            {
                JeX[vx, vy, k] = 0;
                JeY[vx, vy, k] = 0;
                JeR[vx, vy, k] = 0;
                if (d[k] == null || m[k] == null)
                    continue;

                judge(vx, vy, k, d[k], m[k], c);
                if ((error == null) && (JeLimit < JeR[vx, vy, k]))
                    error = "Judge Error(Limit = " + JeLimit.ToString("F4") + ", JE = " + JeR[vx, vy, k].ToString("F4") + ")";
            }
            if (error != null)
            {
                Messages += error + Environment.NewLine;
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Replaces the worst measured corner of cell (vx, vy) by the parallelogram of the other
        /// three corners. The worst corner has the largest pitch errors against the median ratio
        /// of measured to design pitch, so one wrong mark does not hide behind the fitted scale.
        /// </summary>
        protected void complementMarksWithPitchError(int vx, int vy)
        {
            OblelorPointD[] d = cell(modData, vx, vy);
            MarkResult[] mr = cell(modResult, vx, vy);
            double[] design = new double[6];
            double[] measured = new double[6];
            System.Collections.Generic.List<double> ratios = new System.Collections.Generic.List<double>();
            for (int k = 0; k < 6; k++)
            {
                int a = pitchPairs[k, 0];
                int b = pitchPairs[k, 1];
                if (d[a] == null || d[b] == null || mr[a] == null || mr[b] == null)
                    continue;
                design[k] = Math.Sqrt(Math.Pow(d[b].X - d[a].X, 2) + Math.Pow(d[b].Y - d[a].Y, 2));
                measured[k] = Math.Sqrt(Math.Pow(mr[b].X - mr[a].X, 2) + Math.Pow(mr[b].Y - mr[a].Y, 2));
                if (0 < design[k])
                    ratios.Add(measured[k] / design[k]);
            }
            ratios.Sort();
            double median = ratios.Count == 0 ? 1.0 : (ratios[(ratios.Count - 1) / 2] + ratios[ratios.Count / 2]) / 2.0;

            double[] score = new double[4];
            for (int k = 0; k < 6; k++)
            {
                double e = Math.Abs(measured[k] - design[k] * median);
                score[pitchPairs[k, 0]] += e;
                score[pitchPairs[k, 1]] += e;
            }

            int worst = 0;
            for (int k = 1; k < 4; k++)
            {
                if (score[worst] < score[k])
                    worst = k;
            }

            int[,] idx = cellIndex(vx, vy);
            MarkResult[] m = cell(modResult, vx, vy);
            MarkResult prev = m[(worst + 3) % 4], next = m[(worst + 1) % 4], opposite = m[(worst + 2) % 4];
            if (prev == null || next == null || opposite == null)
                throw new Exception("Cannot Repair Mark[" + idx[worst, 0] + ", " + idx[worst, 1] + "]");

            modResult[idx[worst, 0], idx[worst, 1]] = new MarkResult(prev.X + next.X - opposite.X, prev.Y + next.Y - opposite.Y,
                (prev.Scaling + next.Scaling) / 2.0, (prev.Rotation + next.Rotation) / 2.0, 0.0, MarkResult.AlignType.Repaired);

            Messages += "Repaired Mark[" + idx[worst, 0] + ", " + idx[worst, 1] + "] = "
                + modResult[idx[worst, 0], idx[worst, 1]].ToString() + Environment.NewLine;
        }

        /// <summary>Pitch error of a 2-point alignment (first and last mark) into Pe[0, 0, 0]</summary>
        protected void checkPitchError2P()
        {
            OblelorPointD d0 = modData[0, 0], d1 = modData[modData.GetLength(0) - 1, modData.GetLength(1) - 1];
            MarkResult m0 = modResult[0, 0], m1 = modResult[modResult.GetLength(0) - 1, modResult.GetLength(1) - 1];

            double designLen = Math.Sqrt(Math.Pow(d1.X - d0.X, 2) + Math.Pow(d1.Y - d0.Y, 2));
            double measuredLen = Math.Sqrt(Math.Pow(m1.X - m0.X, 2) + Math.Pow(m1.Y - m0.Y, 2));
            Pe[0, 0, 0] = measuredLen - designLen * CreatedScale.X;

            Messages += "PE Limit Range = " + PeLimit.Min.ToString("F4") + ", " + PeLimit.Max.ToString("F4") + Environment.NewLine;
            Messages += "Pitch Error = " + Pe[0, 0, 0].ToString("F4") + Environment.NewLine;
            if (Pe[0, 0, 0] <= PeLimit.Min || PeLimit.Max <= Pe[0, 0, 0])
                throw new Exception("Pitch Error(Min = " + PeLimit.Min.ToString("F4") + ", Max = " + PeLimit.Max.ToString("F4") + ", L = " + Pe[0, 0, 0].ToString("F4") + ")");
        }

        /// <summary>Judge errors of the two marks of a 2-point alignment into Je[0, 0, 0..1]</summary>
        protected void checkJudgeError2P()
        {
            OblelorPointD[] d = { modData[0, 0], modData[modData.GetLength(0) - 1, modData.GetLength(1) - 1] };
            MarkResult[] m = { modResult[0, 0], modResult[modResult.GetLength(0) - 1, modResult.GetLength(1) - 1] };
            OblelorPointD c = mean(d);

            Messages += "Judge Error Limit  = " + JeLimit.ToString("F3") + Environment.NewLine;
            for (int k = 0; k < 2; k++)
                judge(0, 0, k, d[k], m[k], c);
            for (int k = 0; k < 2; k++)
            {
                if (JeLimit < JeR[0, 0, k])
                    throw new Exception("Judge Error(Limit = " + JeLimit.ToString("F4") + ", JE = " + JeR[0, 0, k].ToString("F4") + ")");
            }
        }
        #endregion

        #region Helpers
        /// <summary>Design point scaled and rotated about c, then moved by CreatedOffset</summary>
        protected OblelorPointD transform(OblelorPointD p, OblelorPointD c)
        {
            double x = (p.X - c.X) * CreatedScale.X;
            double y = (p.Y - c.Y) * CreatedScale.Y;
            return new OblelorPointD(x * Math.Cos(CreatedRotate.X) - y * Math.Sin(CreatedRotate.Y) + c.X + CreatedOffset.X,
                                     x * Math.Sin(CreatedRotate.X) + y * Math.Cos(CreatedRotate.Y) + c.Y + CreatedOffset.Y);
        }

        /// <summary>Judge error k of cell (vx, vy): design point d transformed about c minus measured m; logged</summary>
        private void judge(int vx, int vy, int k, OblelorPointD d, MarkResult m, OblelorPointD c)
        {
            OblelorPointD f = transform(d, c);
            JeX[vx, vy, k] = f.X - m.X;
            JeY[vx, vy, k] = f.Y - m.Y;
            JeR[vx, vy, k] = Math.Sqrt(Math.Pow(JeX[vx, vy, k], 2) + Math.Pow(JeY[vx, vy, k], 2));
            Messages += "Judge Error[" + vx + ", " + vy + ", " + k + "] = " + JeX[vx, vy, k].ToString("F4") + ", "
                + JeY[vx, vy, k].ToString("F4") + ", " + JeR[vx, vy, k].ToString("F4") + Environment.NewLine;
        }

        private double measuredScale(int r0, int c0, int r1, int c1)
        {
            OblelorPointD d0 = modData[r0, c0], d1 = modData[r1, c1];
            MarkResult m0 = modResult[r0, c0], m1 = modResult[r1, c1];
            if (d0 == null || d1 == null || m0 == null || m1 == null)
                return 0;
            double ld = Math.Sqrt(Math.Pow(d1.X - d0.X, 2) + Math.Pow(d1.Y - d0.Y, 2));
            if (ld == 0)
                return 0;
            return Math.Sqrt(Math.Pow(m1.X - m0.X, 2) + Math.Pow(m1.Y - m0.Y, 2)) / ld;
        }

        /// <summary>Grid indices [corner, (row, column)] of cell (vx, vy), clipped to the grid</summary>
        private int[,] cellIndex(int vx, int vy)
        {
            int r1 = Math.Min(vx + 1, modData.GetLength(0) - 1);
            int c1 = Math.Min(vy + 1, modData.GetLength(1) - 1);
            return new int[,] { { vx, c1 }, { r1, c1 }, { r1, vy }, { vx, vy } };
        }

        /// <summary>The four corners of cell (vx, vy) in grid (modData or modResult)</summary>
        private T[] cell<T>(T[,] grid, int vx, int vy)
        {
            int[,] idx = cellIndex(vx, vy);
            T[] c = new T[4];
            for (int k = 0; k < 4; k++)
                c[k] = grid[idx[k, 0], idx[k, 1]];
            return c;
        }

        private static OblelorPointD mean(System.Collections.IEnumerable points)
        {
            double x = 0, y = 0;
            int n = 0;
            foreach (object o in points)
            {
                if (o is OblelorPointD p) { x += p.X; y += p.Y; n++; }
                else if (o is MarkResult r) { x += r.X; y += r.Y; n++; }
            }
            return n == 0 ? null : new OblelorPointD(x / n, y / n);
        }

        private static OblelorPointD copy(OblelorPointD p)
        {
            return p == null ? null : new OblelorPointD(p);
        }

        private static OblelorPointD[,] copy(OblelorPointD[,] src)
        {
            if (src == null) return null;
            OblelorPointD[,] dst = new OblelorPointD[src.GetLength(0), src.GetLength(1)];
            for (int i = 0; i < src.GetLength(0); i++)
                for (int j = 0; j < src.GetLength(1); j++)
                    dst[i, j] = copy(src[i, j]);
            return dst;
        }

        private static MarkResult[,] copy(MarkResult[,] src)
        {
            if (src == null) return null;
            MarkResult[,] dst = new MarkResult[src.GetLength(0), src.GetLength(1)];
            for (int i = 0; i < src.GetLength(0); i++)
                for (int j = 0; j < src.GetLength(1); j++)
                    dst[i, j] = src[i, j] == null ? null : new MarkResult(src[i, j]);
            return dst;
        }
        #endregion
    }
}
