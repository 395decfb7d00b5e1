/*
 * LinearAlignment compares a grid of data points (modData) with a grid of measured marks
 * (modResult) one cell at a time. For each cell it takes the edge midpoints and works out scale,
 * rotation and offset. It then fixes or clamps the scale if the mode asks for it and rewrites the
 * mark corners so they fit that scale. Calculate has to run before CreateCorrectedMarkPosition,
 * which maps a point in the first data cell onto the corrected mark cell through a bilinear map.
 * Both methods share the grids and Created* results of the base class, and Calculate appends a
 * text trace to Messages. CameraViewInfo is a list of marks for one camera view that also keeps
 * the mean and bounding box of their coordinates.
 */
using Oblelor.McLibs;
using System;
using System.Collections.Generic;

namespace Oblelor.Alignment {
  /// <summary>
  /// Alignment built from straight-line geometry on each quadrilateral cell. After Calculate,
  /// CreatedScale, CreatedRotate, CreatedOffset and AlignCenter describe the last cell processed,
  /// while CreatedScales keeps one scale per cell.
  /// </summary>
  public class LinearAlignment : AlignMethod {
    /// <summary>
    /// Shrinkage factors that are carried across copies. Calculate writes ShrinkX into Messages,
    /// but its arithmetic uses neither field.
    /// </summary>
    public double ShrinkX = 0;
    public double ShrinkY = 0;

