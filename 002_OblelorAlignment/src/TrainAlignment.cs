/*
 * Computes a corrected alignment frame from a grid of nominal mark positions and their measured
 * results, then maps points through that frame. Callers run SetMarks to store the nominal grid in
 * orgData, then SetResults to store the first measured result of each cell in orgResult with the
 * same dimensions, then Calculate. Calculate fits lines through the measured rows with
 * createSlopeWithNoOutlier, builds a small nominal frame modData and its rotated, shifted and
 * scaled counterpart modResult, and sets Status to OK. CreateCorrectedMarkPosition then finds
 * where a point lies inside the modData quadrilateral and returns the same relative position
 * inside modResult. SetMarks, SetResults and Calculate each set Status to NG first, so only a
 * Calculate that runs to its end leaves it OK, while Messages collects a text log from SetResults
 * onward.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment {
    public class TrainAlignment : AlignMethod {

        public TrainAlignment() { }
        public TrainAlignment(TrainAlignment alg) : base(alg) { }

        /// <summary>
        /// The grid size stored here is the size SetResults must match; null cells stay null, and
        /// every other cell gets a new OblelorPointD built from the caller's point.
        /// </summary>
        public override void SetMarks(OblelorPointD[,] marks, OblelorPointD center) {

            // Status drops to NG so that an OK from an earlier Calculate is not reported against
            // the new grid.
            this.Status = AlignStatus.NG;
            int ix_count = marks.GetLength(0);
            int iy_count = marks.GetLength(1);

            this.orgData = null;
            this.orgData = new OblelorPointD[ix_count, iy_count];

            for (int ix = 0; ix < ix_count; ix++) {
                for (int iy = 0; iy < iy_count; iy++) {
                    if (marks[ix, iy] != null) {
                        this.orgData[ix, iy] = new OblelorPointD(marks[ix, iy]);
                    }
                }
            }
        }
        /// <summary>
        /// SetMarks must run first, otherwise this throws; it also throws when either dimension
        /// differs from orgData or when any cell is null. An empty cell leaves its orgResult entry
        /// null, which Calculate counts as a missing mark, and a non-empty cell keeps only element
        /// 0. Messages is cleared here, so each result set starts a fresh log.
        /// </summary>
        public override void SetResults(MarkResults[,] marks) {

            this.Status = AlignStatus.NG;
            this.Messages = "";

            if (this.orgData == null) {
                throw new Exception("Alignment Mark is not Found");
            }

            if (this.orgData.GetLength(0) != marks.GetLength(0) || this.orgData.GetLength(1) != marks.GetLength(1)) {
                throw new Exception("Wrong Count of Alignment Result, Data = " + this.orgData.GetLength(0) + " x " + this.orgData.GetLength(1)
                                                                    + ", Result = " + marks.GetLength(0) + " x " + marks.GetLength(1));
            }

            int ix_count = this.orgData.GetLength(0);
            int iy_count = this.orgData.GetLength(1);

            // orgResult is replaced before the loop runs, so a throw partway leaves a partly
            // filled grid behind while Status stays NG.
            this.orgResult = new MarkResult[ix_count, iy_count];

            for (int ix = 0; ix < ix_count; ix++) {
                for (int iy = 0; iy < iy_count; iy++) {
                    if (marks[ix, iy] == null) {
                        throw new Exception("Mark[" + ix + ", " + iy + "] is not Found");
                    }
                    else if (marks[ix, iy].Count != 0) {
                        orgResult[ix, iy] = new MarkResult(marks[ix, iy][0]);
                    }
                }
            }
        }
        /// <summary>
        /// SetMarks and SetResults must run first. The method takes one of two branches by
        /// JudgeIgnore. A throw at any step leaves Status NG and keeps Messages up to the point of
        /// failure.
        /// </summary>
        public override void Calculate(OblelorPointD org) {

            this.Status = AlignStatus.NG;

            // 입력된 Mark Data/Result.
            for (int ix = 0; ix < this.orgData.GetLength(0); ix++) {
                for (int iy = 0; iy < this.orgData.GetLength(1); iy++) {
                    Messages += "Data[" + ix + ", " + iy + "] = " + this.orgData[ix, iy].ToString(4) + Environment.NewLine;
                }

            }

            // Result 개수 계산.
            int[] ix_result_count = new int[this.orgResult.GetLength(0)];

            for (int ix = 0; ix < this.orgResult.GetLength(0); ix++) {
                for (int iy = 0; iy < this.orgResult.GetLength(1); iy++) {
                    if (this.orgResult[ix, iy] != null) {
                        Messages += "Result[" + ix + ", " + iy + "] = " + this.orgResult[ix, iy].ToString() + Environment.NewLine;
                        ix_result_count[ix]++;
                    }
                    else {
                        Messages += "Result[" + ix + ", " + iy + "] = null" + Environment.NewLine;
                    }
                }
            }

            for (int ix = 0; ix < this.orgResult.GetLength(0); ix++) {
                // Each row ix needs at least two found marks, and rows 0 and 1 need two before the
                // last column to fit a line, for example a 2x4 grid with results at [0,1] and [0,2]
                // passes for row 0.
                if (ix_result_count[ix] - (ix < 2 && this.orgResult[ix, this.orgResult.GetLength(1) - 1] != null ? 1 : 0) < 2) {
                    throw new Exception("Cannot Create Slope, Result Count[" + ix + ", n] = " + ix_result_count[ix]);
                }
            }

            // Calculate Scale..
            if (ScaleType == ScaleMode.FIX) {
                Messages += "Scale Mode = FIX" + Environment.NewLine;
            }
            else {
                throw new Exception("Bad Scale Mode(" + ScaleType.ToString() + "), Cannot Calculate with Train Alignment");
            }

            // The scale is taken straight from AlignScale and is never measured. CreatedScales
            // (sized with the error data below) holds the same value for every cell.
            this.CreatedScale = new OblelorPointD(AlignScale);
            Messages += "Alignment Scale = " + CreatedScale.ToString(7) + Environment.NewLine;
            Messages += "Alignment Offset = " + AlignOffset.X.ToString("F4") + ", " + AlignOffset.Y.ToString("F4") + Environment.NewLine;
            Messages += "Align Region = " + AlignRegion.ToString(4) + Environment.NewLine;

            // Calculate Offset
            if (JudgeIgnore) {

                // With JudgeIgnore the frame is the four corners of AlignRegion: row 0 at Min.Y,
                // row 1 at Max.Y, column 0 at Min.X and column 1 at Max.X. modResult starts at the
                // same corners and is then rotated and shifted.
                this.modData = new OblelorPointD[2, 2];
                this.modData[0, 0] = new OblelorPointD(AlignRegion.Min.X, AlignRegion.Min.Y);
                this.modData[0, 1] = new OblelorPointD(AlignRegion.Max.X, AlignRegion.Min.Y);
                this.modData[1, 0] = new OblelorPointD(AlignRegion.Min.X, AlignRegion.Max.Y);
                this.modData[1, 1] = new OblelorPointD(AlignRegion.Max.X, AlignRegion.Max.Y);
                this.modResult = new MarkResult[2, 2];
                for (int i = 0; i < 2; i++) {
                    for (int j = 0; j < 2; j++) {
                        this.modResult[i, j] = new MarkResult(modData[i, j].X, modData[i, j].Y, 1.0d, 0.0d, 0.0d, MarkResult.AlignType.FlowAlign);
                    }
                }

                // X-Y
                double _x1;
                double _y1;
                double _x2;
                double _y2;
                List<OblelorPointD> _lines = new List<OblelorPointD>();
                // The found row 0 results, excluding the last column, give one Y-of-X line, and
                // row 1 gives the second; their slopes and intercepts are then averaged.
                for (int ii = 0; ii < this.orgResult.GetLength(1) - 1; ii++) {
                    if (orgResult[0, ii] != null) {
                        _lines.Add(new OblelorPointD(this.orgResult[0, ii].X, this.orgResult[0, ii].Y));
                    }
                }
                this.createSlopeWithNoOutlier(_lines, out _x1, out _y1);
                _lines.Clear();

                for (int ii = 0; ii < this.orgResult.GetLength(1) - 1; ii++) {
                    if (orgResult[1, ii] != null) {
                        _lines.Add(new OblelorPointD(this.orgResult[1, ii].X, this.orgResult[1, ii].Y));
                    }
                }
                this.createSlopeWithNoOutlier(_lines, out _x2, out _y2);

                double slope = (_x1 + _x2) / 2;
                double intercept = (_y1 + _y2) / 2;
                // Only Y is offset: it is the averaged line's Y at the region's center X minus the
                // region's center Y. Example: region (0,0)-(100,20) with slope 0 and intercept
                // 10.05 gives an offset Y of 10.05 - 10 = 0.05.
                this.CreatedOffset.SetXY(0, slope * (modResult[0, 0].X + modResult[0, 1].X) / 2 + intercept - (modResult[0, 0].Y + modResult[1, 0].Y) / 2);

                Messages += "Slope(Right) = " + slope.ToString("F8") + Environment.NewLine;
                Messages += "Intercept(Right) = " + intercept.ToString("F4") + Environment.NewLine;
                Messages += "Created Offset(Right) = " + CreatedOffset.ToString(4) + Environment.NewLine;

                // Each corner is scaled about the region center by CreatedScale, rotated by
                // atan(slope) and raised by the offset Y; X gets no offset.
                double _angle = Math.Atan(slope);
                OblelorPointD _ctr = new OblelorPointD((modResult[0, 0].X + modResult[0, 1].X) / 2, (modResult[0, 0].Y + modResult[1, 0].Y) / 2);

                for (int ix = 0; ix < 2; ix++) {
                    for (int iy = 0; iy < 2; iy++) {
                        double _x = (modResult[ix, iy].X - _ctr.X) * this.CreatedScale.X;
                        double _y = (modResult[ix, iy].Y - _ctr.Y) * this.CreatedScale.Y;

                        modResult[ix, iy].X = _x * Math.Cos(_angle) - _y * Math.Sin(_angle) + _ctr.X;
                        modResult[ix, iy].Y = _x * Math.Sin(_angle) + _y * Math.Cos(_angle) + _ctr.Y + this.CreatedOffset.Y;
                    }
                }

            }
            else if (!JudgeIgnore ) {

                // Pre-defined Data.
                double offset = 0.2;
                // Without JudgeIgnore the frame has three columns: region Min.X, mid_x - 0.2 and
                // mid_x, where mid_x is the nominal X of row 0's last-column mark. Its two rows
                // sit at region Min.Y and Max.Y.
                modData = new OblelorPointD[2, 3];
                double mid_x = orgData[0, orgData.GetLength(1) - 1].X;
                modData[0, 0] = new OblelorPointD(AlignRegion.Min.X, AlignRegion.Min.Y);
                modData[0, 1] = new OblelorPointD(mid_x - offset, AlignRegion.Min.Y);
                modData[0, 2] = new OblelorPointD(mid_x, AlignRegion.Min.Y);
                modData[1, 0] = new OblelorPointD(AlignRegion.Min.X, AlignRegion.Max.Y);
                modData[1, 1] = new OblelorPointD(mid_x - offset, AlignRegion.Max.Y);
                modData[1, 2] = new OblelorPointD(mid_x, AlignRegion.Max.Y);

                int _mark_count = 0;
                this.CreatedOffset.SetXY(0, 0);

                // The offset is the mean displacement (result minus nominal) over the last-column
                // marks that were found. Example: displacements (0.01, 0.02) and (0.03, 0.04) give
                // an offset of (0.02, 0.03).
                for (int ix = 0; ix < this.orgResult.GetLength(0); ix++) {
                    if (orgResult[ix, this.orgResult.GetLength(1) - 1] != null) {
                        this.CreatedOffset.X += orgResult[ix, this.orgResult.GetLength(1) - 1].X - orgData[ix, this.orgResult.GetLength(1) - 1].X;
                        this.CreatedOffset.Y += orgResult[ix, this.orgResult.GetLength(1) - 1].Y - orgData[ix, this.orgResult.GetLength(1) - 1].Y;
                        _mark_count++;
                    }
                }

                // At least two last-column marks are needed. The sum is divided by _mark_count.
                if (_mark_count < 2) {
                    throw new Exception("Bad Mark Count by Exposure, Count = " + _mark_count);
                }

                this.CreatedOffset.X /= _mark_count;
                this.CreatedOffset.Y /= _mark_count;

                Messages += "Created Offset(Right) = " + this.CreatedOffset.ToString(4) + Environment.NewLine;

                this.modResult = new MarkResult[2, 3];
                for (int i = 0; i < 2; i++) {
                    for (int j = 0; j < 3; j++) {
                        // Every frame point starts at its nominal position shifted by that mean
                        // offset, before the rotations below.
                        this.modResult[i, j] = new MarkResult(modData[i, j].X + CreatedOffset.X, modData[i, j].Y + CreatedOffset.Y, 1.0d, 0.0d, 0.0d, MarkResult.AlignType.FlowAlign);
                    }
                }


                double _x;
                double _y;

                // Right-X
                List<OblelorPointD> _lines = new List<OblelorPointD>();
                // X and Y are swapped, so the fit gives X as a function of Y; for a near-vertical
                // column of marks this slope stays small. Its negation becomes the right-hand
                // rotation angle.
                for (int ix = 0; ix < this.orgResult.GetLength(0); ix++) {
                    if (orgResult[ix, this.orgResult.GetLength(1) - 1] != null) {
                        _lines.Add(new OblelorPointD(this.orgResult[ix, this.orgResult.GetLength(1) - 1].Y, this.orgResult[ix, this.orgResult.GetLength(1) - 1].X));
                    }
                }

                this.createSlopeWithNoOutlier(_lines, out _x, out _y);


                double angle = Math.Atan(-_x);
                // Column 2 turns about its own midpoint; ctr is read before the rotation, and this
                // column is not scaled.
                OblelorPointD ctr = new OblelorPointD(modResult[0, 2].X, (modResult[0, 2].Y + modResult[1, 2].Y) / 2);

                Messages += "Slope & Intercept(Right) = " + (-_x).ToString("F8") + ", " + _y.ToString("F4") + Environment.NewLine;

                {
                    double _ax = modResult[0, 2].X - ctr.X;
                    double _ay = modResult[0, 2].Y - ctr.Y;
                    modResult[0, 2].X = _ax * Math.Cos(angle) - _ay * Math.Sin(angle) + ctr.X;
                    modResult[0, 2].Y = _ax * Math.Sin(angle) + _ay * Math.Cos(angle) + ctr.Y;

                    double _bx = modResult[1, 2].X - ctr.X;
                    double _by = modResult[1, 2].Y - ctr.Y;
                    modResult[1, 2].X = _bx * Math.Cos(angle) - _by * Math.Sin(angle) + ctr.X;
                    modResult[1, 2].Y = _bx * Math.Sin(angle) + _by * Math.Cos(angle) + ctr.Y;
                }

                // Left
                double x1;
                double y1;
                double x2;
                double y2;

                _lines.Clear();
                // The found row 0 and row 1 results, excluding the last column, are fitted as Y of
                // X, as in the JudgeIgnore branch.
                for (int ii = 0; ii < this.orgResult.GetLength(1) - 1; ii++) {
                    if (orgResult[0, ii] != null) {
                        _lines.Add(new OblelorPointD(this.orgResult[0, ii].X, this.orgResult[0, ii].Y));
                    }
                }
                this.createSlopeWithNoOutlier(_lines, out x1, out y1);

                _lines.Clear();
                for (int ii = 0; ii < this.orgResult.GetLength(1) - 1; ii++) {
                    if (orgResult[1, ii] != null) {
                        _lines.Add(new OblelorPointD(this.orgResult[1, ii].X, this.orgResult[1, ii].Y));
                    }
                }
                this.createSlopeWithNoOutlier(_lines, out x2, out y2);

                // The left slope counts the negated right slope twice against each row slope.
                // Example: -_x = 0.002, x1 = 0.001 and x2 = 0.003 give (0.004 + 0.004) / 4 =
                // 0.002. The intercept is the plain mean of the two row intercepts.
                double x_l = (-_x * 2 + x1 + x2) / 4;
                double y_l = (y1 + y2) / 2;

                double angle_l = Math.Atan(x_l);
                OblelorPointD ctr2 = new OblelorPointD(modResult[0, 1].X, (modResult[0, 1].Y + modResult[1, 1].Y) / 2);

                // dy is the left line's Y at column 1's X minus ctr.Y. Column 1 and the unrotated
                // column 2 share the same shifted rows, so ctr.Y equals column 1's mid Y.
                double dy = x_l * modResult[0, 1].X + y_l - ctr.Y;
                Messages += "Slope & Intercept(Lower Left) = " + x1.ToString("F8") + ", " + y1.ToString("F4") + Environment.NewLine;
                Messages += "Slope & Intercept(Upper Left) = " + x2.ToString("F8") + ", " + y2.ToString("F4") + Environment.NewLine;
                Messages += "Slope & Intercept(Center Left) = " + x_l.ToString("F8") + ", " + y_l.ToString("F4") + Environment.NewLine;
                Messages += "DY = " + dy.ToString("F4") + Environment.NewLine;
                // The clamp holds dy within ±0.04, so 0.07 becomes 0.04 and -0.05 becomes -0.04.
                if (dy < -0.04) {
                    dy = -0.04;
                }
                else if (0.04 < dy) {
                    dy = 0.04;
                }
                Messages += "DY(LIMIT) = " + dy.ToString("F4") + Environment.NewLine;

                Messages += "Rotation Center(Middle) = " + ctr.ToString(4) + Environment.NewLine;
                Messages += "Rotation Center(Left) = " + ctr2.ToString(4) + Environment.NewLine;

                {
                    // Columns 0 and 1 are scaled about ctr2 by CreatedScale, rotated by atan(x_l)
                    // and raised by the clamped dy.
                    double _ax = (modResult[0, 0].X - ctr2.X) * this.CreatedScale.X;
                    double _ay = (modResult[0, 0].Y - ctr2.Y) * this.CreatedScale.Y;
                    modResult[0, 0].X = _ax * Math.Cos(angle_l) - _ay * Math.Sin(angle_l) + ctr2.X;
                    modResult[0, 0].Y = _ax * Math.Sin(angle_l) + _ay * Math.Cos(angle_l) + ctr2.Y + dy;

                    double _bx = (modResult[0, 1].X - ctr2.X) * this.CreatedScale.X;
                    double _by = (modResult[0, 1].Y - ctr2.Y) * this.CreatedScale.Y;
                    modResult[0, 1].X = _bx * Math.Cos(angle_l) - _by * Math.Sin(angle_l) + ctr2.X;
                    modResult[0, 1].Y = _bx * Math.Sin(angle_l) + _by * Math.Cos(angle_l) + ctr2.Y + dy;

                    double _cx = (modResult[1, 0].X - ctr2.X) * this.CreatedScale.X;
                    double _cy = (modResult[1, 0].Y - ctr2.Y) * this.CreatedScale.Y;
                    modResult[1, 0].X = _cx * Math.Cos(angle_l) - _cy * Math.Sin(angle_l) + ctr2.X;
                    modResult[1, 0].Y = _cx * Math.Sin(angle_l) + _cy * Math.Cos(angle_l) + ctr2.Y + dy;

                    double _dx = (modResult[1, 1].X - ctr2.X) * this.CreatedScale.X;
                    double _dy = (modResult[1, 1].Y - ctr2.Y) * this.CreatedScale.Y;
                    modResult[1, 1].X = _dx * Math.Cos(angle_l) - _dy * Math.Sin(angle_l) + ctr2.X;
                    modResult[1, 1].Y = _dx * Math.Sin(angle_l) + _dy * Math.Cos(angle_l) + ctr2.Y + dy;
                }
            }

            // Show Newly Align Data/Result.
            for (int ix = 0; ix < this.modData.GetLength(0); ix++) {
                for (int iy = 0; iy < this.modData.GetLength(1); iy++) {
                    Messages += "Realigned Data[" + ix + ", " + iy + "] = " + this.modData[ix, iy].ToString(4) + Environment.NewLine;
                }

            }
            for (int ix = 0; ix < this.modResult.GetLength(0); ix++) {
                for (int iy = 0; iy < this.modResult.GetLength(1); iy++) {
                    Messages += "Realigned Result[" + ix + ", " + iy + "] = " + this.modResult[ix, iy].ToString() + Environment.NewLine;
                }
            }

            // Reset Error Data, one cell per pair of neighbouring modData columns (2x2: 1, 2x3: 2),
            // as AlignResults.Add logs a row per cell.
            int cells = this.modData.GetLength(1) - 1;
            this.CreatedScales = new OblelorPointD[1, cells];
            for (int i = 0; i < cells; i++) this.CreatedScales[0, i] = new OblelorPointD(CreatedScale);
            this.Pe = new double[1, cells, 6];
            this.JeX = new double[1, cells, 4];
            this.JeY = new double[1, cells, 4];
            this.JeR = new double[1, cells, 4];

            // Set Status.
            this.Status = AlignStatus.OK;

            return;
        }
        /// <summary>
        /// Calculate must have succeeded first. The method finds the fractions (x, y) of source_p
        /// inside the quadrilateral of modData cells [0,0], [0,1], [1,0] and [1,1], and returns the
        /// point at the same fractions in modResult; with a 2x3 frame, column 2 is not read.
        /// Fractions outside 0..1 extrapolate. The cases are tested in order, with values compared
        /// after rounding to 4 decimals.
        /// </summary>
        public override OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p) {

            double px = source_p.X;
            double py = source_p.Y;

            double x, y;
            double tx, ty, bx, by;


                 // 보정된 Mark 좌표
                if (Math.Round(this.modData[0, 0].Y, 4) == Math.Round(this.modData[0, 1].Y, 4)
                    && Math.Round(this.modData[1, 0].Y, 4) == Math.Round(this.modData[1, 1].Y, 4)) {
                    // Rows are horizontal, which holds for both frames Calculate builds. y is the
                    // fraction between the row heights, and x is the fraction between the left and
                    // right edges at that height. Example: corners (0,0), (10,0), (0,5), (10,5)
                    // and source (2.5, 1) give a1 = 0.2 and edges 0 and 10, so x = 0.25 and y =
                    // 0.2.
                    double a1 = (py - this.modData[0, 0].Y) / (this.modData[1, 0].Y - this.modData[0, 0].Y);
                    x = a1 * (this.modData[1, 0].X - this.modData[0, 0].X) + this.modData[0, 0].X;
                    tx = a1 * (this.modData[1, 1].X - this.modData[0, 1].X) + this.modData[0, 1].X;

                    x = (px - x) / (tx - x);
                    y = (py - this.modData[0, 0].Y) / (this.modData[1, 0].Y - this.modData[0, 0].Y);
                }
                else if (Math.Round(this.modData[0, 0].X, 4) == Math.Round(this.modData[1, 0].X, 4)
                      && Math.Round(this.modData[0, 1].X, 4) == Math.Round(this.modData[1, 1].X, 4)) {
                    // Columns are vertical: x is measured across row 0's X span, then y is found
                    // between the top and bottom edges interpolated at that x.
                    x = (px - this.modData[0, 0].X) / (this.modData[0, 1].X - this.modData[0, 0].X);
                    ty = (this.modData[0, 1].Y - this.modData[0, 0].Y) * x + this.modData[0, 0].Y;
                    by = (this.modData[1, 1].Y - this.modData[1, 0].Y) * x + this.modData[1, 0].Y;

                    y = (py - ty) / (by - ty);
                }
                else if (Math.Round(this.modData[0, 1].X - this.modData[0, 0].X, 4) == Math.Round(this.modData[1, 1].X - this.modData[1, 0].X, 4)
                      && Math.Round(this.modData[0, 1].Y - this.modData[0, 0].Y, 4) == Math.Round(this.modData[1, 1].Y - this.modData[1, 0].Y, 4)) {
                    // Row edges are equal vectors, forming a parallelogram. The offset from cell
                    // [0,0] splits as u·(1, slope1) + v·(1, slope2); x is u over row 0's X span,
                    // and y is slope2·v over column 0's Y span.
                    double slope1 = (this.modData[0, 1].Y - this.modData[0, 0].Y) / (this.modData[0, 1].X - this.modData[0, 0].X);
                    double slope2 = (this.modData[1, 0].Y - this.modData[0, 0].Y) / (this.modData[1, 0].X - this.modData[0, 0].X);
                    double a1 = py - this.modData[0, 0].Y - slope1 * (px - this.modData[0, 0].X);
                    double a2 = py - this.modData[0, 0].Y - slope2 * (px - this.modData[0, 0].X);
                    x = a2 / (slope1 - slope2);
                    tx = a1 * slope2 / (slope2 - slope1);

                    x = x / (this.modData[0, 1].X - this.modData[0, 0].X);
                    y = tx / (this.modData[1, 0].Y - this.modData[0, 0].Y);
                }
                else {
                    double row0Dx = this.modData[0, 1].X - this.modData[0, 0].X;
                    double row0Dy = this.modData[0, 1].Y - this.modData[0, 0].Y;
                    double row1Dx = this.modData[1, 1].X - this.modData[1, 0].X;
                    double row1Dy = this.modData[1, 1].Y - this.modData[1, 0].Y;
                    double col0Dx = this.modData[1, 0].X - this.modData[0, 0].X;
                    double col0Dy = this.modData[1, 0].Y - this.modData[0, 0].Y;

                    // Inverting the bilinear map gives p_2·x² + p_1·x + p_0 = 0. A zero leading
                    // coefficient or a negative discriminant throws; otherwise the + root is
                    // taken, and y follows from the row 0 and row 1 Y at that x.
                    double p_2 = row0Dx * (row1Dy - row0Dy) - row0Dy * (row1Dx - row0Dx);
                    double p_1 = (py - this.modData[0, 0].Y) * (row1Dx - row0Dx) - row0Dy * col0Dx + row0Dx * col0Dy - (row1Dy - row0Dy) * (px - this.modData[0, 0].X);
                    double p_0 = (py - this.modData[0, 0].Y) * col0Dx - (px - this.modData[0, 0].X) * col0Dy;

                    if (p_2 == 0) {
                        throw new Exception("Vector_Transform_Algorithm_Error");
                    }
                    if (p_1 * p_1 - 4 * p_2 * p_0 < 0) {
                        throw new Exception("Vector_Transform_Algorithm_Error");
                    }
                    x = (-p_1 + Math.Sqrt(p_1 * p_1 - 4 * p_2 * p_0)) / (2 * p_2);

                    double yy1 = this.modData[0, 0].Y + x * (this.modData[0, 1].Y - this.modData[0, 0].Y);
                    double yy2 = this.modData[1, 0].Y + x * (this.modData[1, 1].Y - this.modData[1, 0].Y);

                    y = (py - yy1) / (yy2 - yy1);
                }

                // Data 변화 추이에 따라서 보정.
                double ax, ay, cx, cy;
                // This is bilinear interpolation in modResult: a and b lie at fraction x along
                // rows 0 and 1, and the result lies at fraction y from a to b. Example: x = 0.25
                // and y = 0.2, in a modResult equal to the corners above, return (2.5, 1), the
                // source point itself.
                ax = this.modResult[0, 0].X + (this.modResult[0, 1].X - this.modResult[0, 0].X) * x;
                ay = this.modResult[0, 0].Y + (this.modResult[0, 1].Y - this.modResult[0, 0].Y) * x;
                bx = this.modResult[1, 0].X + (this.modResult[1, 1].X - this.modResult[1, 0].X) * x;
                by = this.modResult[1, 0].Y + (this.modResult[1, 1].Y - this.modResult[1, 0].Y) * x;
                cx = ax + (bx - ax) * y;
                cy = ay + (by - ay) * y;

                return new OblelorPointD(cx, cy);
        }

        #region Internal Functions
        /// <summary>
        /// Moves every modResult point by AlignOffset in place, so each call adds the offset once
        /// more.
        /// </summary>
        private void adjustMarks() {

            for (int ix = 0; ix < this.modResult.GetLength(0); ix++) {
                for (int iy = 0; iy < this.modResult.GetLength(1); iy++) {
                    this.modResult[ix, iy].X = this.modResult[ix, iy].X + AlignOffset.X;
                    this.modResult[ix, iy].Y = this.modResult[ix, iy].Y + AlignOffset.Y;
                }
            }

            return;
        }
        /// <summary>
        /// Fits a Y-of-X line to pos with RegressionLine.CreateSlope. While the largest absolute Y
        /// residual is 0.1 or more, it drops one point and fits again. pos itself is left as is,
        /// because points are copied into a separate list. The slope and intercept returned are
        /// those of the last fit whose residuals all fall below 0.1.
        /// </summary>
        private void createSlopeWithNoOutlier(List<OblelorPointD> pos, out double slope, out double intercept) {

            List<OblelorPointD> _pos = new List<OblelorPointD>();

            for (int i = 0; i < pos.Count; i++) {
                _pos.Add(pos[i]);
            }


            int _retry = 0;
            while (true) {

                RegressionLine.CreateSlope(_pos, out slope, out intercept);

                Messages += "Checking Marks, Mark Count = " + _pos.Count + ", Slope = " + slope.ToString("F8") + ", Intercept = " + intercept.ToString("F4") + Environment.NewLine;
                // Y-Axis 100% 검사.
                double _y_err = 0;
                for (int ix = 0; ix < _pos.Count; ix++) {
                    double _error = _pos[ix].Y - (slope * _pos[ix].X + intercept);
                    Messages += "P1[" + ix + "] = " + _pos[ix].ToString(4) + ", Y Error = " + _error.ToString("F4") + Environment.NewLine;
                    // This compares the absolute error, so the worst residual on either side of
                    // the line sets _y_err.
                    if (_y_err < Math.Abs(_error)) {
                        _y_err = Math.Abs(_error);
                    }
                }

                // Example: residuals 0.02, -0.15 and 0.05 give _y_err = 0.15, so one point is
                // removed; if every residual is below 0.1, the current fit is returned.
                if (_y_err < 0.1) {
                    return;
                }

                // Y-Axis 0.1 mm 초과. Make 1-Mark Outlier Removed List, and recalculate..
                // Find the Best Case..
                double _best_error = 100;
                int _best = 0;

                // Each possible removal is fitted again and scored by the sum of absolute
                // residuals of the points left. The lowest sum wins, and the strict comparison
                // keeps the earlier index on ties. If no sum is below 100, index 0 is removed.
                for (int ix = 0; ix < _pos.Count; ix++) {

                    List<OblelorPointD> _tmp_pos = new List<OblelorPointD>();
                    for (int iz = 0; iz < _pos.Count; iz++) {
                        if (iz != ix) {
                            _tmp_pos.Add(_pos[iz]);
                        }
                    }

                    // slope and intercept are overwritten by each trial fit, but the next pass of
                    // the outer loop refits the shortened list before any return.
                    RegressionLine.CreateSlope(_tmp_pos, out slope, out intercept);

                    // 점들과의 거리 계산.
                    double _total_err = 0;
                    for (int iy = 0; iy < _tmp_pos.Count; iy++) {
                        double _error = _tmp_pos[iy].Y - (slope * _tmp_pos[iy].X + intercept);
                        Messages += "...P2[" + iy + "] = " + _tmp_pos[iy].ToString(4) + ", Y Error = " + _error.ToString("F4") + Environment.NewLine;
                        _total_err += Math.Abs(_error);
                    }

                    Messages += "...Total Errors = " + _total_err + Environment.NewLine;
                    if (_total_err < _best_error) {
                        _best_error = _total_err;
                        _best = ix;
                    }
                }


                Messages += "...Remove " + _best + " Mark" + Environment.NewLine;
                _pos.RemoveAt(_best);
                _retry++;

            }
        }
        #endregion
    }
}
