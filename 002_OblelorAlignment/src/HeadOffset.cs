/*
 * Computes a per-head X and Y correction from measured point data that is grouped into HeadNum
 * consecutive blocks of HeadPitch points each. Calcurate averages each block into one gap value
 * per head. Then, separately for X and for Y, it fits a line through those values against head
 * index, leaving out as few heads as possible, and stores each head's residual from that line in
 * Offset. Residuals beyond Limit are flagged in OffsetErrorX or OffsetErrorY. The arrays are sized
 * by HeadNum, so HeadNum must be set before Calcurate, and Message keeps a text log of the last
 * run.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>ヘッド位置補正用クラス</summary>
    public class HeadOffset
    {

        /// <summary>ヘッド数</summary>
        private int headNum = 8;
        /// <summary>ヘッド数を設定します</summary>
        public int HeadNum
        {
            set
            {
                // Setting the count replaces the offset array and both flag arrays with new arrays
                // of that size, which discards earlier results. Arrays obtained earlier from
                // Offset, OffsetErrorX or OffsetErrorY keep referring to the old ones.
                headNum = value;
                offset = new OblelorPointD[headNum];
                errorX = new bool[headNum];
                errorY = new bool[headNum];
            }
            get
            {
                return headNum;
            }
        }

        /// <summary>ヘッドピッチ</summary>
        private int headPitch = 3;
        /// <summary>ヘッドピッチを設定します</summary>
        public int HeadPitch
        {
            set
            {
                // This is the number of consecutive input points that belong to one head.
                // Calcurate reads point head * HeadPitch + i, so the input needs at least HeadNum
                // * HeadPitch points, which is 24 with the defaults.
                headPitch = value;
            }
            get
            {
                return headPitch;
            }
        }

        /// <summary>ヘッド補正限界値</summary>
        private double limit = 1.0;
        /// <summary>ヘッド補正限界値を設定します</summary>
        public double Limit
        {
            set
            {
                // A residual whose absolute value is up to and including this bound counts as in
                // range. The bound decides both which exclusion masks pass and which heads are
                // flagged.
                limit = value;
            }
            get
            {
                return limit;
            }
        }

        /// <summary>ヘッド補正値</summary>
        private OblelorPointD[] offset = null;
        /// <summary>ヘッド補正値毎のX補正を実行した・しないを取得します</summary>
        private bool[] errorX = null;
        /// <summary>ヘッド補正値毎のY補正を実行した・しないを取得します</summary>
        private bool[] errorY = null;

        /// <summary>ヘッド補正値を取得します</summary>
        public OblelorPointD[] Offset
        {
            // Returns the internal array itself, so its contents change on each Calcurate call,
            // and it is replaced when HeadNum is set.
            get { return offset; }
        }

        /// <summary>
        /// Entry i is true when head i's X residual from the chosen fit lay outside plus or minus
        /// Limit.
        /// </summary>
        public bool[] OffsetErrorX { get { return errorX; } }

        /// <summary>
        /// Entry i is true when head i's Y residual from the chosen fit lay outside plus or minus
        /// Limit.
        /// </summary>
        public bool[] OffsetErrorY { get { return errorY; } }

        /// <summary>補正時のメッセージ</summary>
        public string Message = "";

        /// <summary>コンストラクタ</summary>
        public HeadOffset()
        {
            // Allocates the arrays for the default head count of 8.
            offset = new OblelorPointD[headNum];
            errorX = new bool[headNum];
            errorY = new bool[headNum];
        }

        /// <summary>ヘッド位置補正を行います</summary>
        /// <param name="bpos">データ座標</param>
        public void Calcurate(List<OblelorPointD> bpos)
        {
            // Copies the list into an array in the same order and hands it to the array overload,
            // so both overloads give the same result.
            OblelorPointD[] tmp = new OblelorPointD[bpos.Count];
            for (int i = 0; i < tmp.Length; i++)
            {
                tmp[i] = bpos[i];
            }
            Calcurate(tmp);
        }
        public void Calcurate(OblelorPointD[] bpos)
        {
            // Each call starts a fresh log. The gap lists hold one point per head, as (head index,
            // mean), and they are the input to the line fits below.
            Message = "";
            List<OblelorPointD> xgap = new List<OblelorPointD>();
            List<OblelorPointD> ygap = new List<OblelorPointD>();

            for (int head = 0; head < headNum; head++)
            {
                // Per-head results and flags are reset before averaging, so values from an earlier
                // call never carry into this one.
                offset[head] = new OblelorPointD(0, 0);
                errorX[head] = false;
                errorY[head] = false;
                double xsum = 0;
                double ysum = 0;
                int cnt = 0;
                for (int i = 0; i < headPitch; i++)
                {
                    // Points whose X is exactly zero are left out of both the X and Y averages.
                    // Example with HeadPitch 3: head 2 reads bpos[6], bpos[7] and bpos[8]; X
                    // values 10, 0 and 12 give cnt 2 and mean X 11, and Y is averaged over the
                    // same two points.
                    if (bpos[head * headPitch + i].X != 0)
                    {
                        xsum += bpos[head * headPitch + i].X;
                        ysum += bpos[head * headPitch + i].Y;
                        cnt++;
                    }
                }
                // The head index is stored as X and the mean as Y, so each fit below is mean value
                // against head position.
                xgap.Add(new OblelorPointD(head, xsum / cnt));
                ygap.Add(new OblelorPointD(head, ysum / cnt));
            }
            for (int head = 0; head < headNum; head++)
            {
                Message += "Gap X" + head + " = " + xgap[head].ToString(4) + Environment.NewLine;
            }
            for (int head = 0; head < headNum; head++)
            {
                Message += "Gap Y" + head + " = " + ygap[head].ToString(4) + Environment.NewLine;
            }
            int skipCount;
            // skipCount is the number of heads left out of the line fit. It starts at zero, so the fewest
            // exclusions that pass are always preferred. At most HeadNum/2 - 1 heads can be left
            // out.
            for (skipCount = 0; skipCount < headNum / 2; skipCount++)
            {
                // Each subset of heads is a bit mask, where a set bit h means head h is left out.
                // Eight heads give 256 masks, and all of them are scanned on each skipCount pass.
                int maskCount = (int)Math.Pow(2, headNum);				// bit pattern
                // Starts at the largest double, so any passing mask can be kept whatever its
                // in-limit offset spread.
                double bestSpread = double.MaxValue;
                int bestMask = -1;
                for (int mask = 0; mask < maskCount; mask++)
                {
                    int excludedCount = 0;
                    for (int head = 0; head < headNum; head++)
                    {
                        // Counts the set bits. For example, mask 5 (binary 101) leaves out heads 0
                        // and 2, so it is only considered when skipCount is 2.
                        if (((mask >> head) & 1) == 1) excludedCount++;
                    }
                    // Only masks that exclude exactly skipCount heads are tried in this pass.
                    if (excludedCount != skipCount) { // 未選択のヘッドは↓の計算に含めない
                        continue;
                    }
                    List<OblelorPointD> xldata = new List<OblelorPointD>();
                    List<OblelorPointD> xrdata = new List<OblelorPointD>();
                    for (int head = 0; head < headNum; head++)
                    {
                        if (((mask >> head) & 1) == 0)
                        {
                            xldata.Add(xgap[head]);
                        }
                    }
                    double xa, xb;
                    // The outputs are used as slope and intercept of the line y = xa * x + xb,
                    // fitted through the mean X values of the kept heads.
                    RegressionLine.CreateSlope(xldata, out xa, out xb);

                    for (int head = 0; head < headNum; head++)
                    {
                        // The line is evaluated at every head, excluded ones included, so
                        // residuals are checked for all heads.
                        xrdata.Add(new OblelorPointD(xgap[head].X, xa * xgap[head].X + xb));
                    }
                    // When every head is over the limit, minOffset and maxOffset keep these seeds and the
                    // spread comes out as -2.
                    double minOffset = 1;
                    double maxOffset = -1;
                    int cntover = 0;
                    for (int head = 0; head < headNum; head++)
                    {
                        // Each head's residual overwrites offset[head].X during the search, which
                        // is why the winning mask is refitted afterwards. Only in-range residuals
                        // affect the spread.
                        offset[head].X = (xgap[head].Y - xrdata[head].Y);
                        if (-limit <= offset[head].X && offset[head].X <= limit)
                        {
                            if (offset[head].X < minOffset)
                            {
                                minOffset = offset[head].X;
                            }
                            if (maxOffset < offset[head].X)
                            {
                                maxOffset = offset[head].X;
                            }
                        }
                        else
                        {
                            cntover++;
                        }
                    }
                    // A mask passes when no more heads are out of range than it leaves out.
                    // Out-of-range heads are counted over all heads, so they need not be the
                    // excluded ones. A strictly smaller spread is needed to replace the best, so
                    // among equal spreads the lowest mask number wins.
                    if (cntover <= skipCount)
                    {
                        Message += "Passed, Offset Min = " + minOffset.ToString("0.0000") + ", Offset Max = " + maxOffset.ToString("0.0000") + Environment.NewLine;
                        if ((maxOffset - minOffset) < bestSpread)
                        {
                            bestSpread = maxOffset - minOffset;
                            bestMask = mask;
                        }
                    }
                }
                // The first skipCount that yields a passing mask wins. The line is then refitted with
                // that mask so offset[] holds its values, and the search stops.
                if (bestMask != -1)
                {
                    List<OblelorPointD> xldata = new List<OblelorPointD>();
                    List<OblelorPointD> xrdata = new List<OblelorPointD>();
                    for (int head = 0; head < headNum; head++)
                    {
                        if (((bestMask >> head) & 1) == 0)
                        {
                            xldata.Add(xgap[head]);
                        }
                    }
                    double xa, xb;
                    // Repeats the fit for the chosen mask because offset[] still holds the
                    // residuals of the last mask tried.
                    RegressionLine.CreateSlope(xldata, out xa, out xb);

                    for (int head = 0; head < headNum; head++)
                    {
                        xrdata.Add(new OblelorPointD(xgap[head].X, xa * xgap[head].X + xb));
                    }

                    for (int head = 0; head < headNum; head++)
                    {
                        offset[head].X = (xgap[head].Y - xrdata[head].Y);
                        Message += "Best Head Offset " + head + " = " + offset[head].X.ToString("0.0000");
                        if (-limit <= offset[head].X && offset[head].X <= limit)
                        {
                            Message += " ... OK" + Environment.NewLine;
                        }
                        else
                        {
                            Message += " ... NG" + Environment.NewLine;
                            // Flags a head whose residual from the chosen line still exceeds
                            // Limit. At most skipCount heads can be flagged, since the mask
                            // passed.
                            errorX[head] = true;
                        }
                    }
                    // Stops at the first skipCount that has a passing mask, which leaves skipCount
                    // below headNum / 2.
                    break;
                }
            }
            // skipCount equals headNum / 2 only when the loop ended without a break, that is, when
            // no exclusion count passed. The exception then skips the Y pass, and offset X keeps
            // the residuals of the last mask tried.
            if (skipCount == headNum / 2)
            {
                Message += "Many Head Offset X to adjust, Cannot Find Head Origin" + Environment.NewLine;
                throw new Exception("Many Head Offset to adjust, Cannot Find Head Origin");
            }
            // The Y correction repeats the X search independently on ygap and writes
            // offset[head].Y and errorY, so X and Y may leave out different heads.
            for (skipCount = 0; skipCount < headNum / 2; skipCount++)
            {
                int maskCount = (int)Math.Pow(2, headNum);  // bit pattern
                double bestSpread = double.MaxValue;
                int bestMask = -1;
                for (int mask = 0; mask < maskCount; mask++)
                {
                    int excludedCount = 0;
                    for (int head = 0; head < headNum; head++)
                    {
                        if (((mask >> head) & 1) == 1) excludedCount++;
                    }
                    if (excludedCount != skipCount)
                    { // 未選択のヘッドは↓の計算に含めない
                        continue;
                    }

                    List<OblelorPointD> yldata = new List<OblelorPointD>();
                    List<OblelorPointD> yrdata = new List<OblelorPointD>();
                    for (int head = 0; head < headNum; head++)
                    {
                        if (((mask >> head) & 1) == 0)
                        {
                            yldata.Add(ygap[head]);
                        }
                    }
                    double ya, yb;
                    RegressionLine.CreateSlope(yldata, out ya, out yb);

                    for (int head = 0; head < headNum; head++)
                    {
                        yrdata.Add(new OblelorPointD(ygap[head].X, ya * ygap[head].X + yb));
                    }

                    double minOffset = 1;
                    double maxOffset = -1;
                    int cntover = 0;
                    for (int head = 0; head < headNum; head++)
                    {
                        offset[head].Y = (ygap[head].Y - yrdata[head].Y);
                        if (-limit <= offset[head].Y && offset[head].Y <= limit)
                        {
                            if (offset[head].Y < minOffset)
                            {
                                minOffset = offset[head].Y;
                            }
                            if (maxOffset < offset[head].Y)
                            {
                                maxOffset = offset[head].Y;
                            }
                        }
                        else
                        {
                            cntover++;
                        }
                    }
                    if (cntover <= skipCount)
                    {
                        Message += "Passed, Offset Min = " + minOffset.ToString("0.0000") + ", Offset Max = " + maxOffset.ToString("0.0000") + Environment.NewLine;
                        if ((maxOffset - minOffset) < bestSpread)
                        {
                            bestSpread = maxOffset - minOffset;
                            bestMask = mask;

                        }
                    }
                }
                if (bestMask != -1)
                {
                    List<OblelorPointD> yldata = new List<OblelorPointD>();
                    List<OblelorPointD> yrdata = new List<OblelorPointD>();
                    for (int head = 0; head < headNum; head++)
                    {
                        if (((bestMask >> head) & 1) == 0)
                        {
                            yldata.Add(ygap[head]);
                        }
                    }
                    double ya, yb;
                    RegressionLine.CreateSlope(yldata, out ya, out yb);

                    for (int head = 0; head < headNum; head++)
                    {
                        yrdata.Add(new OblelorPointD(ygap[head].X, ya * ygap[head].X + yb));
                    }

                    for (int head = 0; head < headNum; head++)
                    {
                        offset[head].Y = (ygap[head].Y - yrdata[head].Y);
                        Message += "Best Head Offset " + head + " = " + offset[head].Y.ToString("0.0000");
                        if (-limit <= offset[head].Y && offset[head].Y <= limit)
                        {
                            Message += " ... OK" + Environment.NewLine;
                        }
                        else
                        {
                            Message += " ... NG" + Environment.NewLine;
                            errorY[head] = true;
                        }
                    }
                    break;
                }
            }
            // Uses the same failure rule as for X and is reached only after X has succeeded.
            if (skipCount == headNum / 2)
            {
                Message += "Many Head Offset Y to adjust, Cannot Find Head Origin" + Environment.NewLine;
                throw new Exception("Many Head Offset to adjust, Cannot Find Head Origin");
            }
        }
    }
}