    public LinearAlignment() {
    }
    /// <summary>
    /// Runs AlignMethod's copy constructor first, then copies the two shrinkage fields.
    /// </summary>
    public LinearAlignment(LinearAlignment alg) : base(alg) {
      ShrinkX = alg.ShrinkX;
      ShrinkY = alg.ShrinkY;
    }
    /// <summary>
    /// Processes cells in order of vx, then vy. It writes corrected corners back into modResult in
    /// place and calls the pitch and judge checks with the same cell indices.
    /// </summary>
    public override void Calculate(OblelorPointD org) {
      // A Repaired status from an earlier run is kept across this run. Status is set to NG first,
      // so an early return or any exception leaves the run marked as failed.
      bool repaired = false;
      if (Status == AlignStatus.Repaired) {
        repaired = true;
      }
      Status = AlignStatus.NG;
      // vx indexes the first dimension and vy the second. modResult and CreatedScales are indexed
      // the same way.
      int vx_len = modData.GetLength(0);
      int vy_len = modData.GetLength(1);
      if (ScaleType == ScaleMode.AUTO) {
        Messages += "Scale Mode = AUTO" + Environment.NewLine;
      } else if (ScaleType == ScaleMode.FIX) {
        Messages += "Scale Mode = FIX" + Environment.NewLine;
      } else if (ScaleType == ScaleMode.LIMITAUTO) {
        Messages += "Scale Mode = LIMIT-AUTO" + Environment.NewLine;
      }
      Messages += "Alignment Offset = " + AlignOffset.X.ToString("F4") + ", " + AlignOffset.Y.ToString("F4") + Environment.NewLine;
      Messages += "Shrinkage = " + ShrinkX + Environment.NewLine;

      int r;
      // Runs at most two passes. A second pass happens only if the first one complemented marks,
      // and in it r is no longer 0, so any check failure is rethrown.
      for (r = 0; ; r++) {
        // Scanning stops at the first nonzero mark. If every mark is (0,0), the method returns
        // without an exception and Status stays NG.
        bool isNonZero = false;
        for (int vx = 0; vx < vx_len; vx++) {
          for (int vy = 0; vy < vy_len; vy++) {
            if (modResult[vx, vy].X != 0 || modResult[vx, vy].Y != 0) {
              isNonZero = true;
            }
          }
          if (isNonZero) break;
        }
        if (!isNonZero) {
          Messages += "Alignment Results is All Zero, Calcuration Falid !" + Environment.NewLine;
          return;
        }

        bool isTemporaryDisappearMarks = false;

        // Each cell has corners [vx,vy], [vx,vy+1], [vx+1,vy] and [vx+1,vy+1]. A grid with one
        // point on either axis has no cells, so the pass ends at once and Status becomes OK.
        for (int vx = 0; vx < vx_len - 1; vx++) {
          for (int vy = 0; vy < vy_len - 1; vy++) {

            Messages += "Realigned Data[" + vx + ", " + vy + "] = " + modData[vx, vy].ToString(4) + Environment.NewLine;
            Messages += "Realigned Data[" + vx + ", " + (vy + 1) + "] = " + modData[vx, vy + 1].ToString(4) + Environment.NewLine;
            Messages += "Realigned Data[" + (vx + 1) + ", " + vy + "] = " + modData[vx + 1, vy].ToString(4) + Environment.NewLine;
            Messages += "Realigned Data[" + (vx + 1) + ", " + (vy + 1) + "] = " + modData[vx + 1, vy + 1].ToString(4) + Environment.NewLine;
            Messages += "Realigned Result[" + vx + ", " + vy + "] = " + modResult[vx, vy].ToString() + Environment.NewLine;
            Messages += "Realigned Result[" + vx + ", " + (vy + 1) + "] = " + modResult[vx, vy + 1].ToString() + Environment.NewLine;
            Messages += "Realigned Result[" + (vx + 1) + ", " + vy + "] = " + modResult[vx + 1, vy].ToString() + Environment.NewLine;
            Messages += "Realigned Result[" + (vx + 1) + ", " + (vy + 1) + "] = " + modResult[vx + 1, vy + 1].ToString() + Environment.NewLine;

            // Midpoints of the four cell edges: pd[0] and pd[1] lie on the edges at vy and vy+1,
            // and pd[2] and pd[3] on the edges at vx and vx+1.
            OblelorPointD[] pd = new OblelorPointD[4];
            pd[0] = new OblelorPointD(((modData[vx, vy].X + modData[vx + 1, vy].X) / 2), ((modData[vx, vy].Y + modData[vx + 1, vy].Y) / 2));
            pd[1] = new OblelorPointD(((modData[vx, vy + 1].X + modData[vx + 1, vy + 1].X) / 2), ((modData[vx, vy + 1].Y + modData[vx + 1, vy + 1].Y) / 2));
            pd[2] = new OblelorPointD(((modData[vx, vy].X + modData[vx, vy + 1].X) / 2), ((modData[vx, vy].Y + modData[vx, vy + 1].Y) / 2));
            pd[3] = new OblelorPointD(((modData[vx + 1, vy].X + modData[vx + 1, vy + 1].X) / 2), ((modData[vx + 1, vy].Y + modData[vx + 1, vy + 1].Y) / 2));

            // Same midpoints for the marks, in the same order. Later steps may rescale them.
            OblelorPointD[] mpd = new OblelorPointD[4];
            mpd[0] = new OblelorPointD(((modResult[vx, vy].X + modResult[vx + 1, vy].X) / 2), ((modResult[vx, vy].Y + modResult[vx + 1, vy].Y) / 2));
            mpd[1] = new OblelorPointD(((modResult[vx, vy + 1].X + modResult[vx + 1, vy + 1].X) / 2), ((modResult[vx, vy + 1].Y + modResult[vx + 1, vy + 1].Y) / 2));
            mpd[2] = new OblelorPointD(((modResult[vx, vy].X + modResult[vx, vy + 1].X) / 2), ((modResult[vx, vy].Y + modResult[vx, vy + 1].Y) / 2));
            mpd[3] = new OblelorPointD(((modResult[vx + 1, vy].X + modResult[vx + 1, vy + 1].X) / 2), ((modResult[vx + 1, vy].Y + modResult[vx + 1, vy + 1].Y) / 2));

            // Centre of the mark cell, which stays fixed while the mark midpoints are rescaled.
            OblelorPointD mpd2 = new OblelorPointD(((mpd[0].X + mpd[1].X) / 2), ((mpd[0].Y + mpd[1].Y) / 2));

            OblelorPointD vsize = new OblelorPointD();
            OblelorPointD msize = new OblelorPointD();

            // vsize.X is the distance between opposite midpoints across the vy direction and
            // vsize.Y across the vx direction; msize is measured the same way for the marks.
            vsize.X = Math.Sqrt((Math.Pow(pd[0].X - pd[1].X, 2)) + (Math.Pow(pd[0].Y - pd[1].Y, 2)));
            vsize.Y = Math.Sqrt((Math.Pow(pd[2].X - pd[3].X, 2)) + (Math.Pow(pd[2].Y - pd[3].Y, 2)));
            msize.X = Math.Sqrt((Math.Pow(mpd[0].X - mpd[1].X, 2)) + (Math.Pow(mpd[0].Y - mpd[1].Y, 2)));
            msize.Y = Math.Sqrt((Math.Pow(mpd[2].X - mpd[3].X, 2)) + (Math.Pow(mpd[2].Y - mpd[3].Y, 2)));

            Messages += "Data Length = " + vsize.X.ToString("F4") + ", " + vsize.Y.ToString("F4") + Environment.NewLine;
            Messages += "Mark Length = " + msize.X.ToString("F4") + ", " + msize.Y.ToString("F4") + Environment.NewLine;

            // Scale is the mark span divided by the data span on each axis. For example, data
            // edges 10 apart and mark edges 10.01 apart give 1.001.
            CreatedScale.SetXY(msize.X / vsize.X, msize.Y / vsize.Y);
            Messages += "Scale = " + CreatedScale.ToString(7) + Environment.NewLine;

            // modscale starts as the measured scale, and AUTO keeps it unchanged.
            OblelorPointD modscale = new OblelorPointD(CreatedScale);
            if (ScaleType == ScaleMode.FIX) {
              int ri;
              // Regions are half-open: Min is included and Max is not. The first region that
              // matches supplies FX and FY. If none matches, ri ends equal to Count and an
              // exception aborts the run.
              for (ri = 0; ri < FixScale.Region.Count; ri++) {
                if (FixScale.Region[ri].Min.X <= CreatedScale.X && CreatedScale.X < FixScale.Region[ri].Max.X &&
                    FixScale.Region[ri].Min.Y <= CreatedScale.Y && CreatedScale.Y < FixScale.Region[ri].Max.Y) {
                  modscale = new OblelorPointD(FixScale.FX[ri], FixScale.FY[ri]);
                  SelectedScale.Min = new OblelorPointD(FixScale.Region[ri].Min);
                  SelectedScale.Max = new OblelorPointD(FixScale.Region[ri].Max);
                  Messages += "Selected Group Scale Index = " + FixScale.GroupNo[ri] + Environment.NewLine;
                  Messages += "Selected Group Scale Range = " + FixScale.Region[ri].ToString(6) + Environment.NewLine;
                  break;
                }
              }
              if (ri == FixScale.Region.Count) throw new Exception("Scale Result(" + CreatedScale.X.ToString("F7") + ", " + CreatedScale.Y.ToString("F7") + ") is Outside of Group Scale");
            } else if (ScaleType == ScaleMode.LIMITAUTO) {
              Messages += "Scale Range = " + FixScale.Region[0].ToString(6) + Environment.NewLine;
              // LIMITAUTO needs exactly one region and clamps each axis into it on its own. For
              // example, with a region from 0.999 to 1.001, a measured 1.002 becomes 1.001 and
              // 1.0005 is left as it is.
              if (FixScale.Region.Count != 1) throw new Exception("Bad Scale Resion Count(" + FixScale.Region.Count + ")");
              if (CreatedScale.X < FixScale.Region[0].Min.X) {
                modscale.X = FixScale.Region[0].Min.X;
              } else if (FixScale.Region[0].Max.X < CreatedScale.X) {
                modscale.X = FixScale.Region[0].Max.X;
              }
              if (CreatedScale.Y < FixScale.Region[0].Min.Y) {
                modscale.Y = FixScale.Region[0].Min.Y;
              } else if (FixScale.Region[0].Max.Y < CreatedScale.Y) {
                modscale.Y = FixScale.Region[0].Max.Y;
              }
            }
            Messages += "Modified Scale = " + modscale.ToString(7) + Environment.NewLine;

            // Moves each mark midpoint towards or away from mpd2 by modscale/CreatedScale, so the
            // mark spans match the chosen scale. For example, measured 1.002 and chosen 1.001
            // shrink every offset by 1.001/1.002.
            if (ScaleType == ScaleMode.FIX || ScaleType == ScaleMode.LIMITAUTO) {
              for (int i = 0; i < 4; i++) {
                mpd[i].X = (mpd[i].X - mpd2.X) * modscale.X / CreatedScale.X + mpd2.X;
                mpd[i].Y = (mpd[i].Y - mpd2.Y) * modscale.Y / CreatedScale.Y + mpd2.Y;
              }
            }
            // From here CreatedScale holds the chosen scale. The per-cell copy matters because the
            // next cell overwrites CreatedScale.
            CreatedScale = new OblelorPointD(modscale);
            CreatedScales[vx, vy] = new OblelorPointD(CreatedScale);

            // Slopes of the four mark edges, in the same order as mpd, read before any corner is
            // rewritten. An edge whose X does not change gets slope 1e7 instead of a division by
            // zero.
            double[] a = new double[4];
            a[0] = modResult[vx + 1, vy].X != modResult[vx, vy].X ? (modResult[vx + 1, vy].Y - modResult[vx, vy].Y) / (modResult[vx + 1, vy].X - modResult[vx, vy].X) : 1e7;
            a[1] = modResult[vx + 1, vy + 1].X != modResult[vx, vy + 1].X ? (modResult[vx + 1, vy + 1].Y - modResult[vx, vy + 1].Y) / (modResult[vx + 1, vy + 1].X - modResult[vx, vy + 1].X) : 1e7;
            a[2] = modResult[vx, vy + 1].X != modResult[vx, vy].X ? (modResult[vx, vy + 1].Y - modResult[vx, vy].Y) / (modResult[vx, vy + 1].X - modResult[vx, vy].X) : 1e7;
            a[3] = modResult[vx + 1, vy + 1].X != modResult[vx + 1, vy].X ? (modResult[vx + 1, vy + 1].Y - modResult[vx + 1, vy].Y) / (modResult[vx + 1, vy + 1].X - modResult[vx + 1, vy].X) : 1e7;

            // Intercept of a line that keeps the edge's slope but passes through its possibly
            // rescaled midpoint.
            double[] b = new double[4];
            for (int i = 0; i < 4; i++) {
              b[i] = mpd[i].Y - a[i] * mpd[i].X;
            }

            modResult[vx, vy].X = (b[2] - b[0]) / (a[0] - a[2]);
            modResult[vx, vy].Y = a[2] * modResult[vx, vy].X + b[2];
            modResult[vx, vy + 1].X = (b[2] - b[1]) / (a[1] - a[2]);
            modResult[vx, vy + 1].Y = a[2] * modResult[vx, vy + 1].X + b[2];
            modResult[vx + 1, vy].X = (b[3] - b[0]) / (a[0] - a[3]);
            modResult[vx + 1, vy].Y = a[3] * modResult[vx + 1, vy].X + b[3];
            modResult[vx + 1, vy + 1].X = (b[3] - b[1]) / (a[1] - a[3]);
            modResult[vx + 1, vy + 1].Y = a[3] * modResult[vx + 1, vy + 1].X + b[3];

            // Adds the vector pd[0]→pd[1] to pd[2]→pd[3] turned by a quarter turn, so both axes
            // feed one angle. Atan limits the result to between -π/2 and π/2.
            double rotationData = Math.Atan(((pd[1].Y - pd[0].Y) + (pd[2].X - pd[3].X)) / ((pd[1].X - pd[0].X) + (pd[3].Y - pd[2].Y)));
            double rotationMark = Math.Atan(((mpd[1].Y - mpd[0].Y) + (mpd[2].X - mpd[3].X)) / ((mpd[1].X - mpd[0].X) + (mpd[3].Y - mpd[2].Y)));
            Messages += "Data Rotation[rad] = " + rotationData.ToString("F6") + Environment.NewLine;
            Messages += "Mark Rotation[rad] = " + rotationMark.ToString("F6") + Environment.NewLine;

            // Mark angle minus data angle, stored on both axes.
            CreatedRotate.X = rotationMark - rotationData;
            CreatedRotate.Y = rotationMark - rotationData;
            Messages += "Rotation = " + CreatedRotate.ToString(7) + Environment.NewLine;

            // Offset X uses the centre between pd[0] and pd[1], and offset Y the centre between
            // pd[2] and pd[3], each as mark minus data, taken from the rescaled mark midpoints.
            CreatedOffset.X = (mpd[0].X + mpd[1].X) / 2 - (pd[0].X + pd[1].X) / 2;
            CreatedOffset.Y = (mpd[3].Y + mpd[2].Y) / 2 - (pd[3].Y + pd[2].Y) / 2;
            Messages += "Offset = " + CreatedOffset.ToString(7) + Environment.NewLine;

            // Mark cell centre shifted by AlignOffset. Like the other Created values, it ends up
            // describing the last cell.
            AlignCenter = new OblelorPointD((((mpd[0].X + mpd[1].X) / 2) + AlignOffset.X),
                                      (((mpd[2].Y + mpd[3].Y) / 2) + AlignOffset.Y));

            // Any exception from either check is caught. On the first pass, with RepairCount above
            // zero, the cell's marks are complemented and another pass is requested; otherwise the
            // exception propagates and Status stays NG.
            try {
              checkPitchError(vx, vy);
              checkJudgeError(vx, vy);
            } catch {
              if (0 < RepairCount && r == 0) {
                complementMarksWithPitchError(vx, vy);
                isTemporaryDisappearMarks = true;
                repaired = true;
              } else {
                throw;
              }
            }
          }
        }
        // A pass without complemented marks ends the loop; otherwise the whole grid is processed
        // again.
        if (!isTemporaryDisappearMarks) break;
      }
      if (repaired) {
        Status = AlignStatus.Repaired;
      } else {
        Status = AlignStatus.OK;
      }
    }

