/*
 * Builds a four-level hierarchy of alignment corrections (one most-outer frame, a list of outer
 * frames, polygon "multi" regions inside each outer frame, and inner areas inside each multi
 * region) and computes corrected mark positions from the bottom up. Each Add call attaches to the
 * most recently added parent through the last list index, so registration runs
 * SetMostOuterAlignArea, then AddOuterAlignArea, AddMultiAlignArea and AddMarkPositions in that
 * nesting order. Inner alignments are calculated as soon as their marks are registered. Each
 * higher level takes its four marks through getCornerResults from the alignments one level down.
 * Multi and outer alignments only get their marks inside GetMultiAlignResult and
 * GetOuterAlignResult, so those are called before the level above them is read.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using System.Text;

namespace Oblelor.Alignment
{
    public class OverlayAlignFunction
    {
        /// <summary>
        /// Selects the alignment class created for a level: RECTANGLE creates AreaAlignment,
        /// TRAPEZOID creates LinearAlignment.
        /// </summary>
        public enum AlignType
        {
            RECTANGLE,
            TRAPEZOID
        }

        /// <summary>
        /// The modes are read only when an alignment object is created, so they must be set before
        /// the matching Set or Add call; later changes do not affect objects already created.
        /// InnerAlignMode applies to the per-area alignments, and OuterAlignMode applies to the
        /// most-outer, outer and multi levels.
        /// </summary>
        public AlignType InnerAlignMode = AlignType.TRAPEZOID;
        public AlignType OuterAlignMode = AlignType.TRAPEZOID;
        /// <summary>
        /// Assigned only to the inner alignments, at registration in AddMarkPositions.
        /// </summary>
        public OblelorPointD AlignScale = new OblelorPointD(1.0, 1.0);

        /// <summary>
        /// Passed to every Calculate call at every level.
        /// </summary>
        private OblelorPointD plotOrigin = null;

        //最外枠アライメント
        private OblelorRegionD mostOuterAlignArea = new OblelorRegionD();
        /// <summary>
        /// Stays null until SetMostOuterAlignArea runs, so GetMostOuterAlignResult throws a
        /// NullReferenceException if it is called first.
        /// </summary>
        private AlignMethod mostOuterAlign = null;

        //外枠アライメント
        private List<OblelorRegionD> outerAlignArea = new List<OblelorRegionD>();
        /// <summary>
        /// Kept index-parallel with outerAlignArea and with the first index of the multi and inner
        /// lists below.
        /// </summary>
        private List<AlignMethod> outerAlign = new List<AlignMethod>();

        //内枠連続アライメント
        private List<List<OblelorRegionD>> multiAlignArea = new List<List<OblelorRegionD>>();
        /// <summary>
        /// Indexed [outer number][multi number].
        /// </summary>
        private List<List<AlignMethod>> multiAlign = new List<List<AlignMethod>>();

        //内枠アライメント
        private List<List<List<OblelorRegionD>>> alignArea = new List<List<List<OblelorRegionD>>>();
        /// <summary>
        /// Indexed [outer][multi][registration order]; the last index follows the order of
        /// registration, not the grid position, which arrayedAlign records instead.
        /// </summary>
        private List<List<List<AlignMethod>>> align = new List<List<List<AlignMethod>>>();

        //配列アライメント
        private AlignMethod[,] arrayedAlign = new AlignMethod[200, 200];

        public OverlayAlignFunction(OblelorPointD org)
        {
            plotOrigin = new OblelorPointD(org);
        }

        /// <summary>
        /// 最外枠のアライメント情報追加する
        /// </summary>
        /// <param name="area">マーク位置</param>
        public void SetMostOuterAlignArea(OblelorRegionD area)
        {
            // Replaces any previous most-outer alignment, so only one most-outer frame exists at a
            // time.
            if (OuterAlignMode == AlignType.RECTANGLE)
                mostOuterAlign = new AreaAlignment();
            else
                mostOuterAlign = new LinearAlignment();

            mostOuterAlignArea = new OblelorRegionD();
            mostOuterAlignArea.Min.X = area.Min.X;
            mostOuterAlignArea.Min.Y = area.Min.Y;
            mostOuterAlignArea.Max.X = area.Max.X;
            mostOuterAlignArea.Max.Y = area.Max.Y;
        }

        /// <summary>
        /// 外枠のアライメント情報追加する
        /// </summary>
        public void AddOuterAlignArea(OblelorRegionD area)
        {
            // Adds empty multi and inner containers at the same index, so the four nested lists
            // always have one entry per outer frame.
            outerAlignArea.Add(new OblelorRegionD(area));
            if (OuterAlignMode == AlignType.RECTANGLE)
                outerAlign.Add(new AreaAlignment());
            else
                outerAlign.Add(new LinearAlignment());
            multiAlignArea.Add(new List<OblelorRegionD>());
            multiAlign.Add(new List<AlignMethod>());
            alignArea.Add(new List<List<OblelorRegionD>>());
            align.Add(new List<List<AlignMethod>>());
        }

        /// <summary>
        /// 多角形アライメント情報追加する
        /// </summary>
        public void AddMultiAlignArea(OblelorRegionD area)
        {
            // Attaches to the last outer frame; calling this before any AddOuterAlignArea gives
            // index -1 and throws.
            int outer_count = multiAlignArea.Count - 1;
            multiAlignArea[outer_count].Add(new OblelorRegionD(area));
            if (OuterAlignMode == AlignType.RECTANGLE)
                multiAlign[outer_count].Add(new AreaAlignment());
            else
                multiAlign[outer_count].Add(new LinearAlignment());

            //多角形アライメントを回していく
            alignArea[outer_count].Add(new List<OblelorRegionD>());
            align[outer_count].Add(new List<AlignMethod>());
        }


        /// <summary>
        /// 多角形アライメントにマークを追加する
        /// </summary>
        /// <param name="align_area"></param>
        /// <param name="positions"></param>
        /// <param name="results"></param>
        /// <param name="center"></param>
        /// <param name="scale_results"></param>
        public void AddMarkPositions(OblelorRegionD[,] align_area, OblelorPointD[,][,] positions, MarkResults[,][,] results, OblelorPointD[,] center,OblelorPointD[,] scale_results)
        {
            // Registers under the last outer frame and its last multi region, so AddMultiAlignArea
            // must have run for that outer frame.
            int outer_count = alignArea.Count - 1;
            int multi_count = alignArea[outer_count].Count - 1;
            OblelorRegionD multi = multiAlignArea[outer_count][multi_count];

            // align_area, positions, results, center and scale_results share the same [row, col]
            // grid. A cell is kept only if its area lies fully inside the multi region, with edges
            // included: for a multi region of X 0..100, an area of X 90..110 is skipped, and an
            // area of X 50..100 is kept.
            for (int row = 0; row < align_area.GetLength(0); row++)
            {
                for (int col = 0; col < align_area.GetLength(1); col++)
                {
                    if (align_area[row, col] == null)
                        continue; //全域ではないアライメント

                    //割付領域が多角形領域範囲に入っているかチェック
                    //入っていなければ無視
                    if (align_area[row, col].Min.X < multi.Min.X || multi.Max.X < align_area[row, col].Max.X
                        || align_area[row, col].Min.Y < multi.Min.Y || multi.Max.Y < align_area[row, col].Max.Y)
                        continue;

                    //割付領域登録
                    alignArea[outer_count][multi_count].Add(new OblelorRegionD(align_area[row, col]));

                    //内枠アライメント登録
                    if (InnerAlignMode == AlignType.RECTANGLE)
                        align[outer_count][multi_count].Add(new AreaAlignment());
                    else
                        align[outer_count][multi_count].Add(new LinearAlignment());
                    // c is the index of the alignment just added, since the area and alignment
                    // lists grow together.
                    int c = alignArea[outer_count][multi_count].Count - 1;
                    align[outer_count][multi_count][c].AlignScale = new OblelorPointD(AlignScale);
                    // positions[row, col] is itself a 2-D array holding that area's mark
                    // positions.
                    align[outer_count][multi_count][c].SetMarks(positions[row, col], center[row, col]);

                    // The fixed 200x200 table limits row and column to 0..199; a larger index
                    // throws.
                    if (arrayedAlign.GetLength(0) <= row || arrayedAlign.GetLength(1) <= col)
                        throw new Exception("Alignment Row or Column Count is Overflow, Row = " + row + ", Column = " + col);

                    // A later registration at the same row and column replaces the earlier entry
                    // in this table, but both stay in the nested lists.
                    arrayedAlign[row, col] = align[outer_count][multi_count][c];
                    align[outer_count][multi_count][c].SetResults(results[row, col]);

                    // Calculated right away, so CreatedScale is available for scale_results, and
                    // the corner data is ready for getCornerResults in GetMultiAlignResult.
                    align[outer_count][multi_count][c].Calculate(plotOrigin);
                    scale_results[row, col] = new OblelorPointD(align[outer_count][multi_count][c].CreatedScale);

                }
            }
        }

        /// <summary>
        /// 多角形部分のマーク座標取得
        /// </summary>
        public void GetMultiAlignResult(int outer_no, int multi_no, out OblelorPointD[,] mark_positions, out OblelorPointD[,] mark_results)
        {
            // Builds a grid from every edge of the inner areas plus the multi region's own edges,
            // corrects the grid points inside inner areas with those areas' alignments, and
            // corrects the rest with the multi alignment.
            OblelorRegionD multi = multiAlignArea[outer_no][multi_no];
            AlignMethod multi_align = multiAlign[outer_no][multi_no];
            List<OblelorRegionD> align_area = alignArea[outer_no][multi_no];
            List<AlignMethod> alignL = align[outer_no][multi_no];

            List<double> X = new List<double>();
            List<double> Y = new List<double>();

            for (int i = 0; i < align_area.Count; i++)
            {
                X.Add(align_area[i].Min.X);
                X.Add(align_area[i].Max.X);
                Y.Add(align_area[i].Min.Y);
                Y.Add(align_area[i].Max.Y);
            }
            X.Add(multi.Min.X); X.Add(multi.Max.X);
            Y.Add(multi.Min.Y); Y.Add(multi.Max.Y);
            // Example: inner areas X 0..50 and 50..100 in a multi region X 0..100 give X =
            // 0,0,50,50,100,100 after sorting; removing duplicates leaves 0,50,100.
            X.Sort();
            Y.Sort();

            //重複削除
            for (int i = 0; i < X.Count - 1;)
            {
                // Compares neighbours after rounding to 4 decimals and drops the later value,
                // keeping the first; i advances only when no value was removed, so runs of three
                // or more equal values collapse fully.
                if (Math.Round(X[i], 4) == Math.Round(X[i + 1], 4))
                    X.RemoveAt(i + 1);
                else
                    i++;
            }

            for (int i = 0; i < Y.Count - 1;)
            {
                if (Math.Round(Y[i], 4) == Math.Round(Y[i + 1], 4))
                    Y.RemoveAt(i + 1);
                else
                    i++;
            }

            //座標生成
            mark_positions = new OblelorPointD[Y.Count, X.Count];
            // Rows follow Y and columns follow X, so mark_positions[i, j] is (X[j], Y[i]).
            mark_results = new OblelorPointD[Y.Count, X.Count];
            for (int i = 0; i < Y.Count; i++)
            {
                for (int j = 0; j < X.Count; j++)
                {
                    mark_positions[i, j] = new OblelorPointD(X[j], Y[i]);
                }
            }


            //内枠アライメント
            for (int i = 0; i < alignL.Count; i++)
            {
                // The area edges and grid points are rounded the same way, so grid values taken
                // from these edges match exactly.
                double min_x = Math.Round(align_area[i].Min.X, 4);
                double min_y = Math.Round(align_area[i].Min.Y, 4);
                double max_x = Math.Round(align_area[i].Max.X, 4);
                double max_y = Math.Round(align_area[i].Max.Y, 4);

                for (int row = 0; row < mark_positions.GetLength(0); row++)
                {
                    for (int col = 0; col < mark_positions.GetLength(1); col++)
                    {
                        // A point on a border shared by two areas is written again by each later
                        // area, so the last area in registration order wins.
                        double xx = Math.Round(mark_positions[row, col].X, 4);
                        double yy = Math.Round(mark_positions[row, col].Y, 4);

                        //全て丸め誤差を含まないように丸めで比較
                        if (min_x <= xx && xx <= max_x && min_y <= yy && yy <= max_y)
                            mark_results[row, col] = alignL[i].CreateCorrectedMarkPosition(new OblelorPointD(xx, yy));
                    }
                }
            }


            //多角形外枠アライメント
            OblelorPointD[,] pos = new OblelorPointD[2, 2];
            MarkResults[,] res = new MarkResults[2, 2];
            // Picks the outermost corner marks of all inner alignments as the multi region's four
            // marks; an empty inner list makes alg[0] throw there.
            getCornerResults(alignL, pos, res);

            multi_align.SetMarks(pos, null);
            multi_align.SetResults(res);
            multi_align.Calculate(plotOrigin);

            // Grid points outside every inner area are still null here; for example, a multi
            // region reaching Y 60 over inner areas ending at Y 50 leaves the Y=60 row for the
            // multi alignment.
            for (int row = 0; row < mark_positions.GetLength(0); row++)
            {
                for (int col = 0; col < mark_positions.GetLength(1); col++)
                {
                    if (mark_results[row, col] == null)
                        mark_results[row, col] = multi_align.CreateCorrectedMarkPosition(mark_positions[row, col]);
                }
            }
        }

        /// <summary>
        /// 外枠のアライメント結果取得
        /// </summary>
        /// <param name="outer_no"></param>
        /// <param name="mark_positions"></param>
        /// <param name="mark_results"></param>
        public void GetOuterAlignResult(int outer_no, out OblelorPointD[,] mark_positions, out OblelorPointD[,] mark_results)
        {
            //アライメント準備
            OblelorPointD[,] pos = new OblelorPointD[2, 2];
            MarkResults[,] res = new MarkResults[2, 2];
            // Uses the multi alignments of this outer frame, which get their marks only in
            // GetMultiAlignResult.
            getCornerResults(multiAlign[outer_no], pos, res);

            outerAlign[outer_no].SetMarks(pos, null);
            outerAlign[outer_no].SetResults(res);
            outerAlign[outer_no].Calculate(plotOrigin);

            //マーカー位置作成
            mark_positions = new OblelorPointD[2, 2];
            mark_results = new OblelorPointD[2, 2];
            // Index [0, *] holds the Min.Y corners and [*, 0] the Min.X corners, matching the
            // quadrant layout that getCornerResults fills.
            mark_positions[0, 0] = new OblelorPointD(outerAlignArea[outer_no].Min.X, outerAlignArea[outer_no].Min.Y);
            mark_positions[0, 1] = new OblelorPointD(outerAlignArea[outer_no].Max.X, outerAlignArea[outer_no].Min.Y);
            mark_positions[1, 0] = new OblelorPointD(outerAlignArea[outer_no].Min.X, outerAlignArea[outer_no].Max.Y);
            mark_positions[1, 1] = new OblelorPointD(outerAlignArea[outer_no].Max.X, outerAlignArea[outer_no].Max.Y);

            //補正値算出
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    mark_results[i, j] = outerAlign[outer_no].CreateCorrectedMarkPosition(mark_positions[i, j]);
                }
            }
        }

        /// <summary>
        /// 最外枠のアライメント結果取得
        /// </summary>
        /// <param name="mark_positions"></param>
        /// <param name="mark_results"></param>
        public void GetMostOuterAlignResult(out OblelorPointD[,] mark_positions, out OblelorPointD[,] mark_results)
        {
            //アライメント準備
            OblelorPointD[,] pos = new OblelorPointD[2, 2];
            MarkResults[,] res = new MarkResults[2, 2];
            // Uses every outer alignment, which get their marks only in GetOuterAlignResult, so
            // each outer frame is processed first.
            getCornerResults(outerAlign, pos, res);

            mostOuterAlign.SetMarks(pos, null);
            mostOuterAlign.SetResults(res);
            mostOuterAlign.Calculate(plotOrigin);

            //マーカー位置作成
            mark_positions = new OblelorPointD[2, 2];
            mark_results = new OblelorPointD[2, 2];
            mark_positions[0, 0] = new OblelorPointD(mostOuterAlignArea.Min.X, mostOuterAlignArea.Min.Y);
            mark_positions[0, 1] = new OblelorPointD(mostOuterAlignArea.Max.X, mostOuterAlignArea.Min.Y);
            mark_positions[1, 0] = new OblelorPointD(mostOuterAlignArea.Min.X, mostOuterAlignArea.Max.Y);
            mark_positions[1, 1] = new OblelorPointD(mostOuterAlignArea.Max.X, mostOuterAlignArea.Max.Y);

            //補正値算出
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    mark_results[i, j] = mostOuterAlign.CreateCorrectedMarkPosition(mark_positions[i, j]);
                }
            }
        }

        /// <summary>
        /// アライメント結果を追加する
        /// </summary>
        /// <param name="results"></param>
        public void GetCalculatedResults(AlignResults results)
        {
            // Scans the whole table row by row and passes each filled cell with its row and
            // column.
            for (int i = 0; i < arrayedAlign.GetLength(0); i++)
            {
                for (int j = 0; j < arrayedAlign.GetLength(1); j++)
                {
                    if (arrayedAlign[i, j] != null)
                        results.Add(i, j, arrayedAlign[i, j]);
                }
            }
        }



        /// <summary>
        /// 補正値計算の過程を取得
        /// </summary>
        public string Messages
        {
            get
            {
                // Lists outer, multi and inner messages nested by index; the most-outer alignment
                // is not included.
                StringBuilder str = new StringBuilder();

                for (int i = 0; i < outerAlign.Count; i++)
                {
                    str.AppendLine("=> Outer No = " + i);

                    str.AppendLine(outerAlign[i].Messages);
                    for (int j = 0; j < multiAlign[i].Count; j++)
                    {
                        str.AppendLine("==> Multi No = " + j);
                        str.AppendLine(multiAlign[i][j].Messages);
                        for (int r = 0; r < align[i][j].Count; r++)
                        {
                            str.AppendLine("===> Align No = " + r);
                            str.AppendLine(align[i][j][r].Messages);
                        }
                    }
                }

                return str.ToString();
            }
        }

        /// <summary>
        /// 補正前座標に対する変化量を取得する
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public OblelorPointD GetCreatedOffset(int i)
        {
            // Returns the CreatedOffset of outer frame i; i must be a valid outer index.
            return outerAlign[i].CreatedOffset;
        }

        /// <summary>
        /// 外枠座標取得
        /// </summary>
        /// <param name="alg"></param>
        /// <param name="pos"></param>
        /// <param name="result"></param>
        private void getCornerResults(List<AlignMethod> alg, OblelorPointD[,] pos, MarkResults[,] result)
        {
            //まず枠の中心位置を求める
            OblelorRegionD center_pos = new OblelorRegionD(alg[0].GetData(0, 0), alg[0].GetData(0, 0));
            // Finds the bounding box of the four GetData corners of every alignment in alg and
            // uses its midpoint as the center.
            for (int k = 0; k < alg.Count; k++)
            {
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        OblelorPointD p = alg[k].GetData(i, j);
                        center_pos.Min.X = Math.Min(center_pos.Min.X, p.X);
                        center_pos.Min.Y = Math.Min(center_pos.Min.Y, p.Y);
                        center_pos.Max.X = Math.Max(center_pos.Max.X, p.X);
                        center_pos.Max.Y = Math.Max(center_pos.Max.Y, p.Y);
                    }
                }
            }
            OblelorPointD center = new OblelorPointD((center_pos.Min.X + center_pos.Max.X) / 2, (center_pos.Min.Y + center_pos.Max.Y) / 2);

            //中心から遠いマークで割り出す
            double[,] min_length = new double[2, 2];

            // p1, res and p2 refer to the caller's arrays and the local distance table, so writes
            // through them fill pos and result directly.
            OblelorPointD[,] p1 = pos;
            MarkResults[,] res = result;
            double[,] p2 = min_length;
            for (int k = 0; k < alg.Count; k++)
            {
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        OblelorPointD p = alg[k].GetData(i, j);
                        double xx = p.X - center.X;
                        double yy = p.Y - center.Y;
                        double len = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy, 2));

                        int x, y;
                        // Negative X offsets go to column 0 and negative Y offsets to row 0; a
                        // point exactly on a center line goes to index 1. For example, with center
                        // (50, 30), the point (0, 0) gives offsets -50 and -30, goes to [0, 0],
                        // and has length sqrt(3400) ≈ 58.3.
                        if (xx < 0 && yy < 0)
                        {
                            x = 0; y = 0;
                        }
                        else if (xx < 0 && 0 <= yy)
                        {
                            x = 0; y = 1;
                        }
                        else if (0 <= xx && yy < 0)
                        {
                            x = 1; y = 0;
                        }
                        else
                        {
                            x = 1; y = 1;
                        }

                        // Each quadrant keeps the mark farthest from the center, together with
                        // that mark's own result only; a quadrant that gets no point stays null.
                        if ((p1[y, x] == null)
                            ||
                            (p2[y, x] < len))
                        {
                            p1[y, x] = p;
                            res[y, x] = new MarkResults();
                            res[y, x].Add(alg[k].GetResult(i, j));
                            p2[y, x] = len;
                        }
                    }
                }
            }
        }
    }
}
