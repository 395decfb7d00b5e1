/*
 * Holds per-group scale corrections: each group has a region of X/Y scale values (the defaults are
 * centred on 1.0), correction factors in FX and FY, and X/Y scale ranges, plus a limit region and
 * additive amounts. setParameter builds the parallel lists one configuration line at a time, and
 * storeParameters writes them back in absolute form only, so percent-form lines come back as
 * factors. The Center setter moves factors and region bounds in place from one centre to another.
 * The copy constructor builds fresh region objects so that such in-place changes on a copy leave
 * the source as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Overrides the three ConfigFile hooks: initialize, setParameter and storeParameters.
    /// </summary>
    public class FixScale : ConfigFile
    {
        /// <summary>
        /// Starts at (1,1), the value Clear restores. The Center setter treats every FX, FY and
        /// region bound as measured against this point.
        /// </summary>
        private OblelorPointD center = new OblelorPointD(1.0, 1.0);		// 等倍時の変倍中心位置（本座標返還には無し）

        /// <summary>
        /// GroupNo, Region, FX and FY are parallel lists indexed together; LX/HX and LY/HY are
        /// filled by the ScaleRange lines, which Save writes back with FX and FY.
        /// </summary>
        public List<int> GroupNo = new List<int>();				// グループNo
        public List<double> LX = new List<double>();				// Ｘ方向変倍量最小値
        public List<double> HX = new List<double>();				// 	  〃      最大値
        public List<double> FX = new List<double>();				// Ｘ方向変倍量
        public List<double> LY = new List<double>();				// Ｙ方向変倍量最小値
        public List<double> HY = new List<double>();				//    〃      最大値
        public List<double> FY = new List<double>();				// Ｙ方向変倍量

        public double ADDX = 0.0;								// Ｘ方向変倍加算量
        public double ADDY = 0.0;								// Ｙ方向変倍加算量


        public List<OblelorRegionD> Region = new List<OblelorRegionD>();			// グループ領域
        /// <summary>
        /// These defaults match what Clear sets, 0.99 to 1.01 on both axes. OutOfScale and
        /// OutOfScaleP lines replace this object.
        /// </summary>
        public OblelorRegionD LimitRegion = new OblelorRegionD(0.99, 0.99, 1.01, 1.01);	// グループ領域外エラー境界


        /// <summary>
        /// Clear sets the same values as the field initializers, so a new instance starts with
        /// empty group lists.
        /// </summary>
        public FixScale()
        {
            Clear();
        }

        /// <summary>
        /// Copies each list element by element and creates new region objects instead of sharing
        /// them. The Center setter and Clear change region bounds in place, so a shared object
        /// would let a shift on one instance move the other.
        /// </summary>
        public FixScale(FixScale fs)
        {

            center = new OblelorPointD(fs.center);
            for (int i = 0; i < fs.GroupNo.Count; i++) this.GroupNo.Add(fs.GroupNo[i]);
            for (int i = 0; i < fs.LX.Count; i++) this.LX.Add(fs.LX[i]);
            for (int i = 0; i < fs.HX.Count; i++) this.HX.Add(fs.HX[i]);
            for (int i = 0; i < fs.FX.Count; i++) this.FX.Add(fs.FX[i]);
            for (int i = 0; i < fs.LY.Count; i++) this.LY.Add(fs.LY[i]);
            for (int i = 0; i < fs.HY.Count; i++) this.HY.Add(fs.HY[i]);
            for (int i = 0; i < fs.FY.Count; i++) this.FY.Add(fs.FY[i]);
            this.ADDX = fs.ADDX;
            this.ADDY = fs.ADDY;
            for (int i = 0; i < fs.Region.Count; i++)
                this.Region.Add(new OblelorRegionD(fs.Region[i].Min.X, fs.Region[i].Min.Y,
                                               fs.Region[i].Max.X, fs.Region[i].Max.Y));
            this.LimitRegion = new OblelorRegionD(fs.LimitRegion.Min.X, fs.LimitRegion.Min.Y,
                                                fs.LimitRegion.Max.X, fs.LimitRegion.Max.Y);
        }

        /// <summary>
        /// setParameter only appends to the lists, so anything left in them would stay ahead of
        /// newly read entries; this hook empties them through Clear.
        /// </summary>
        protected override void initialize()
        {
            Clear();
        }

        public OblelorPointD Center
        {
            get
            {
                return center;
            }
            // Moves to the new centre in two passes: it subtracts the old centre from each factor
            // and bound, then adds the new one, so each value moves by new minus old. Example:
            // going from (1,1) to (0,0) turns FX 1.002 into 0.002 and a region 0.99..1.01 into
            // -0.01..0.01. LX/HX/LY/HY and ADDX/ADDY are not moved. The loops index FX and FY up
            // to Region.Count, so those lists need at least as many entries as Region.
            set
            {
                for (int i = 0; i < Region.Count; i++)
                {
                    FX[i] = FX[i] - center.X;
                    FY[i] = FY[i] - center.Y;
                    Region[i].Min.X = Region[i].Min.X - center.X;
                    Region[i].Min.Y = Region[i].Min.Y - center.Y;
                    Region[i].Max.X = Region[i].Max.X - center.X;
                    Region[i].Max.Y = Region[i].Max.Y - center.Y;
                }
                LimitRegion.Min.X = LimitRegion.Min.X - center.X;
                LimitRegion.Min.Y = LimitRegion.Min.Y - center.Y;
                LimitRegion.Max.X = LimitRegion.Max.X - center.X;
                LimitRegion.Max.Y = LimitRegion.Max.Y - center.Y;
                // The old centre has to be subtracted before this assignment and the new one added
                // after it. In any other order the values would move by zero or by the wrong
                // amount.
                center = value;
                for (int i = 0; i < Region.Count; i++)
                {
                    FX[i] = FX[i] + center.X;
                    FY[i] = FY[i] + center.Y;
                    Region[i].Min.X = Region[i].Min.X + center.X;
                    Region[i].Min.Y = Region[i].Min.Y + center.Y;
                    Region[i].Max.X = Region[i].Max.X + center.X;
                    Region[i].Max.Y = Region[i].Max.Y + center.Y;
                }
                LimitRegion.Min.X = LimitRegion.Min.X + center.X;
                LimitRegion.Min.Y = LimitRegion.Min.Y + center.Y;
                LimitRegion.Max.X = LimitRegion.Max.X + center.X;
                LimitRegion.Max.Y = LimitRegion.Max.Y + center.Y;
            }
        }


        /// <summary>
        /// Unknown keys are ignored silently. Region arguments are read as minX, maxX, minY, maxY,
        /// and OblelorRegionD takes (minX, minY, maxX, maxY).
        /// </summary>
        protected override void setParameter(List<string> args)
        {
            // Four fields: key, minimum, maximum, factor.
            if (args.Count == 4 && args[0] == "ScaleRangeX")
            {
                LX.Add(getDouble(args, 1));
                HX.Add(getDouble(args, 2));
                // FX[i] also belongs to the i-th region (Save writes it with both lines), so a
                // ScaleRegion line read before keeps its factor.
                if (FX.Count < LX.Count) FX.Add(getDouble(args, 3));
            }
            else if (args.Count == 4 && args[0] == "ScaleRangeY")
            {
                LY.Add(getDouble(args, 1));
                HY.Add(getDouble(args, 2));
                // Same rule as for X: the factor is appended only while no region line has filled
                // this index.
                if (FY.Count < LY.Count) FY.Add(getDouble(args, 3));
            }
            else if (args.Count == 7 && args[0] == "ScaleRegion")
            {							//旧式。
                // The 7-field form carries no group number, so groups are numbered in the order
                // they arrive: 0, 1, 2.
                GroupNo.Add(GroupNo.Count);
                Region.Add(new OblelorRegionD(getDouble(args, 1), getDouble(args, 3),
                                          getDouble(args, 2), getDouble(args, 4))	);
                // Region.Count - 1 is the index of the region just added, which keeps FX and FY
                // aligned with Region.
                setFactor(FX, Region.Count - 1, getDouble(args, 5));
                setFactor(FY, Region.Count - 1, getDouble(args, 6));
            }
            else if (args.Count == 8 && args[0] == "ScaleRegion")
            {
                GroupNo.Add(getInteger(args, 1));
                Region.Add(new OblelorRegionD(getDouble(args, 2), getDouble(args, 4),
                                          getDouble(args, 3), getDouble(args, 5)));
                setFactor(FX, Region.Count - 1, getDouble(args, 6));
                setFactor(FY, Region.Count - 1, getDouble(args, 7));
            }
            else if (args.Count == 8 && args[0] == "ScaleRegionP")
            {
                GroupNo.Add(getInteger(args, 1));
                // Percent form: each value p becomes 1 + p/100, so -1 gives 0.99 and 0.5 gives
                // 1.005.
                Region.Add(new OblelorRegionD((getDouble(args, 2) / 100.0) + 1.0, (getDouble(args, 4) / 100.0) + 1.0,
                                          (getDouble(args, 3) / 100.0) + 1.0, (getDouble(args, 5) / 100.0) + 1.0));
                setFactor(FX, Region.Count - 1, (getDouble(args, 6) / 100.0) + 1.0);
                setFactor(FY, Region.Count - 1, (getDouble(args, 7) / 100.0) + 1.0);
            }
            else if (args.Count == 7 && args[0] == "OutOfScale")
            {
                LimitRegion = new OblelorRegionD(getDouble(args, 1), getDouble(args, 3),
                                            getDouble(args, 2), getDouble(args, 4));
                ADDX = getDouble(args, 5);
                ADDY = getDouble(args, 6);
            }
            else if (args.Count == 7 && args[0] == "OutOfScaleP")
            {
                // Same conversion as ScaleRegionP: an entry of -1 gives a bound of 0.99.
                LimitRegion = new OblelorRegionD((getDouble(args, 1) / 100.0) + 1.0, (getDouble(args, 3) / 100.0) + 1.0,
                                            (getDouble(args, 2) / 100.0) + 1.0, (getDouble(args, 4) / 100.0) + 1.0);
                // The additive amounts are only divided by 100, with no 1 added, because they are
                // offsets and not factors: 0.2 becomes 0.002.
                ADDX = getDouble(args, 5) / 100.0;
                ADDY = getDouble(args, 6) / 100.0;
            }
        }


        /// <summary>
        /// Puts a region's factor at the region's index. Save writes FX[i] and FY[i] with both the
        /// i-th ScaleRange line and the i-th ScaleRegion line, so a range line read before may
        /// already hold that index; the region's factor then replaces it.
        /// </summary>
        private static void setFactor(List<double> factors, int index, double value)
        {
            // Example: a file saved with two ranges and two regions is read ranges first, so FX
            // already holds two entries when the first region reaches index 0. That region
            // overwrites FX[0] instead of appending a third entry.
            if (index < factors.Count) factors[index] = value;
            else factors.Add(value);
        }


        /// <summary>
        /// Saves only the absolute forms, OutOfScale, ScaleRangeX/Y and the 8-field ScaleRegion, so
        /// percent input is written back as factors. Seven decimals keep scale steps as small as 1e-7.
        /// </summary>
        protected override void storeParameters(System.IO.StreamWriter writer)
        {
            // The fields are written as minX, maxX, minY, maxY, ADDX, ADDY, the order the 7-field
            // OutOfScale branch reads them back.
            writer.WriteLine("OutOfScale = " + LimitRegion.Min.X.ToString("F7") + ", " +
                                               LimitRegion.Max.X.ToString("F7") + ", " +
                                               LimitRegion.Min.Y.ToString("F7") + ", " +
                                               LimitRegion.Max.Y.ToString("F7") + ", " +
                                               ADDX.ToString("F7") + ", " +
                                               ADDY.ToString("F7"));
            // Range lines write FX and FY from the same index as the region lines below, so both
            // lines carry the same factor.
            for (int i = 0; i < LX.Count; i++)
                writer.WriteLine("ScaleRangeX = " + LX[i].ToString("F7") + ", " + HX[i].ToString("F7") + ", " + FX[i].ToString("F7"));
            for (int i = 0; i < LY.Count; i++)
                writer.WriteLine("ScaleRangeY = " + LY[i].ToString("F7") + ", " + HY[i].ToString("F7") + ", " + FY[i].ToString("F7"));
            // Regions are always written in the 8-field form with GroupNo, so groups numbered by
            // arrival order from old 7-field lines keep those numbers on the next read.
            for (int i = 0; i < Region.Count; i++)
                writer.WriteLine("ScaleRegion = " + GroupNo[i].ToString()       + ", " +
                                                    Region[i].Min.X.ToString("F7") + ", " +
                                                    Region[i].Max.X.ToString("F7") + ", " +
                                                    Region[i].Min.Y.ToString("F7") + ", " +
                                                    Region[i].Max.Y.ToString("F7") + ", " +
                                                    FX[i].ToString("F7") + ", " +
                                                    FY[i].ToString("F7"));
        }


        /// <summary>
        /// Resets center and LimitRegion through SetXY instead of replacing them, so those objects
        /// stay the same.
        /// </summary>
        public void Clear()
        {
            center.SetXY(1.0, 1.0);
            GroupNo.Clear();
            LX.Clear();
            HX.Clear();
            FX.Clear();
            LY.Clear();
            HY.Clear();
            FY.Clear();
            ADDX = 0.0;
            ADDY = 0.0;
            Region.Clear();
            LimitRegion.Min.SetXY(0.99, 0.99);
            LimitRegion.Max.SetXY(1.01, 1.01);
        }


        /// <summary>
        /// Leaves exactly one group, numbered 0, with factor 1.0 on each axis and a range and
        /// region of 0.99 to 1.01, the same as the limit region Clear sets.
        /// </summary>
        public void SetDefault()
        {
            Clear();
            GroupNo.Add(0);
            LX.Add(0.99); HX.Add(1.01); FX.Add(1.0);
            LY.Add(0.99); HY.Add(1.01); FY.Add(1.0);
            ADDX = 0.0; ADDY = 0.0;
            // With one entry in every list, the Center setter's loop over Region.Count finds a
            // matching FX and FY.
            Region.Add(new OblelorRegionD(0.99, 0.99, 1.01, 1.01));
        }
    }
}