    /// <summary>
    /// Inverts the bilinear map of data cell [0,0]–[1,1] to find tx (along the second index) and ty
    /// (along the first index), then evaluates the same map on modResult. Only the first cell is
    /// used. The case is chosen by comparing values rounded to 4 decimals.
    /// </summary>
    public override OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p) {
      double x = source_p.X;
      double y = source_p.Y;
      double tx, ty;
      // The edges of constant first index are horizontal, so ty follows from y alone and tx from x
      // between the side edges at that ty. Example: corners (0,0), (10,0), (0,10), (10,10) for
      // [0,0], [0,1], [1,0], [1,1] and point (2.5, 5) give ty 0.5, x0 0, x1 10 and tx 0.25.
      if (Math.Round(modData[0, 0].Y, 4) == Math.Round(modData[0, 1].Y, 4) && Math.Round(modData[1, 0].Y, 4) == Math.Round(modData[1, 1].Y, 4)) {
        ty = (y - modData[0, 0].Y) / (modData[1, 0].Y - modData[0, 0].Y);
        var x0 = modData[0, 0].X + (modData[1, 0].X - modData[0, 0].X) * ty;
        var x1 = modData[0, 1].X + (modData[1, 1].X - modData[0, 1].X) * ty;
        tx = (x - x0) / (x1 - x0);
      } else if (Math.Round(modData[0, 0].X, 4) == Math.Round(modData[1, 0].X, 4) && Math.Round(modData[0, 1].X, 4) == Math.Round(modData[1, 1].X, 4)) {
        tx = (x - modData[0, 0].X) / (modData[0, 1].X - modData[0, 0].X);
        var y0 = modData[0, 0].Y + (modData[0, 1].Y - modData[0, 0].Y) * tx;
        var y1 = modData[1, 0].Y + (modData[1, 1].Y - modData[1, 0].Y) * tx;
        ty = (y - y0) / (y1 - y0);
      } else if (Math.Round(modData[0, 1].X - modData[0, 0].X, 4) == Math.Round(modData[1, 1].X - modData[1, 0].X, 4) &&
                 Math.Round(modData[0, 1].Y - modData[0, 0].Y, 4) == Math.Round(modData[1, 1].Y - modData[1, 0].Y, 4)) {
        var slopeCol = (modData[0, 1].Y - modData[0, 0].Y) / (modData[0, 1].X - modData[0, 0].X);
        var slopeRow = (modData[1, 0].Y - modData[0, 0].Y) / (modData[1, 0].X - modData[0, 0].X);
        var interceptCol = y - modData[0, 0].Y - slopeCol * (x - modData[0, 0].X);
        var interceptRow = y - modData[0, 0].Y - slopeRow * (x - modData[0, 0].X);
        var dx = interceptRow / (slopeCol - slopeRow);
        var dy = slopeRow * interceptCol / (slopeRow - slopeCol);
        tx = dx / (modData[0, 1].X - modData[0, 0].X);
        ty = dy / (modData[1, 0].Y - modData[0, 0].Y);
      } else {
        // General case: putting the bilinear form into the point gives ia·tx² + ib·tx + ic = 0. ia
        // is the cross product of row0 with the change between the two row vectors, so a
        // parallelogram would give ia = 0. A zero ia or a negative discriminant throws; otherwise
        // the + root gives tx, and ty comes from y between the two edges at that tx.
        var row0Dx = (modData[0, 1].X - modData[0, 0].X);
        var row0Dy = (modData[0, 1].Y - modData[0, 0].Y);
        var row1Dx = (modData[1, 1].X - modData[1, 0].X);
        var row1Dy = (modData[1, 1].Y - modData[1, 0].Y);
        var col0Dx = (modData[1, 0].X - modData[0, 0].X);
        var col0Dy = (modData[1, 0].Y - modData[0, 0].Y);
        var ia = (row0Dx * (row1Dy - row0Dy) - row0Dy * (row1Dx - row0Dx));
        var ib = (y - modData[0, 0].Y) * (row1Dx - row0Dx) - row0Dy * col0Dx + row0Dx * col0Dy - (row1Dy - row0Dy) * (x - modData[0, 0].X);
        var ic = (y - modData[0, 0].Y) * col0Dx - (x - modData[0, 0].X) * col0Dy;
        if (ia == 0) throw new Exception("Vector_Transform_Algorithm_Error");
        if (ib * ib - 4 * ia * ic < 0) throw new Exception("Vector_Transform_Algorithm_Error");
        tx = (-ib + Math.Sqrt(ib * ib - 4 * ia * ic)) / (2 * ia);
        var y0 = modData[0, 0].Y + tx * (modData[0, 1].Y - modData[0, 0].Y);
        var y1 = modData[1, 0].Y + tx * (modData[1, 1].Y - modData[1, 0].Y);
        ty = (y - y0) / (y1 - y0);
      }
      // Bilinear interpolation on the corrected marks with the same tx and ty, so a data corner
      // maps to the matching modResult corner.
      double px0 = modResult[0, 0].X + (modResult[0, 1].X - modResult[0, 0].X) * tx;
      double py0 = modResult[0, 0].Y + (modResult[0, 1].Y - modResult[0, 0].Y) * tx;
      double px1 = modResult[1, 0].X + (modResult[1, 1].X - modResult[1, 0].X) * tx;
      double py1 = modResult[1, 0].Y + (modResult[1, 1].Y - modResult[1, 0].Y) * tx;
      return new OblelorPointD(px0 + (px1 - px0) * ty, py0 + (py1 - py0) * ty);
    }

