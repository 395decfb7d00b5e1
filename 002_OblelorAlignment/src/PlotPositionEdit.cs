/*
 * A Windows Forms user control that adjusts a grid of plot-position offsets from measured mark
 * positions and shows the original and adjusted values in a table and an XY graph. A PlotPositions
 * object supplies the grid size, origin, pitch, row blocks and current offsets, and the table
 * holds one row per grid cell with the original offsets (XO, YO) and, after a calculation, the
 * adjusted ones (XM, YM). Each grid-building Calcurate overload snaps measured points onto that
 * grid and fills one-cell gaps. It then calls calcurateP1 or calcurateP2, which take per-cell
 * deviations, smooth them according to AverageMode, remove their mean, add the centred deviation
 * to each offset, and then update the labels, table and graph. The parameterless Calcurate reruns
 * the last path on the stored grids, the Positions getter writes the table back into the
 * PlotPositions, and SaveResult writes the table as comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
  public partial class PlotPositionEdit : UserControl
  {
    /// <summary>
    /// Selects the smoothing that calcurateP1 and calcurateP2 apply to the per-cell deviations
    /// before the mean is removed; the value is read only through the AverageMode field.
    /// </summary>
    public enum AverageType
    {
      /// <summary>
      /// Deviations are copied unchanged over the measured window, and no outlier replacement runs.
      /// </summary>
      None,

      /// <summary>
      /// Outlier replacement runs first, then each cell becomes the mean of itself and its left and
      /// right neighbours; an interior cell with a missing neighbour gets no filtered value.
      /// </summary>
      AverageX,

      /// <summary>
      /// Outlier replacement runs first, then each row is averaged with the rows above and below it
      /// inside its block of PitchYno rows starting at StartYno, so no mean crosses a block
      /// boundary.
      /// </summary>
      AverageY,

      /// <summary>
      /// Within each row block, X deviations are replaced by a straight-line fit over the rows and
      /// Y deviations by a window mean over up to five columns; no outlier replacement runs first.
      /// </summary>
      YLines
    }

    /// <summary>
    /// Public field read during each calculation, so a change takes effect on the next Calcurate
    /// call, including the parameterless one that reuses the stored grids.
    /// </summary>
    public AverageType AverageMode = AverageType.None;

    /// <summary>
    /// Grid geometry and the offsets being adjusted; Offset is indexed [yno, xno], and its
    /// dimensions size the data, mask, plot and result grids as well as the table rows.
    /// </summary>
    PlotPositions position = new PlotPositions(AlignMachineType.DXP3512);
    
    /// <summary>
    /// Measured points placed on the position.Offset grid by a grid-building Calcurate; a null cell
    /// holds no measurement. While this grid is null, the parameterless Calcurate does nothing.
    /// </summary>
    OblelorPointD[,] data = null;
    ///<summary>
    /// メタ露光位置データ
    ///</summary>
    OblelorPointD[,] mask = null;
    /// <summary>
    /// Reference points on the same grid as data and filled at the same cells; calcurateP1
    /// subtracts them from data, calcurateP2 from mask.
    /// </summary>
    OblelorPointD[,] plot = null;

    /// <summary>
    /// Mean deviation from the last calculation, shown in mm by offsetLabel; the Offset property
    /// hands out a new point built from it.
    /// </summary>
    OblelorPointD offset = new OblelorPointD();
    /// <summary>
    /// Smallest and largest centred X deviation from the last calculation, reset to the extreme
    /// double values before each scan.
    /// </summary>
    OblelorRangeD errorX = new OblelorRangeD();
    /// <summary>
    /// Smallest and largest centred Y deviation, kept the same way as errorX.
    /// </summary>
    OblelorRangeD errorY = new OblelorRangeD();



    /// <summary>
    /// Builds the six table columns in the order whose indices 0 to 5 are used when rows are
    /// created in other methods, so inserting a column here shifts every Cells[n] assignment.
    /// </summary>
    public PlotPositionEdit()
    {
      // Must run first: it creates resultView, xyGraph and the radio buttons and wires the
      // CheckedChanged handler that fires at the end of this constructor.
      InitializeComponent();

      //データの定義
      DataGridViewTextBoxColumn nox = new DataGridViewTextBoxColumn();
      // Cell values are read back elsewhere with (int) and (double) unboxing casts, so rows must
      // store exactly an int in XNO and YNO and a double in the offset columns; the ValueType
      // settings name the same types.
      nox.HeaderText = "XNO"; nox.Name = "XNO"; nox.ValueType = System.Type.GetType("System.Int32");
      DataGridViewTextBoxColumn noy = new DataGridViewTextBoxColumn();
      noy.HeaderText = "YNO"; noy.Name = "YNO"; noy.ValueType = System.Type.GetType("System.Int32");
      DataGridViewTextBoxColumn xo = new DataGridViewTextBoxColumn();
      xo.HeaderText = "XO"; xo.Name = "XO"; xo.ValueType = System.Type.GetType("System.Double");
      // F4 shows four decimals, the same format as the labels; only the display is rounded, and
      // the stored double is unchanged.
      xo.DefaultCellStyle.Format = "F4";
      DataGridViewTextBoxColumn yo = new DataGridViewTextBoxColumn();
      yo.HeaderText = "YO"; yo.Name = "YO"; yo.ValueType = System.Type.GetType("System.Double");
      yo.DefaultCellStyle.Format = "F4";
      DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
      xm.HeaderText = "XM"; xm.Name = "XM"; xm.ValueType = System.Type.GetType("System.Double");
      xm.DefaultCellStyle.Format = "F4";
      DataGridViewTextBoxColumn ym = new DataGridViewTextBoxColumn();
      ym.HeaderText = "YM"; ym.Name = "YM"; ym.ValueType = System.Type.GetType("System.Double");
      ym.DefaultCellStyle.Format = "F4";
      resultView.Columns.AddRange(new DataGridViewColumn[] { nox, noy, xo, yo, xm, ym });
      resultView.RowHeadersVisible = false;
      resultView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      resultView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      resultView.AllowUserToAddRows = false;
      resultView.AllowUserToDeleteRows = false;
      // The user cannot edit or add rows; rows are replaced only in code by SetDefault, the
      // Positions setter and the calculation methods.
      resultView.ReadOnly = true;

      xyGraph.LabelEnable = false;
      // 0.01 is the same step that redraw uses between neighbouring cells in the grid view.
      xyGraph.SetScaleLineX(0.01, 0, 1);
      xyGraph.SetScaleLineY(0.01, 0, 1);

      // Checking the button raises CheckedChanged, which colours the buttons and calls redraw; the
      // table is still empty here, so redraw only sets the axis ranges from the default position.
      gridViewSelect.Checked = true;
    }

    /// <summary>
    /// Replaces the geometry with the defaults for the given machine type, sets every offset to
    /// zero and rebuilds the table with empty XM and YM cells. Because data and plot are dropped, a
    /// later parameterless Calcurate returns at once until new measurements are supplied.
    /// </summary>
    public void SetDefault(AlignMachineType type)
    {
      this.position = new PlotPositions(type);
      this.data = null;
      this.plot = null;

      // Rows are ordered by yno, then xno: index = yno × columns + xno. With 3 columns, the cell
      // at xno 2 and yno 1 goes into row 5.
      DataGridViewRow[] rows = new DataGridViewRow[position.Offset.GetLength(0) * position.Offset.GetLength(1)];
      for (int yno = 0; yno < position.Offset.GetLength(0); yno++)
      {
        for (int xno = 0; xno < position.Offset.GetLength(1); xno++)
        {
          // Writes zero into the new PlotPositions too, so Positions and the XO/YO cells agree.
          position.Offset[yno,xno] = new OblelorPointD();
          DataGridViewRow row = new DataGridViewRow();
          row.CreateCells(this.resultView);
          row.Cells[0].Value = xno;
          row.Cells[1].Value = yno;
          // XM and YM stay null here, so redraw draws no blue marks and the Positions getter falls
          // back to XO and YO.
          row.Cells[2].Value = 0.0;
          row.Cells[3].Value = 0.0;
          rows[yno * position.Offset.GetLength(1) + xno] = row;
        }
      }

      // The grid is hidden while its rows are cleared and refilled, so it is not shown
      // half-filled, and made visible again right after.
      resultView.Visible = false;
      resultView.Rows.Clear();
      resultView.Rows.AddRange(rows);
      resultView.Visible = true;

      // Resets only the mean offset and its label; errorX, errorY and the range, average and sigma
      // labels keep the values from any earlier calculation.
      offset.SetXY(0.0, 0.0);
      offsetLabel.Text = "Offset = " + offset.X.ToString("F4") + ", " + offset.Y.ToString("F4") + "[mm]";

      // Redraws from the new rows, which have no adjusted values, so only red marks appear.
      redraw();
    }

    /// <summary>
    /// The getter copies the table into position.Offset, using XM/YM where a calculation has filled
    /// them and XO/YO otherwise, and returns the position field. The setter copies the given
    /// positions and rebuilds the table from their offsets.
    /// </summary>
    public PlotPositions Positions
    {
      get
      {
        for (int x = 0; x < resultView.Rows.Count; x++)
        {
          // Each row carries its own XNO and YNO, so the write-back does not depend on the row
          // order.
          int xno = (int)resultView.Rows[x].Cells["XNO"].Value;
          int yno = (int)resultView.Rows[x].Cells["YNO"].Value;
          // The calculation methods set XM and YM together for every row, so testing XM alone
          // decides for both.
          if (resultView.Rows[x].Cells["XM"].Value != null)
          {
            position.Offset[yno, xno] = new OblelorPointD((double)resultView.Rows[x].Cells["XM"].Value, (double)resultView.Rows[x].Cells["YM"].Value);
          }
          else
          {
            position.Offset[yno, xno] = new OblelorPointD((double)resultView.Rows[x].Cells["XO"].Value, (double)resultView.Rows[x].Cells["YO"].Value);
          }
        }
        return position;
      }
      set
      {
        // Works on an instance built by the PlotPositions constructor from the value; the null
        // offsets found below are replaced in this instance.
        position = new PlotPositions(value);
        this.resultView.Rows.Clear();
        DataGridViewRow[] rows = new DataGridViewRow[position.Offset.GetLength(0) * position.Offset.GetLength(1)];
        for (int yno = 0; yno < position.Offset.GetLength(0); yno++)
        {
          for (int xno = 0; xno < position.Offset.GetLength(1); xno++)
          {
            // A missing offset becomes (0, 0), so the XO/YO cells and the later sums in
            // calcurateP1 and calcurateP2 never meet a null.
            if (position.Offset[yno, xno] == null)
            {
              position.Offset[yno, xno] = new OblelorPointD(0.0, 0.0);
            }
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(this.resultView);
            row.Cells[0].Value = xno;
            row.Cells[1].Value = yno;
            row.Cells[2].Value = position.Offset[yno, xno].X;
            row.Cells[3].Value = position.Offset[yno, xno].Y;
            rows[yno * position.Offset.GetLength(1) + xno] = row;
          }
        }

        // Unlike SetDefault, this setter keeps data, mask and plot, so a parameterless Calcurate
        // afterwards applies the last measurements to the new offsets.
        resultView.Rows.AddRange(rows);

        offset.SetXY(0.0, 0.0);
        offsetLabel.Text = "Offset = " + offset.X.ToString("F4") + ", " + offset.Y.ToString("F4") + "[mm]";

        redraw();
      }
    }

    /// <summary>
    /// Returns a new point built from the stored mean, separate from the field.
    /// </summary>
    public OblelorPointD Offset
    {
      get { return new OblelorPointD(offset); }
    }
    /// <summary>
    /// ErrorX and ErrorY return new ranges built from the stored ones, from the last calculation.
    /// </summary>
    public OblelorRangeD ErrorX
    {
      get { return new OblelorRangeD(errorX); }
    }
    public OblelorRangeD ErrorY
    {
      get { return new OblelorRangeD(errorY); }
    }

    /// <summary>
    /// Trims the result's Data grid to the smallest block from [0, 0] that contains every non-null
    /// cell. Data and the matching Pad points are copied into new arrays and passed to the two-grid
    /// Calcurate. Pad is read only where Data is non-null and must hold a point there. RowCount and
    /// ColCount are written on the passed result as well.
    /// </summary>
    public void Calcurate(AlignAdjustResult result)
    {
      int rcnt = result.Data.GetLength(0);
      int ccnt = result.Data.GetLength(1);

      // Example: a 5 × 8 Data grid whose furthest non-null cells are at [3, 2] and [1, 6] gives
      // RowCount 4 and ColCount 7.
      result.RowCount = 0;
      result.ColCount = 0;
      // RowCount and ColCount are set to the furthest non-null cell + 1. Null cells inside that
      // bound are unmeasured marks and stay null, as do their Pad entries.
      for (int yno = 0; yno < rcnt; yno++)
      {
        for (int xno = 0; xno < ccnt; xno++)
        {
          if (result.Data[yno, xno] != null)
          {
            if (result.RowCount < yno + 1) result.RowCount = yno + 1;
            if (result.ColCount < xno + 1) result.ColCount = xno + 1;
          }
        }
      }

      // These locals hide the data and plot fields; the fields are set only inside the two-grid
      // Calcurate.
      OblelorPointD[,] data = new OblelorPointD[result.RowCount, result.ColCount];
      OblelorPointD[,] plot = new OblelorPointD[result.RowCount, result.ColCount];
      for (int yno = 0; yno < result.RowCount; yno++)
      {
        for (int xno = 0; xno < result.ColCount; xno++)
        {
          if (result.Data[yno, xno] == null) continue;
          data[yno, xno] = new OblelorPointD(result.Data[yno, xno].X, result.Data[yno, xno].Y);
          plot[yno, xno] = new OblelorPointD(result.Pad[yno, xno].X, result.Pad[yno, xno].Y);
        }
      }
      Calcurate(data,plot);
    }

    /// <summary>
    /// Places the measured points d and reference points p onto grids shaped like position.Offset,
    /// fills one-cell gaps from their neighbours, clears mask and runs calcurateP1. If d and p
    /// differ in either dimension, an Exception is thrown; wherever d holds a point, p must hold
    /// one too.
    /// </summary>
    public void Calcurate(OblelorPointD[,] d, OblelorPointD[,] p)
    {
      #region Dimension Check
      if (d.GetLength(0) != p.GetLength(0))
      {
        throw new Exception("Bad Matrix, Data Dimension(0) = " + d.GetLength(0) + ", Result Dimension(0) = " + p.GetLength(0));
      }
      if (d.GetLength(1) != p.GetLength(1))
      {
        throw new Exception("Bad Matrix, Data Dimension(1) = " + d.GetLength(1) + ", Result Dimension(1) = " + p.GetLength(1));
      }
      #endregion

      this.data = new OblelorPointD[position.Offset.GetLength(0), position.Offset.GetLength(1)];
      // A null mask marks this path, so a later parameterless Calcurate repeats calcurateP1 rather
      // than calcurateP2.
      this.mask = null;
      this.plot = new OblelorPointD[position.Offset.GetLength(0), position.Offset.GetLength(1)];

      // Each measured point is placed on the grid by rounding (coordinate - origin) / pitch.
      // Example: X = 10.02, OriginX = 10, PitchX = 0.01 gives column 2. A point that falls outside
      // position.Offset throws, and two points that round to the same cell overwrite each other.
      // A null point is an unmeasured mark and leaves its cell empty.
      int minx = int.MaxValue;
      int maxx = int.MinValue;
      int miny = int.MaxValue;
      int maxy = int.MinValue;
      for (int yno = 0; yno < d.GetLength(0); yno++)
      {
        for (int xno = 0; xno < d.GetLength(1); xno++)
        {
          if (d[yno, xno] == null) continue;
          int x = (int)Math.Round((d[yno, xno].X - position.OriginX) / position.PitchX);
          int y = (int)Math.Round((d[yno, xno].Y - position.OriginY) / position.PitchY);
          minx = Math.Min(minx, x);
          maxx = Math.Max(maxx, x);
          miny = Math.Min(miny, y);
          maxy = Math.Max(maxy, y);
          this.data[y, x] = new OblelorPointD(d[yno, xno]);
          this.plot[y, x] = new OblelorPointD(p[yno, xno]);
        }
      }

      #region 中抜け補間処理
      //１号機、２号機D1は周辺のドラム位置から補間する
      for (int yno = 0; yno < position.Offset.GetLength(0); yno++)
      {
        // Horizontal pass: a null cell between two filled cells of the same row gets their
        // midpoint in data and plot. For example, neighbours at X 10.00 and 10.02 give 10.01. Only
        // one-cell gaps are filled, because in a run of two nulls each one has a null neighbour.
        for (int xno = 1; xno < position.Offset.GetLength(1) - 1; xno++)
        {
          if (this.data[yno, xno - 1] != null && this.data[yno, xno] == null && this.data[yno, xno + 1] != null)
          {
            this.data[yno, xno] = new OblelorPointD((this.data[yno, xno - 1].X + this.data[yno, xno + 1].X) / 2.0, (this.data[yno, xno - 1].Y + this.data[yno, xno + 1].Y) / 2.0);
            // Here plot is the field, filled at the same cells as data, so wherever data's
            // neighbours exist, plot's do too.
            this.plot[yno, xno] = new OblelorPointD((plot[yno, xno - 1].X + plot[yno, xno + 1].X) / 2.0, (plot[yno, xno - 1].Y + plot[yno, xno + 1].Y) / 2.0);
          }
        }
      }
      // The vertical pass runs after the horizontal one and can use cells that pass filled. Corner
      // cells are never filled; cells in the first or last row are filled only from row
      // neighbours, and cells in the first or last column only from the cells above and below.
      for (int xno = 0; xno < position.Offset.GetLength(1); xno++)
      {
        for (int yno = 1; yno < position.Offset.GetLength(0) - 1; yno++)
        {
          if (this.data[yno - 1, xno] != null && this.data[yno, xno] == null && this.data[yno + 1, xno] != null)
          {
            this.data[yno, xno] = new OblelorPointD((this.data[yno - 1, xno].X + this.data[yno + 1, xno].X) / 2.0, (this.data[yno - 1, xno].Y + this.data[yno + 1, xno].Y) / 2.0);
            this.plot[yno, xno] = new OblelorPointD((plot[yno - 1, xno].X + plot[yno + 1, xno].X) / 2.0, (plot[yno - 1, xno].Y + plot[yno + 1, xno].Y) / 2.0);
          }
        }
      }
      #endregion

      #region /// P1ヘッドの位置検出
      //PACJET系,D1
      //    【縦４倍、横２．５倍の平均化処理】　　　0=None, 1=XAverage, 2=YAverage, 3=YLines
      calcurateP1();
      #endregion

    }

    /// <summary>
    /// Rotates every point of pos about pos[0, 0] by atan(−slope), where slope comes from a
    /// regression over row 0, then moves pos[0, 0] onto org. Points are rewritten in place, so the
    /// caller's array changes, and every cell must hold a point. Example: a slope of 0.001 turns
    /// the grid by about −0.001 rad (−0.057°).
    /// </summary>
    void alignPosition(OblelorPointD[,] pos, OblelorPointD org)
    {
      List<OblelorPointD> sample = new List<OblelorPointD>();
      for (int i = 0; i < pos.GetLength(1); i++)
      {
        // Only row 0 feeds the fit, so its points set the angle for the whole grid.
        sample.Add(pos[0, i]);
      }
      double slope, offset;
      RegressionLine.CreateSlope(sample, out slope, out offset);
      double si = Math.Sin(Math.Atan(-slope));
      double cs = Math.Cos(Math.Atan(-slope));
      // A copy of the first point is taken because the loop overwrites pos[0, 0] on its first
      // pass; reading that cell each time would move the pivot for every later point.
      OblelorPointD st = new OblelorPointD(pos[0, 0]);
      for (int y = 0; y < pos.GetLength(0); y++)
      {
        for (int x = 0; x < pos.GetLength(1); x++)
        {
          double dx = pos[y, x].X - st.X;
          double dy = pos[y, x].Y - st.Y;
          // A 2-D rotation of (dx, dy) by the angle whose sine and cosine are si and cs, followed
          // by a shift by org; pos[0, 0] maps to org because its dx and dy are 0.
          pos[y, x].X = dx * cs - dy * si + org.X;
          pos[y, x].Y = dx * si + dy * cs + org.Y;
        }
      }
    }

    /// <summary>
    /// Rebuilds both sets of marks from the table rows, never from data or plot. Red marks are the
    /// original offsets; blue marks show the change from XO/YO to XM/YM and are drawn only for rows
    /// whose XM and YM are set.
    /// </summary>
    private void redraw()
    {
      List<OblelorPointD> grid = new List<OblelorPointD>();
      List<OblelorPointD> plot = new List<OblelorPointD>();
      if (gridViewSelect.Checked)
      {
        for (int row = 0; row < resultView.Rows.Count; row++)
        {
          int xno = (int)resultView.Rows[row].Cells["XNO"].Value;
          int yno = (int)resultView.Rows[row].Cells["YNO"].Value;
          double xo = (double)resultView.Rows[row].Cells["XO"].Value;
          double yo = (double)resultView.Rows[row].Cells["YO"].Value;
          // The grid view places cells 0.01 apart and adds each offset. For example, xno 3 with XO
          // 0.002 is drawn at X 0.032; the blue mark adds the change XM − XO instead of XO.
          grid.Add(new OblelorPointD(0.01 * xno + xo, 0.01 * yno + yo));
          if (resultView.Rows[row].Cells["XM"].Value != null && resultView.Rows[row].Cells["YM"].Value != null)
          {
            double xm = (double)resultView.Rows[row].Cells["XM"].Value;
            double ym = (double)resultView.Rows[row].Cells["YM"].Value;
            plot.Add(new OblelorPointD(0.01 * xno + (xm - xo), 0.01 * yno + (ym - yo)));
          }
        }
        // The range starts 0.03 before the first cell and ends 0.02 past the column count times
        // 0.01; with 10 columns, X runs from −0.030 to 0.120.
        xyGraph.RangeX = new OblelorRangeD(-0.030, (position.Offset.GetLength(1) * 0.01) + 0.020);
        xyGraph.RangeY = new OblelorRangeD(-0.030, (position.Offset.GetLength(0) * 0.01) + 0.020);
      }
      else
      {
        for (int row = 0; row < resultView.Rows.Count; row++)
        {
          double xo = (double)resultView.Rows[row].Cells["XO"].Value;
          double yo = (double)resultView.Rows[row].Cells["YO"].Value;
          // The points view draws all cells around one origin: red is each original offset and
          // blue the change XM − XO, within a fixed ±0.030 window.
          grid.Add(new OblelorPointD(xo, yo));
          if (resultView.Rows[row].Cells["XM"].Value != null && resultView.Rows[row].Cells["YM"].Value != null)
          {
            double xm = (double)resultView.Rows[row].Cells["XM"].Value;
            double ym = (double)resultView.Rows[row].Cells["YM"].Value;
            plot.Add(new OblelorPointD(xm - xo, ym - yo));
          }
        }
        xyGraph.RangeX = new OblelorRangeD(-0.030, 0.030);
        xyGraph.RangeY = new OblelorRangeD(-0.030, 0.030);
      }
      // Clear runs after the ranges are set and before both AddMarks calls, so each redraw
      // replaces the previous marks.
      xyGraph.Clear();
      xyGraph.AddMarks(grid, Color.Red, 4);
      xyGraph.AddMarks(plot, Color.Blue, 4);
    }

    /// <summary>
    /// Only this button has a handler; checking pointsViewSelect unchecks gridViewSelect through
    /// radio-button grouping, which raises this event too, so this one handler covers both. The
    /// checked button is shown in blue.
    /// </summary>
    private void gridViewSelect_CheckedChanged(object sender, EventArgs e)
    {
      if (gridViewSelect.Checked)
      {
        gridViewSelect.BackColor = Color.Blue;
        pointsViewSelect.BackColor = Color.Transparent;
      }
      else
      {
        gridViewSelect.BackColor = Color.Transparent;
        pointsViewSelect.BackColor = Color.Blue;
      }
      redraw();
    }


    /// <summary>
    /// Three-grid path: rotates m and p so that row 0 lies level and their first point sits on d[0,
    /// 0], places d, m and p onto the position grid, fills one-cell gaps in all three and runs
    /// calcurateP2. Unlike the two-grid overload, it reads every cell without a null check, so all
    /// three grids must be fully filled.
    /// </summary>
    public void Calcurate(OblelorPointD[,] d, OblelorPointD[,] m, OblelorPointD[,] p)
    {
      #region Dimension Check
      // All three grids must have the same shape; the message reports the sizes of d and p even
      // when m is the grid that differs.
      if (d.GetLength(0) != m.GetLength(0) || d.GetLength(0) != p.GetLength(0))
      {
        throw new Exception("Bad Matrix, Data Dimension(0) = " + d.GetLength(0) + ", Result Dimension(0) = " + p.GetLength(0));
      }
      if (d.GetLength(1) != m.GetLength(1) || d.GetLength(1) != p.GetLength(1))
      {
        throw new Exception("Bad Matrix, Data Dimension(1) = " + d.GetLength(1) + ", Result Dimension(1) = " + p.GetLength(1));
      }
      #endregion

      //座標整列
      alignPosition(m, d[0, 0]);
      // alignPosition edits m and p in place, so the caller's arrays come back rotated; d is not
      // rotated and serves as the anchor.
      alignPosition(p, d[0, 0]);

      this.data = new OblelorPointD[position.Offset.GetLength(0), position.Offset.GetLength(1)];
      // A non-null mask makes a later parameterless Calcurate choose calcurateP2.
      this.mask = new OblelorPointD[position.Offset.GetLength(0), position.Offset.GetLength(1)];
      this.plot = new OblelorPointD[position.Offset.GetLength(0), position.Offset.GetLength(1)];

      int minx = (int)Math.Round((d[0, 0].X - position.OriginX) / position.PitchX);
      int maxx = (int)Math.Round((d[0, 0].X - position.OriginX) / position.PitchX);
      int miny = (int)Math.Round((d[0, 0].Y - position.OriginY) / position.PitchY);
      int maxy = (int)Math.Round((d[0, 0].Y - position.OriginY) / position.PitchY);
      for (int yno = 0; yno < d.GetLength(0); yno++)
      {
        for (int xno = 0; xno < d.GetLength(1); xno++)
        {
          int x = (int)Math.Round((d[yno, xno].X - position.OriginX) / position.PitchX);
          int y = (int)Math.Round((d[yno, xno].Y - position.OriginY) / position.PitchY);
          minx = Math.Min(minx, x);
          maxx = Math.Max(maxx, x);
          miny = Math.Min(miny, y);
          maxy = Math.Max(maxy, y);
          // Each cell of d picks its grid cell by rounding against OriginX/PitchX and
          // OriginY/PitchY, and m and p go to the same cell, so all three grids line up by d's
          // position.
          this.data[y, x] = new OblelorPointD(d[yno, xno]);
          this.mask[y, x] = new OblelorPointD(m[yno, xno]);
          this.plot[y, x] = new OblelorPointD(p[yno, xno]);
        }
      }

      #region 中抜け補間処理
      //１号機、２号機D1は周辺のドラム位置から補間する
      for (int yno = 0; yno < position.Offset.GetLength(0); yno++)
      {
        // The gap test looks at data only; mask and plot get midpoints at the same cells, and
        // their neighbours exist because all three were placed together.
        for (int xno = 1; xno < position.Offset.GetLength(1) - 1; xno++)
        {
          if (this.data[yno, xno - 1] != null && this.data[yno, xno] == null && this.data[yno, xno + 1] != null)
          {
            this.data[yno, xno] = new OblelorPointD((this.data[yno, xno - 1].X + this.data[yno, xno + 1].X) / 2.0, (this.data[yno, xno - 1].Y + this.data[yno, xno + 1].Y) / 2.0);
            this.mask[yno, xno] = new OblelorPointD((mask[yno, xno - 1].X + mask[yno, xno + 1].X) / 2.0, (mask[yno, xno - 1].Y + mask[yno, xno + 1].Y) / 2.0);
            this.plot[yno, xno] = new OblelorPointD((plot[yno, xno - 1].X + plot[yno, xno + 1].X) / 2.0, (plot[yno, xno - 1].Y + plot[yno, xno + 1].Y) / 2.0);
          }
        }
      }
      for (int xno = 0; xno < position.Offset.GetLength(1); xno++)
      {
        for (int yno = 1; yno < position.Offset.GetLength(0) - 1; yno++)
        {
          if (this.data[yno - 1, xno] != null && this.data[yno, xno] == null && this.data[yno + 1, xno] != null)
          {
            this.data[yno, xno] = new OblelorPointD((this.data[yno - 1, xno].X + this.data[yno + 1, xno].X) / 2.0, (this.data[yno - 1, xno].Y + this.data[yno + 1, xno].Y) / 2.0);
            this.mask[yno, xno] = new OblelorPointD((mask[yno - 1, xno].X + mask[yno + 1, xno].X) / 2.0, (mask[yno - 1, xno].Y + mask[yno + 1, xno].Y) / 2.0);
            this.plot[yno, xno] = new OblelorPointD((plot[yno - 1, xno].X + plot[yno + 1, xno].X) / 2.0, (plot[yno - 1, xno].Y + plot[yno + 1, xno].Y) / 2.0);
          }
        }
      }
      #endregion

      //PACJET系,D1
      calcurateP2();
    }

    /// <summary>
    /// Reruns the deviation, smoothing and result steps on the stored grids, for example after
    /// AverageMode changes. It returns without action before any grid-building Calcurate or after
    /// SetDefault; mask being null or not picks the path.
    /// </summary>
    public void Calcurate()
    {
      if (data == null) return;
      if (mask == null)
      {
        calcurateP1();
      }
      else
      {
        calcurateP2();
      }
    }

    /// <summary>
    /// Turns each measured cell into the deviation data − plot, replaces outliers and smooths by
    /// AverageMode, removes the mean deviation and adds the centred value to position.Offset to
    /// give the adjusted offsets. It then updates the labels, rewrites XM/YM in every row and
    /// redraws. minx..maxx and miny..maxy enclose the cells holding data.
    /// </summary>
    private void calcurateP1()//PACJET系,D1(最小二乗法直線補正)
    {
      // Starting at the grid size and at 0 lets the first non-null cell set both bounds.
      int minx = data.GetLength(1);
      int maxx = 0;
      int miny = data.GetLength(0);
      int maxy = 0;

        //差分抽出
      OblelorPointD[,] pos = new OblelorPointD[data.GetLength(0), data.GetLength(1)];
      for (int yno = 0; yno < data.GetLength(0); yno++)
      {
        for (int xno = 0; xno < data.GetLength(1); xno++)
        {
          if (data[yno, xno] != null)
          {
            // plot must hold a point wherever data does. Example: data (10.021, 5.000) and plot
            // (10.020, 5.001) give the deviation (0.001, −0.001).
            pos[yno, xno] = new OblelorPointD(data[yno, xno].X - plot[yno, xno].X,
                                          data[yno, xno].Y - plot[yno, xno].Y);

            minx = Math.Min(minx, xno); miny = Math.Min(miny, yno); maxx = Math.Max(maxx, xno); maxy = Math.Max(maxy, yno);
          }
        }
      }

      #region 上下列の偏差
      if (AverageMode == AverageType.AverageX || AverageMode == AverageType.AverageY)
      {
        for (int yno = 0; yno < pos.GetLength(0); yno++)
        {
          for (int xno = 1; xno < pos.GetLength(1) - 1; xno++)
          {
            // Outlier step along each row: if either step to a neighbour is 0.0020 or more, the
            // cell takes the mean of its two neighbours. Example: left 0.0000, cell 0.0030, right
            // 0.0005 give r = 0.0030, so the cell becomes 0.00025. Cells change in place from left
            // to right, so a replaced cell is the left neighbour of the next.
            if (pos[yno, xno - 1] != null && pos[yno, xno] != null && pos[yno, xno + 1] != null)
            {
              double r = pos[yno, xno].X - pos[yno, xno - 1].X;
              double l = pos[yno, xno + 1].X - pos[yno, xno].X;
              if (0.0020 <= Math.Abs(r) || 0.0020 <= Math.Abs(l))
              {
                pos[yno, xno].X = (pos[yno, xno + 1].X + pos[yno, xno - 1].X) / 2.0;
                pos[yno, xno].Y = (pos[yno, xno + 1].Y + pos[yno, xno - 1].Y) / 2.0;
              }

              // The Y test reads the values the X test may have just replaced; replacing a cell
              // twice gives the same mean both times.
              double u = pos[yno, xno].Y - pos[yno, xno - 1].Y;
              double d = pos[yno, xno + 1].Y - pos[yno, xno].Y;
              if (0.0020 <= Math.Abs(u) || 0.0020 <= Math.Abs(d))
              {
                pos[yno, xno].X = (pos[yno, xno + 1].X + pos[yno, xno - 1].X) / 2.0;
                pos[yno, xno].Y = (pos[yno, xno + 1].Y + pos[yno, xno - 1].Y) / 2.0;
              }
            }
          }
        }

        //列について補正
        for (int xno = 0; xno < pos.GetLength(1); xno++)
        {
          // Column step per row block: blocks of PitchYno rows start at StartYno, and only rows
          // yno + 1 to yno + PitchYno − 2 are tested, with neighbours from the same block.
          // Example: StartYno 0 and PitchYno 4 test rows 1 and 2 of rows 0–3; rows above StartYno
          // are never tested.
          for (int yno = position.StartYno; yno < pos.GetLength(0); yno += position.PitchYno)
          {
            for (int p = 1; p < position.PitchYno - 1; p++)
            {
              // Ends this block once the lower neighbour would fall past the last row.
              if (pos.GetLength(0) <= yno + p + 1) break;
              if (pos[yno + p - 1, xno] != null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] != null)
              {
                double u = pos[yno + p, xno].X - pos[yno + p - 1, xno].X;
                double d = pos[yno + p + 1, xno].X - pos[yno + p, xno].X;
                if (0.0020 <= Math.Abs(u) || 0.0020 <= Math.Abs(d))
                {
                  pos[yno + p, xno].X = (pos[yno + p + 1, xno].X + pos[yno + p - 1, xno].X) / 2.0;
                  pos[yno + p, xno].Y = (pos[yno + p + 1, xno].Y + pos[yno + p - 1, xno].Y) / 2.0;
                }

                double l = pos[yno + p, xno].Y - pos[yno + p - 1, xno].Y;
                double r = pos[yno + p + 1, xno].Y - pos[yno + p, xno].Y;
                if (0.0020 <= Math.Abs(l) || 0.0020 <= Math.Abs(r))
                {
                  pos[yno + p, xno].X = (pos[yno + p + 1, xno].X + pos[yno + p - 1, xno].X) / 2.0;
                  pos[yno + p, xno].Y = (pos[yno + p + 1, xno].Y + pos[yno + p - 1, xno].Y) / 2.0;
                }
              }
            }
          }
        }
      }
      #endregion

      // Cells left null in filter are skipped by the statistics and keep their position.Offset
      // value in the result.
      OblelorPointD[,] filter = new OblelorPointD[data.GetLength(0), data.GetLength(1)];

      if (AverageMode == AverageType.AverageX)
      {//画像情報の平均化処理(X位置偏差のみ平均化)
        for (int xno = minx; xno <= maxx; xno++)
        {
          // The first column is paired with its right neighbour, for example 0.001 and 0.003 give
          // 0.002; if that neighbour is null, the cell is kept as it is. The last column is paired
          // with its left neighbour in the same way.
          if (xno == minx)// 【縦４倍、横２．５倍の平均化処理】の左端列の時
          {
            for (int yno = miny; yno <= maxy; yno++)
            {
              if (pos[yno, xno] != null && pos[yno, xno + 1] != null)
              {
                filter[yno, xno] = new OblelorPointD((pos[yno, xno].X + pos[yno, xno + 1].X) / 2.0, (pos[yno, xno].Y + pos[yno, xno + 1].Y) / 2.0);
              }
              else if (pos[yno, xno] != null && pos[yno, xno + 1] == null)
              {
                filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
              }
            }
          }
          else if (xno == maxx)// 【縦４倍、横２．５倍の平均化処理】の右端列の時
          {
            for (int yno = miny; yno <= maxy; yno++)
            {
              if (pos[yno, xno - 1] != null && pos[yno, xno] != null)
              {
                filter[yno, xno] = new OblelorPointD((pos[yno, xno - 1].X + pos[yno, xno].X) / 2.0, (pos[yno, xno - 1].Y + pos[yno, xno].Y) / 2.0);
              }
              else if (pos[yno, xno - 1] == null && pos[yno, xno] != null)
              {
                filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
              }
            }
          }
          else// 【縦４倍、横２．５倍の平均化処理】の中央列(左端列と右端列以外)の時
          {
            for (int yno = miny; yno <= maxy; yno++)
            {
              // An interior cell next to a gap gets no filtered value and so drops out of the
              // statistics.
              if (pos[yno, xno - 1] != null && pos[yno, xno] != null && pos[yno, xno + 1] != null)
              {
                filter[yno, xno] = new OblelorPointD((pos[yno, xno - 1].X + pos[yno, xno].X + pos[yno, xno + 1].X) / 3.0, (pos[yno, xno - 1].Y + pos[yno, xno].Y + pos[yno, xno + 1].Y) / 3.0);
              }
            }
          }
        }
      }
      else if (AverageMode == AverageType.AverageY)
      {//画像情報の平均化処理(Y位置偏差のみ平均化)
        // In each block, the first row is paired with the next row, middle rows take a three-row
        // mean or a two-row mean when one end is missing, and the last row is paired with the row
        // above. Example: StartYno 0 and PitchYno 4 average rows 0–1, 0–2, 1–3 and 2–3 for rows 0,
        // 1, 2 and 3.
        for (int yno = position.StartYno; yno < pos.GetLength(0); yno += position.PitchYno)
        {
          //中抜けP1列Ｙピッチ偏差４倍化
          for (int xno = minx; xno <= maxx; xno++)
          {
            // The break sits in the column loop but tests only yno, so the whole row is skipped
            // once yno + 1 is past the grid.
            if (pos.GetLength(0) <= yno + 1) break;
            if (pos[yno, xno] != null && pos[yno + 1, xno] != null)
            {
              filter[yno, xno] = new OblelorPointD((pos[yno, xno].X + pos[yno + 1, xno].X) / 2.0, (pos[yno, xno].Y + pos[yno + 1, xno].Y) / 2.0);
            }
            else if (pos[yno, xno] != null && pos[yno + 1, xno] == null)
            {
              filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
            }
          }

          //Pヘッド左右列偏差４倍化
          for (int p = 1; p < position.PitchYno - 1; p++)
          {
            // Middle rows p = 1 to PitchYno − 2 of the block; as above, the break ends the row
            // once its lower neighbour is past the grid.
            for (int xno = minx; xno <= maxx; xno++)
            {
              if (pos.GetLength(0) <= yno + p + 1) break;
              if (pos[yno + p - 1, xno] != null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] != null)
              {
                filter[yno + p, xno] = new OblelorPointD((pos[yno + p - 1, xno].X + pos[yno + p, xno].X + pos[yno + p + 1, xno].X) / 3.0,
                                                     (pos[yno + p - 1, xno].Y + pos[yno + p, xno].Y + pos[yno + p + 1, xno].Y) / 3.0);
              }
              else if (pos[yno + p - 1, xno] != null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] == null)
              {
                // With the lower neighbour missing, the mean uses the upper neighbour and the
                // cell; with both neighbours or the cell itself missing, the cell gets no filtered
                // value.
                filter[yno + p, xno] = new OblelorPointD((pos[yno + p - 1, xno].X + pos[yno + p, xno].X) / 2.0,
                                                     (pos[yno + p - 1, xno].Y + pos[yno + p, xno].Y) / 2.0);
              }
              else if (pos[yno + p - 1, xno] == null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] != null)
              {
                filter[yno + p, xno] = new OblelorPointD((pos[yno + p, xno].X + pos[yno + p + 1, xno].X) / 2.0,
                                                     (pos[yno + p, xno].Y + pos[yno + p + 1, xno].Y) / 2.0);
              }
            }
          }

          //中抜けP2列
          for (int xno = minx; xno <= maxx; xno++)
          {
            // The block's last row is yno + PitchYno − 1; if it is past the grid, this pass stops.
            if (pos.GetLength(0) <= yno + position.PitchYno - 1) break;
            if (pos[yno + position.PitchYno - 1, xno] != null)
            {
              if (pos[yno + position.PitchYno - 2, xno] != null)
              {
                filter[yno + position.PitchYno - 1, xno] = new OblelorPointD((pos[yno + position.PitchYno - 2, xno].X + pos[yno + position.PitchYno - 1, xno].X) / 2.0,
                                                                         (pos[yno + position.PitchYno - 2, xno].Y + pos[yno + position.PitchYno - 1, xno].Y) / 2.0);
              }
              else
              {
                filter[yno + position.PitchYno - 1, xno] = new OblelorPointD(pos[yno + position.PitchYno - 1, xno]);
              }
            }
          }
        }
      }
      else if (AverageMode == AverageType.YLines)
      {
        // The loop has no condition. It walks blocks from StartYno in steps of PitchYno, skips
        // blocks that end above miny, clamps each block's rows to miny..maxy, and stops at the
        // first block that starts after maxy.
        for (int block = 0; ; block++)
        {
          int yst = position.StartYno + position.PitchYno * block;
          int yed = position.StartYno + position.PitchYno * (block + 1) - 1;

          if (yed < miny) continue;
          if (maxy < yst) break;
          if (yst < miny) yst = miny;
          if (maxy < yed) yed = maxy;

          List<OblelorPointD> slst = new List<OblelorPointD>();//補間用Y-X座標リスト

          int mx;
          // mx is the window width in columns, at most 5, and smaller only when the measured span
          // is narrower: minx 0 and maxx 2 give mx 3.
          if (4 <= maxx - minx) mx = 4; else mx = maxx - minx;
          mx += 1;
          for (int xno = minx; xno <= maxx; xno++)
          {
            // A window of mx columns is centred on xno and shifted back inside [minx, maxx] at the
            // edges. Example: minx = 0, maxx = 9, mx = 5 gives xpos = xno - 2, clamped to 0 for
            // xno < 2 and to 5 for xno ≥ 7 (the last window ends at column 9).
            int xpos = xno - mx / 2;
            if (xpos < minx) { xpos = minx; } else if (maxx < xpos + mx - 1) { xpos = ((maxx - mx + 1) < minx) ? minx : (maxx - mx + 1); }
            //Y位置ごとに平均値を作る
            slst.Clear();
            for (int yno = yst; yno <= yed; yno++)
            {
              // Each row becomes one fit point with swapped axes. Its X is the window mean of Y
              // deviations plus PitchY times the row's place in the block, which spreads the rows
              // along the fit's x axis. Its Y is the window mean of X deviations. Cells are read
              // without null checks, so every cell in the window must hold a value.
              slst.Add(new OblelorPointD());
              for (int mno = 0; mno < mx; mno++)
              {
                slst[yno - yst].Y += pos[yno, xpos + mno].X;
                slst[yno - yst].X += pos[yno, xpos + mno].Y;
              }
              slst[yno - yst].Y = slst[yno - yst].Y / mx;
              slst[yno - yst].X = (slst[yno - yst].X / mx) + position.PitchY * (yno - yst);
            }

            //３点以上の平均位置データを1次直線補間して座標系に戻す
            double slope, offset;
            // Inside this loop, offset is the local double set by the fit, not the offset field,
            // which is reset after the filtering.
            RegressionLine.CreateSlope(slst, out slope, out offset);
            for (int yno = yst; yno <= yed; yno++)
            {
              // The fitted line gives the X deviation for each row, and Y returns to the mean Y
              // deviation once the pitch term is removed. Example: PitchY 0.5, row index 2 and
              // mean Y deviation 0.001 give X 1.001 and then Y = 1.001 − 1.0 = 0.001.
              filter[yno, xno] = new OblelorPointD(slst[yno - yst].X * slope + offset,
                                               slst[yno - yst].X - position.PitchY * (yno - yst));
            }
          }
        }
      }
      else
      {
        // Copies every non-null deviation in the measured window unchanged.
        for (int yno = miny; yno <= maxy; yno++)
        {
          for (int xno = minx; xno <= maxx; xno++)
          {
            if (pos[yno, xno] != null)
            {
              filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
            }
          }
        }
      }

      #region 差分のみ再抽出
      // The mean of all filtered values is shown as OFF and subtracted so the remaining deviations
      // centre on zero. Example: (0.001, 0) and (0.003, 0) give a mean of (0.002, 0).
      offset.SetXY(0.0, 0.0);
      int cnt = 0;
      //差分のデータを再抽出
      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            offset.X += filter[yno, xno].X;
            offset.Y += filter[yno, xno].Y;
            cnt++;
          }
        }
      }
      offset.X /= cnt;
      offset.Y /= cnt;

      // Min and max start from the extreme double values, so the first filtered cell sets both.
      errorX.Min = double.MaxValue;
      errorX.Max = double.MinValue;
      errorY.Min = double.MaxValue;
      errorY.Max = double.MinValue;

      double aver = 0;
      double stdev = 0;
      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            // Centring changes filter in place, so the range and length sums see zero-mean values;
            // in the example, the cells become (−0.001, 0) and (0.001, 0).
            filter[yno, xno].X -= offset.X;
            filter[yno, xno].Y -= offset.Y;
            errorX.Min = Math.Min(filter[yno, xno].X, errorX.Min);
            errorX.Max = Math.Max(filter[yno, xno].X, errorX.Max);
            errorY.Min = Math.Min(filter[yno, xno].Y, errorY.Min);
            errorY.Max = Math.Max(filter[yno, xno].Y, errorY.Max);

            // aver is the mean length of the centred deviation vectors, which is 0.001 in the
            // example because both lengths are 0.001.
            aver += Math.Sqrt(Math.Pow(filter[yno, xno].X, 2) + Math.Pow(filter[yno, xno].Y, 2));
          }
        }
      }
      aver /= cnt;

      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            stdev += Math.Pow(Math.Sqrt(Math.Pow(filter[yno, xno].X, 2) + Math.Pow(filter[yno, xno].Y, 2)) - aver, 2);
          }
        }
      }
      // The 3-sigma value is the sample standard deviation of those lengths, divisor cnt − 1,
      // times 3; in the example both lengths equal aver, so it is 0.
      stdev = Math.Sqrt(stdev / (cnt - 1)) * 3.0;

      // Each adjusted offset is position.Offset plus the centred deviation, so a cell that matches
      // the mean keeps its offset; a window cell without a filtered value keeps its offset too.
      OblelorPointD[,] result = new OblelorPointD[position.Offset.GetLength(0), position.Offset.GetLength(1)];
      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            result[yno, xno] = new OblelorPointD(position.Offset[yno, xno].X + filter[yno, xno].X,
                                             position.Offset[yno, xno].Y + filter[yno, xno].Y);
          }
          else
          {
            result[yno, xno] = new OblelorPointD(position.Offset[yno, xno]);
          }
        }
      }

      // Cells outside the measured window [miny..maxy, minx..maxx] copy the nearest edge cell,
      // e.g. with minx = 2 the cells at xno 0 and 1 take the value at xno 2 of the same clamped
      // row. result[ys, xs] was filled above, from position.Offset where filter was null.
      for (int yno = 0; yno < result.GetLength(0); yno++)
      {
        for (int xno = 0; xno < result.GetLength(1); xno++)
        {
          int ys;
          if (yno < miny) ys = miny; else if (maxy < yno) ys = maxy; else ys = yno;
          int xs;
          if (xno < minx) xs = minx; else if (maxx < xno) xs = maxx; else xs = xno;


          if (ys != yno || xs != xno)
          {
            result[yno, xno] = new OblelorPointD(result[ys, xs]);
          }
        }
      }

      // All five labels show four decimals in mm from this calculation.
      offsetLabel.Text = "OFF = " + offset.X.ToString("F4") + ", " + offset.Y.ToString("F4") + "[mm]";
      xRangeLabel.Text = "XR = " + errorX.Min.ToString("F4") + ", " + errorX.Max.ToString("F4") + "[mm]";
      yRangeLabel.Text = "YR = " + errorY.Min.ToString("F4") + ", " + errorY.Max.ToString("F4") + "[mm]";
      aveLabel.Text = "AVE = " + aver.ToString("F4") + "[mm]";
      stdevLabel.Text = "3 SIGMA = " + stdev.ToString("F4") + "[mm]";
      #endregion


      // Rows are rebuilt instead of edited: XNO to YO come from the current rows, and XM/YM come
      // from result at each row's own indices, so every row's XNO and YNO must lie inside
      // position.Offset.
      DataGridViewRow[] rows = new DataGridViewRow[resultView.Rows.Count];
      for (int i = 0; i < this.resultView.Rows.Count; i++)
      {
        int xno = (int)resultView.Rows[i].Cells["XNO"].Value;
        int yno = (int)resultView.Rows[i].Cells["YNO"].Value;
        DataGridViewRow row = new DataGridViewRow();
        row.CreateCells(this.resultView);
        row.Cells[0].Value = xno;
        row.Cells[1].Value = yno;
        row.Cells[2].Value = (double)resultView.Rows[i].Cells["XO"].Value;
        row.Cells[3].Value = (double)resultView.Rows[i].Cells["YO"].Value;
        row.Cells[4].Value = result[yno, xno].X;
        row.Cells[5].Value = result[yno, xno].Y;
        rows[i] = row;
      }
      this.resultView.Rows.Clear();
      this.resultView.Rows.AddRange(rows);

      // Setting Checked while the points view is active raises CheckedChanged, which redraws;
      // either branch therefore redraws once and leaves the graph in the grid view.
      if (gridViewSelect.Checked)
      {
        this.redraw();
      }
      else
      {
        this.gridViewSelect.Checked = true;
      }
    }

    /// <summary>
    /// Follows the same steps as calcurateP1, but the deviation is mask − plot; data only marks
    /// which cells hold a measurement. Results, labels, table rows and redraw follow the same rules
    /// as calcurateP1.
    /// </summary>
    private void calcurateP2()//P1以外
    {
      int minx = data.GetLength(1);
      int maxx = 0;
      int miny = data.GetLength(0);
      int maxy = 0;

      //差分抽出
      OblelorPointD[,] pos = new OblelorPointD[data.GetLength(0), data.GetLength(1)];
      for (int yno = 0; yno < data.GetLength(0); yno++)
      {
        for (int xno = 0; xno < data.GetLength(1); xno++)
        {
          if (data[yno, xno] != null)
          {
            // mask and plot must hold a point wherever data does; both were rotated into d's frame
            // by the three-grid Calcurate, the only method that sets mask.
            pos[yno, xno] = new OblelorPointD(mask[yno, xno].X - plot[yno, xno].X,
                                          mask[yno, xno].Y - plot[yno, xno].Y);

            minx = Math.Min(minx, xno); miny = Math.Min(miny, yno); maxx = Math.Max(maxx, xno); maxy = Math.Max(maxy, yno);
          }
        }
      }

      #region 上下列の偏差
      if (AverageMode == AverageType.AverageX || AverageMode == AverageType.AverageY)
      {
        for (int yno = 0; yno < pos.GetLength(0); yno++)
        {
          for (int xno = 1; xno < pos.GetLength(1) - 1; xno++)
          {
            // Applies the same 0.0020 outlier replacement as calcurateP1, to the mask-based
            // deviations.
            if (pos[yno, xno - 1] != null && pos[yno, xno] != null && pos[yno, xno + 1] != null)
            {
              double r = pos[yno, xno].X - pos[yno, xno - 1].X;
              double l = pos[yno, xno + 1].X - pos[yno, xno].X;
              if (0.0020 <= Math.Abs(r) || 0.0020 <= Math.Abs(l))
              {
                pos[yno, xno].X = (pos[yno, xno + 1].X + pos[yno, xno - 1].X) / 2.0;
                pos[yno, xno].Y = (pos[yno, xno + 1].Y + pos[yno, xno - 1].Y) / 2.0;
              }

              double u = pos[yno, xno].Y - pos[yno, xno - 1].Y;
              double d = pos[yno, xno + 1].Y - pos[yno, xno].Y;
              if (0.0020 <= Math.Abs(u) || 0.0020 <= Math.Abs(d))
              {
                pos[yno, xno].X = (pos[yno, xno + 1].X + pos[yno, xno - 1].X) / 2.0;
                pos[yno, xno].Y = (pos[yno, xno + 1].Y + pos[yno, xno - 1].Y) / 2.0;
              }
            }
          }
        }

        //列について補正
        for (int xno = 0; xno < pos.GetLength(1); xno++)
        {
          for (int yno = position.StartYno; yno < pos.GetLength(0); yno += position.PitchYno)
          {
            for (int p = 1; p < position.PitchYno - 1; p++)
            {
              if (pos.GetLength(0) <= yno + p + 1) break;
              if (pos[yno + p - 1, xno] != null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] != null)
              {
                double u = pos[yno + p, xno].X - pos[yno + p - 1, xno].X;
                double d = pos[yno + p + 1, xno].X - pos[yno + p, xno].X;
                if (0.0020 <= Math.Abs(u) || 0.0020 <= Math.Abs(d))
                {
                  pos[yno + p, xno].X = (pos[yno + p + 1, xno].X + pos[yno + p - 1, xno].X) / 2.0;
                  pos[yno + p, xno].Y = (pos[yno + p + 1, xno].Y + pos[yno + p - 1, xno].Y) / 2.0;
                }

                double l = pos[yno + p, xno].Y - pos[yno + p - 1, xno].Y;
                double r = pos[yno + p + 1, xno].Y - pos[yno + p, xno].Y;
                if (0.0020 <= Math.Abs(l) || 0.0020 <= Math.Abs(r))
                {
                  pos[yno + p, xno].X = (pos[yno + p + 1, xno].X + pos[yno + p - 1, xno].X) / 2.0;
                  pos[yno + p, xno].Y = (pos[yno + p + 1, xno].Y + pos[yno + p - 1, xno].Y) / 2.0;
                }
              }
            }
          }
        }
      }
      #endregion

      OblelorPointD[,] filter = new OblelorPointD[data.GetLength(0), data.GetLength(1)];

      // The AverageX, AverageY, YLines and None filters below match calcurateP1 cell for cell.
      if (AverageMode == AverageType.AverageX)
      {//画像情報の平均化処理(X位置偏差のみ平均化)
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (xno == minx)// 【縦４倍、横２．５倍の平均化処理】の左端列の時
          {
            for (int yno = miny; yno <= maxy; yno++)
            {
              if (pos[yno, xno] != null && pos[yno, xno + 1] != null)
              {
                filter[yno, xno] = new OblelorPointD((pos[yno, xno].X + pos[yno, xno + 1].X) / 2.0, (pos[yno, xno].Y + pos[yno, xno + 1].Y) / 2.0);
              }
              else if (pos[yno, xno] != null && pos[yno, xno + 1] == null)
              {
                filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
              }
            }
          }
          else if (xno == maxx)// 【縦４倍、横２．５倍の平均化処理】の右端列の時
          {
            for (int yno = miny; yno <= maxy; yno++)
            {
              if (pos[yno, xno - 1] != null && pos[yno, xno] != null)
              {
                filter[yno, xno] = new OblelorPointD((pos[yno, xno - 1].X + pos[yno, xno].X) / 2.0, (pos[yno, xno - 1].Y + pos[yno, xno].Y) / 2.0);
              }
              else if (pos[yno, xno - 1] == null && pos[yno, xno] != null)
              {
                filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
              }
            }
          }
          else// 【縦４倍、横２．５倍の平均化処理】の中央列(左端列と右端列以外)の時
          {
            for (int yno = miny; yno <= maxy; yno++)
            {
              if (pos[yno, xno - 1] != null && pos[yno, xno] != null && pos[yno, xno + 1] != null)
              {
                filter[yno, xno] = new OblelorPointD((pos[yno, xno - 1].X + pos[yno, xno].X + pos[yno, xno + 1].X) / 3.0, (pos[yno, xno - 1].Y + pos[yno, xno].Y + pos[yno, xno + 1].Y) / 3.0);
              }
            }
          }
        }
      }
      else if (AverageMode == AverageType.AverageY)
      {//画像情報の平均化処理(Y位置偏差のみ平均化)
        for (int yno = position.StartYno; yno < pos.GetLength(0); yno += position.PitchYno)
        {
          //中抜けP1列Ｙピッチ偏差４倍化
          for (int xno = minx; xno <= maxx; xno++)
          {
            if (pos.GetLength(0) <= yno + 1) break;
            if (pos[yno, xno] != null && pos[yno + 1, xno] != null)
            {
              filter[yno, xno] = new OblelorPointD((pos[yno, xno].X + pos[yno + 1, xno].X) / 2.0, (pos[yno, xno].Y + pos[yno + 1, xno].Y) / 2.0);
            }
            else if (pos[yno, xno] != null && pos[yno + 1, xno] == null)
            {
              filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
            }
          }

          //Pヘッド左右列偏差４倍化
          for (int p = 1; p < position.PitchYno - 1; p++)
          {
            for (int xno = minx; xno <= maxx; xno++)
            {
              if (pos.GetLength(0) <= yno + p + 1) break;
              if (pos[yno + p - 1, xno] != null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] != null)
              {
                filter[yno + p, xno] = new OblelorPointD((pos[yno + p - 1, xno].X + pos[yno + p, xno].X + pos[yno + p + 1, xno].X) / 3.0,
                                                     (pos[yno + p - 1, xno].Y + pos[yno + p, xno].Y + pos[yno + p + 1, xno].Y) / 3.0);
              }
              else if (pos[yno + p - 1, xno] != null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] == null)
              {
                filter[yno + p, xno] = new OblelorPointD((pos[yno + p - 1, xno].X + pos[yno + p, xno].X) / 2.0,
                                                     (pos[yno + p - 1, xno].Y + pos[yno + p, xno].Y) / 2.0);
              }
              else if (pos[yno + p - 1, xno] == null && pos[yno + p, xno] != null && pos[yno + p + 1, xno] != null)
              {
                filter[yno + p, xno] = new OblelorPointD((pos[yno + p, xno].X + pos[yno + p + 1, xno].X) / 2.0,
                                                     (pos[yno + p, xno].Y + pos[yno + p + 1, xno].Y) / 2.0);
              }
            }
          }

          //中抜けP2列
          for (int xno = minx; xno <= maxx; xno++)
          {
            if (pos.GetLength(0) <= yno + position.PitchYno - 1) break;
            if (pos[yno + position.PitchYno - 1, xno] != null)
            {
              if (pos[yno + position.PitchYno - 2, xno] != null)
              {
                filter[yno + position.PitchYno - 1, xno] = new OblelorPointD((pos[yno + position.PitchYno - 2, xno].X + pos[yno + position.PitchYno - 1, xno].X) / 2.0,
                                                                         (pos[yno + position.PitchYno - 2, xno].Y + pos[yno + position.PitchYno - 1, xno].Y) / 2.0);
              }
              else
              {
                filter[yno + position.PitchYno - 1, xno] = new OblelorPointD(pos[yno + position.PitchYno - 1, xno]);
              }
            }
          }
        }
      }
      else if (AverageMode == AverageType.YLines)
      {
        for (int block = 0; ; block++)
        {
          int yst = position.StartYno + position.PitchYno * block;
          int yed = position.StartYno + position.PitchYno * (block + 1) - 1;

          if (yed < miny) continue;
          if (maxy < yst) break;
          if (yst < miny) yst = miny;
          if (maxy < yed) yed = maxy;

          List<OblelorPointD> slst = new List<OblelorPointD>();//補間用Y-X座標リスト

          int mx;
          if (4 <= maxx - minx) mx = 4; else mx = maxx - minx;
          mx += 1;
          for (int xno = minx; xno <= maxx; xno++)
          {
            int xpos = xno - mx / 2;
            if (xpos < minx) { xpos = minx; } else if (maxx < xpos + mx - 1) { xpos = ((maxx - mx + 1) < minx) ? minx : (maxx - mx + 1); }
            //Y位置ごとに平均値を作る
            slst.Clear();
            for (int yno = yst; yno <= yed; yno++)
            {
              slst.Add(new OblelorPointD());
              for (int mno = 0; mno < mx; mno++)
              {
                slst[yno - yst].Y += pos[yno, xpos + mno].X;
                slst[yno - yst].X += pos[yno, xpos + mno].Y;
              }
              slst[yno - yst].Y = slst[yno - yst].Y / mx;
              slst[yno - yst].X = (slst[yno - yst].X / mx) + position.PitchY * (yno - yst);
            }

            //３点以上の平均位置データを1次直線補間して座標系に戻す
            double slope, offset;
            // As in calcurateP1, offset here is the local double set by the fit, not the field.
            RegressionLine.CreateSlope(slst, out slope, out offset);
            for (int yno = yst; yno <= yed; yno++)
            {
              filter[yno, xno] = new OblelorPointD(slst[yno - yst].X * slope + offset,
                                               slst[yno - yst].X - position.PitchY * (yno - yst));
            }
          }
        }
      }
      else
      {
        for (int yno = miny; yno <= maxy; yno++)
        {
          for (int xno = minx; xno <= maxx; xno++)
          {
            if (pos[yno, xno] != null)
            {
              filter[yno, xno] = new OblelorPointD(pos[yno, xno]);
            }
          }
        }
      }

      #region 差分のみ再抽出
      // Centres on the mean and computes the ranges, mean length and 3-sigma value in the same way
      // as calcurateP1.
      offset.SetXY(0.0, 0.0);
      int cnt = 0;
      //差分のデータを再抽出
      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            offset.X += filter[yno, xno].X;
            offset.Y += filter[yno, xno].Y;
            cnt++;
          }
        }
      }
      offset.X /= cnt;
      offset.Y /= cnt;

      errorX.Min = double.MaxValue;
      errorX.Max = double.MinValue;
      errorY.Min = double.MaxValue;
      errorY.Max = double.MinValue;

      double aver = 0;
      double stdev = 0;
      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            filter[yno, xno].X -= offset.X;
            filter[yno, xno].Y -= offset.Y;
            errorX.Min = Math.Min(filter[yno, xno].X, errorX.Min);
            errorX.Max = Math.Max(filter[yno, xno].X, errorX.Max);
            errorY.Min = Math.Min(filter[yno, xno].Y, errorY.Min);
            errorY.Max = Math.Max(filter[yno, xno].Y, errorY.Max);

            aver += Math.Sqrt(Math.Pow(filter[yno, xno].X, 2) + Math.Pow(filter[yno, xno].Y, 2));
          }
        }
      }
      aver /= cnt;

      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            stdev += Math.Pow(Math.Sqrt(Math.Pow(filter[yno, xno].X, 2) + Math.Pow(filter[yno, xno].Y, 2)) - aver, 2);
          }
        }
      }
      stdev = Math.Sqrt(stdev / (cnt - 1)) * 3.0;

      // Adjusted offsets are position.Offset plus the centred deviation, or the unchanged offset
      // where filter is null.
      OblelorPointD[,] result = new OblelorPointD[position.Offset.GetLength(0), position.Offset.GetLength(1)];
      for (int yno = miny; yno <= maxy; yno++)
      {
        for (int xno = minx; xno <= maxx; xno++)
        {
          if (filter[yno, xno] != null)
          {
            result[yno, xno] = new OblelorPointD(position.Offset[yno, xno].X + filter[yno, xno].X,
                                             position.Offset[yno, xno].Y + filter[yno, xno].Y);
          }
          else
          {
            result[yno, xno] = new OblelorPointD(position.Offset[yno, xno]);
          }
        }
      }

      // Cells outside the measured window copy the nearest window cell, as in calcurateP1.
      for (int yno = 0; yno < result.GetLength(0); yno++)
      {
        for (int xno = 0; xno < result.GetLength(1); xno++)
        {
          int ys;
          if (yno < miny) ys = miny; else if (maxy < yno) ys = maxy; else ys = yno;
          int xs;
          if (xno < minx) xs = minx; else if (maxx < xno) xs = maxx; else xs = xno;


          if (ys != yno || xs != xno)
          {
            result[yno, xno] = new OblelorPointD(result[ys, xs]);
          }
        }
      }

      offsetLabel.Text = "OFF = " + offset.X.ToString("F4") + ", " + offset.Y.ToString("F4") + "[mm]";
      xRangeLabel.Text = "XR = " + errorX.Min.ToString("F4") + ", " + errorX.Max.ToString("F4") + "[mm]";
      yRangeLabel.Text = "YR = " + errorY.Min.ToString("F4") + ", " + errorY.Max.ToString("F4") + "[mm]";
      aveLabel.Text = "AVE = " + aver.ToString("F4") + "[mm]";
      stdevLabel.Text = "3 SIGMA = " + stdev.ToString("F4") + "[mm]";
      #endregion


      // Rebuilds the rows with the original XO/YO and the new XM/YM from result, indexed by each
      // row's XNO and YNO.
      DataGridViewRow[] rows = new DataGridViewRow[resultView.Rows.Count];
      for (int i = 0; i < this.resultView.Rows.Count; i++)
      {
        int xno = (int)resultView.Rows[i].Cells["XNO"].Value;
        int yno = (int)resultView.Rows[i].Cells["YNO"].Value;
        DataGridViewRow row = new DataGridViewRow();
        row.CreateCells(this.resultView);
        row.Cells[0].Value = xno;
        row.Cells[1].Value = yno;
        row.Cells[2].Value = (double)resultView.Rows[i].Cells["XO"].Value;
        row.Cells[3].Value = (double)resultView.Rows[i].Cells["YO"].Value;
        row.Cells[4].Value = result[yno, xno].X;
        row.Cells[5].Value = result[yno, xno].Y;
        rows[i] = row;
      }
      this.resultView.Rows.Clear();
      this.resultView.Rows.AddRange(rows);


      // Either branch redraws once and leaves the graph in the grid view.
      if (gridViewSelect.Checked)
      {
        this.redraw();
      }
      else
      {
        this.gridViewSelect.Checked = true;
      }
    }

    /// <summary>
    /// Writes a header line and then one line per table row in table order, with values separated
    /// by a comma and a space and offsets to four decimals. StreamWriter creates the file or
    /// overwrites an existing one at path.
    /// </summary>
    public void SaveResult(string path)
    {
      using (StreamWriter writer = new StreamWriter(path))
      {
        writer.WriteLine("XNO, YNO, ORG(X), ORG(Y), MOD(X), MOD(Y)");
        for (int i = 0; i < resultView.Rows.Count; i++)
        {
          int xno = (int)resultView.Rows[i].Cells["XNO"].Value;
          int yno = (int)resultView.Rows[i].Cells["YNO"].Value;
          double xo = (double)resultView.Rows[i].Cells["XO"].Value;
          double yo = (double)resultView.Rows[i].Cells["YO"].Value;
          // XM and YM are unboxed without a null check, so every row needs a calculated result;
          // after SetDefault or the Positions setter these casts throw.
          double xm = (double)resultView.Rows[i].Cells["XM"].Value;
          double ym = (double)resultView.Rows[i].Cells["YM"].Value;
          writer.WriteLine(xno + ", " + yno + ", " + xo.ToString("F4") + ", " + yo.ToString("F4") + ", " + xm.ToString("F4") + ", " + ym.ToString("F4"));
        }
      }
    }
  }
}