    /// <summary>
    /// Shifts every entry of modResult by AlignOffset in place, so each call adds the offset again.
    /// </summary>
    private void adjustMarks() {
      for (int k = 0; k < modResult.GetLength(0); k++) {
        for (int l = 0; l < modResult.GetLength(1); l++) {
          modResult[k, l].X += AlignOffset.X;
          modResult[k, l].Y += AlignOffset.Y;
        }
      }
    }
  }

  /// <summary>
  /// Marks of one camera view, with the view's row and column and the mean, minimum and maximum of
  /// the marks' X and Y.
  /// </summary>
  public class CameraViewInfo : List<MarkInfo> {
    public int ViewRowNo;
    public int ViewColNo;
    /// <summary>
    /// Until the first Add, these hold the point given to the constructor.
    /// </summary>
    public double AveX;
    public double AveY;
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;

    public CameraViewInfo(int viewrow, int viewcol, double x, double y) {
      ViewRowNo = viewrow;
      ViewColNo = viewcol;
      AveX = x;
      AveY = y;
      MinX = x;
      MinY = y;
      MaxX = x;
      MaxY = y;
    }
    /// <summary>
    /// Copies the statistics as stored and adds each of info's entries through base.Add, so nothing
    /// is recomputed.
    /// </summary>
    public CameraViewInfo(CameraViewInfo info) {
      ViewRowNo = info.ViewRowNo;
      ViewColNo = info.ViewColNo;
      AveX = info.AveX;
      AveY = info.AveY;
      MinX = info.MinX;
      MinY = info.MinY;
      MaxX = info.MaxX;
      MaxY = info.MaxY;
      for (int i = 0; i < info.Count; i++) {
        base.Add(info[i]);
      }
    }
    /// <summary>
    /// This hides List.Add, so a call through a List&lt;MarkInfo&gt; or interface reference stores
    /// the mark without updating the statistics. The rescan uses the stored marks only, dropping
    /// the constructor's seed point and any dx, dy shifts from the other overload.
    /// </summary>
    public new void Add(MarkInfo info) {
      base.Add(info);
      AveX = 0;
      AveY = 0;
      MinX = this[0].X;
      MinY = this[0].Y;
      MaxX = this[0].X;
      MaxY = this[0].Y;
      for (int i = 0; i < Count; i++) {
        AveX += this[i].X;
        AveY += this[i].Y;
        MinX = Math.Min(MinX, this[i].X);
        MinY = Math.Min(MinY, this[i].Y);
        MaxX = Math.Max(MaxX, this[i].X);
        MaxY = Math.Max(MaxY, this[i].Y);
      }
      AveX /= Count;
      AveY /= Count;
    }
    /// <summary>
    /// Updates the statistics from the shifted point (X+dx, Y+dy) but stores the unshifted mark.
    /// Example: 2 marks averaging 4 plus a shifted X of 10 give (4·2 + 10)/3 = 6. The first call
    /// replaces the seed point.
    /// </summary>
    public void Add(MarkInfo info, double dx, double dy) {
      if (Count == 0) {
        AveX = info.X + dx;
        AveY = info.Y + dy;
        MinX = info.X + dx;
        MinY = info.Y + dy;
        MaxX = info.X + dx;
        MaxY = info.Y + dy;
      } else {
        AveX = (AveX * Count + info.X + dx) / (Count + 1);
        AveY = (AveY * Count + info.Y + dy) / (Count + 1);
        MinX = Math.Min(MinX, info.X + dx);
        MinY = Math.Min(MinY, info.Y + dy);
        MaxX = Math.Max(MaxX, info.X + dx);
        MaxY = Math.Max(MaxY, info.Y + dy);
      }
      // Added last, because the running mean above relies on Count not yet including the new mark.
      base.Add(info);
    }
  }
}
