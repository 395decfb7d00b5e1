/*
 * Holds shared alignment state for three or four cameras and turns the per-cell mark coordinates
 * in Params into grids of table positions, while the Make…Positions methods are left abstract. The
 * arrange methods read Params.MarkPosition, Params.MarkNo and the board size, shift every mark by
 * the board corner derived from TableCenter, and fill MarkPosition, MarkShapeId, CorrectionCenter,
 * RowCount and ColumnCount. The sameNext and getMax helpers read those fields, so an arrange
 * method has to run before them. GetScanCameraInfo cuts the per-camera view lists A1Info to A4Info
 * into scans, and Message dumps them as text. CameraCount must be set to 3 or 4 for either to give
 * anything, and ClearPositions resets current positions, measured flags and Offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Oblelor.McLibs;

namespace Oblelor.Alignment {
	public abstract class AlignOrder {
		public double CameraPitch = 118.0;

		/// <summary>
		/// Home positions of the cameras. ClearPositions builds the current positions from them,
		/// and GetScanCameraInfo treats a view whose AveX exactly equals the matching origin X as a
		/// scan boundary.
		/// </summary>
		public OblelorPointD A1Origin = new OblelorPointD(0, 0);
		public OblelorPointD A2Origin = new OblelorPointD(0, 0);
		public OblelorPointD A3Origin = new OblelorPointD(0, 0);
		public OblelorPointD A4Origin = new OblelorPointD(0, 0);

		public double A1Stroke = 180.0;
		public double A3Stroke = 180.0;

		public double CsMeasurePitch = 1.0;

		/// <summary>
		/// Distance limits for grouping: the sameNext helpers return false once a gap exceeds them.
		/// arrangeAlignMarks also refuses a 1×2 mark grid when the first two marks differ in Y by
		/// more than MeasureRangeY.
		/// </summary>
		public double MeasureRangeX = 0.0;
		public double MeasureRangeY = 0.0;

		/// <summary>
		/// Marks in Params are relative to the board corner; the arrange methods add TableCenter
		/// minus half the board size to put them in table coordinates.
		/// </summary>
		public OblelorPointD TableCenter = new OblelorPointD(0, 0);

		public OblelorPointD Offset = new OblelorPointD(0, 0);

		public double CsPitch = 0.0;

		/// <summary>
		/// Zero until CameraCount is set. Message loops over this many cameras, and
		/// GetScanCameraInfo throws for any value but 3 or 4.
		/// </summary>
		protected int cameraCount = 0;

		/// <summary>
		/// Must be assigned before any arrange method runs; they read its MarkPosition, MarkNo,
		/// CorrectionCenter and BoardSize.
		/// </summary>
		public AlignParams Params = null;

		/// <summary>
		/// Upper bounds on the alignment grid, checked by arrangeAlignMarks.
		/// </summary>
		public const int MAX_ROWS = 150;
		public const int MAX_COLUMNS = 150;

		/// <summary>
		/// Upper bounds on the compacted mark grid inside one alignment cell. arrangeAlignMarks
		/// also uses MAX_MARKS_ROWS * 100 as the search limit for both grid dimensions.
		/// </summary>
		public const int MAX_MARKS_ROWS = 7;
		public const int MAX_MARKS_COLUMNS = 7;

		public OblelorPointD A1CurPosition = new OblelorPointD(0, 0);
		public OblelorPointD A2CurPosition = new OblelorPointD(0, 0);
		public OblelorPointD A3CurPosition = new OblelorPointD(0, 0);
		public OblelorPointD A4CurPosition = new OblelorPointD(0, 0);

		protected bool a1Measured = false;
		protected bool a2Measured = false;
		protected bool a3Measured = false;
		protected bool a4Measured = false;

		/// <summary>
		/// Per-camera view lists. GetScanCameraInfo reads all of them with indices taken from
		/// A1Info, so they are expected to have the same length.
		/// </summary>
		public List<CameraViewInfo> A1Info = new List<CameraViewInfo>();
		public List<CameraViewInfo> A2Info = new List<CameraViewInfo>();
		public List<CameraViewInfo> A3Info = new List<CameraViewInfo>();
		public List<CameraViewInfo> A4Info = new List<CameraViewInfo>();

		public int ViewColumnCount = 0;
		public int ViewRowCount = 0;

		/// <summary>
		/// Outer index is [alignment row, alignment column]; the inner array is [mark row, mark
		/// column] of table positions. A cell with no marks stays null, and inside a cell a null
		/// entry means no mark at that grid spot. MarkShapeId mirrors this layout with one id array
		/// per mark.
		/// </summary>
		public OblelorPointD[,][,] MarkPosition = null;
		/// <summary>
		/// One point per alignment cell, shifted and rounded like the marks; only arrangeAlignMarks
		/// fills it.
		/// </summary>
		public OblelorPointD[,] CorrectionCenter = null;
		public int[,][,][] MarkShapeId = null;

		protected CameraViewInfo[,] mixedMarks = null;

		/// <summary>
		/// Alignment grid size after arrangeAlignMarks or arrangeAlignMarksWithEdge.
		/// arrangeMeasurementMarks stores the mark grid size of its single cell here instead.
		/// </summary>
		public int RowCount = 0;
		public int ColumnCount = 0;

		// Multi Scale Measurement.
		public bool MeasureScaleEveryTime = false;
		public bool MeasureScaleOrigin = false;

		/// <summary>
		/// Order of views within a scan: Forward keeps list order, Backward reverses it, and Both
		/// alternates by scan number, with even scans forward and odd scans reversed.
		/// </summary>
		public enum ScanMethod
		{
			Forward,
			Backward,
			Both
		}

		#region Make Measurement Position Methods.

		// Make Master Glass Measurement Positions.
		public abstract void MakeMasterGlassMeasurementPositions(AlignMachineType type, OblelorRectD area, bool skip);

		// Make Master Glas Plot Positions.

		public abstract void MakeMasterGlassPlotPositions(AlignMachineType type, OblelorRectD area, bool skip);

		// Make Master Glas Adjust Align Positions.

		public abstract void MakeAdjustAlignPositions(AlignMachineType type, OblelorRectD area, bool skip);

		#endregion Make Measurement Position Methods.

		#region Make Target Positions for Real Board.

		// Make Target Position for Normal Measurement.
		public abstract void MakeMeasurementPositions();
		/// <summary>
		/// Dumps every camera view up to cameraCount. Each view gets one line with its average X
		/// and Y to three decimals, followed by one indented line per mark with its alignment and
		/// mark row and column numbers, X, Y and shape number. Returns an empty string while
		/// cameraCount is 0.
		/// </summary>
		public string Message
		{
			get
			{
				// Starts with an initial capacity of 1,048,576 characters; the builder grows past
				// that if needed.
				StringBuilder str = new StringBuilder((1024 * 1024));
				for (int c = 0; c < cameraCount; ++c)
				{
					List<CameraViewInfo> cv = null;

					switch (c)
					{
						case 0:
							cv = this.A1Info;
							break;
						case 1:
							cv = this.A2Info;
							break;
						case 2:
							cv = this.A3Info;
							break;
						// Camera indices past 2 all map to A4Info.
						default:
						case 3:
							cv = this.A4Info;
							break;
					}
					for (int j = 0; j < cv.Count; ++j)
					{
						str.AppendLine("A" + (c + 1) + "[" + j + "] = " + cv[j].AveX.ToString("F3") + ", " + cv[j].AveY.ToString("F3"));
						for (int i = 0; i < cv[j].Count; ++i)
						{
							str.AppendLine(" + M" + (i + 1) + "[" + cv[j][i].AlignRowNo + ", " + cv[j][i].AlignColNo + ", " + cv[j][i].MarkRowNo + ", " + cv[j][i].MarkColNo + "] = " + cv[j][i].X.ToString("F3") + ", " + cv[j][i].Y.ToString("F3") + ", " + cv[j][i].ShapeNo);
						}
					}
				}
				return str.ToString();
			}
		}

		public int CameraCount
		{
			get { return this.cameraCount; }
			// Only 3 or 4 are accepted; any other value throws and leaves the count unchanged.
			set
			{
				if (value != 3 && value != 4) { throw new Exception("Bad Camera Count, " + value); }
				this.cameraCount = value;
			}
		}

		// Make Target Position for Align.
		public abstract void MakeAlignPositions(double xr, double yr);
		public abstract void MakeAlignPositionsWithDieByDie(double xr, double yr);

		// Make Target Position for Align with Board-Edge.
		public abstract void MakeAlignPositionsWithEdge(double xr, double yr);

		#endregion Make Target Positions for Real Board.

		/// <summary>
		/// Returns every camera to its origin and clears the measured flags. Offset is zeroed
		/// through SetXY on the existing object rather than replaced.
		/// </summary>
		public void ClearPositions()
		{
			this.A1CurPosition = new OblelorPointD(this.A1Origin);
			this.A2CurPosition = new OblelorPointD(this.A2Origin);
			this.A3CurPosition = new OblelorPointD(this.A3Origin);
			this.A4CurPosition = new OblelorPointD(this.A4Origin);
			this.a1Measured = false;
			this.a2Measured = false;
			this.a3Measured = false;
			this.a4Measured = false;
			this.Offset.SetXY(0, 0);
		}

		/// <summary>
		/// Returns copies of camera cam_no's views for the zero-based scan scan_no. A boundary is
		/// any index where at least one camera's AveX exactly equals its origin X, and the views
		/// from one boundary up to the next, or to the end of A1Info, form one scan. Example: with
		/// 10 views and boundaries at 0 and 5, scan 0 is indices 0–4 and scan 1 is indices 5–9.
		/// </summary>
		public List<CameraViewInfo> GetScanCameraInfo(int cam_no, int scan_no, ScanMethod method)
		{
			int base_y = 0, next_y = 0, ln = 0;

			double y0 = this.A1Origin.X;

			// Walks A1Info until the wanted scan closes; on leaving, base_y and next_y bound it.
			for (int i = 0; ; ++i)
			{
				// The end of the list closes the last scan. If scan_no equals the count after this
				// increment, base_y moves to the end and the result is empty; in the example above
				// that happens for scan_no 2.
				if (i == this.A1Info.Count)
				{
					next_y = i;
					ln++;
					if (scan_no == ln) { base_y = i; }
					break;
				}

				if (this.cameraCount == 3)
				{
					if (this.A1Info[i].AveX == this.A1Origin.X || this.A2Info[i].AveX == this.A2Origin.X || this.A3Info[i].AveX == this.A3Origin.X)
					{
						next_y = i;

						// A boundary closes a scan only when it lies after base_y, so a boundary
						// at index 0 opens the first scan without closing an empty one.
						if (base_y < next_y)
						{
							if (scan_no == ln) { break; }
							else { ln++; }
						}
						base_y = i;
					}
				}
				else if (this.cameraCount == 4)
				{
					if (this.A1Info[i].AveX == this.A1Origin.X || this.A2Info[i].AveX == this.A2Origin.X || this.A3Info[i].AveX == this.A3Origin.X || this.A4Info[i].AveX == this.A4Origin.X)
					{
						next_y = i;

						if (base_y < next_y)
						{
							if (scan_no == ln) { break; }
							else { ln++; }
						}
						base_y = i;
					}
				}
				else
				{
					// Reached only when A1Info is non-empty; with an empty list the end check
					// above exits first and the result is empty.
					throw new Exception("Bad Camera Count, " + this.cameraCount);
				}
			}

			#region Y-Scan

			List<CameraViewInfo> cam_info = null;
			// cam_no values above 2 all select A4Info.
			switch (cam_no)
			{
				case 0:
					cam_info = this.A1Info;
					break;
				case 1:
					cam_info = this.A2Info;
					break;
				case 2:
					cam_info = this.A3Info;
					break;
				default:
				case 3:
					cam_info = this.A4Info;
					break;
			}

			List<CameraViewInfo> cvc = new List<CameraViewInfo>();

			for (int i = base_y; i < next_y; ++i)
			{
				switch (method)
				{
					case AlignOrder.ScanMethod.Forward:
						// Each entry is a new CameraViewInfo built from the stored one, not the
						// stored object itself.
						cvc.Add(new CameraViewInfo(cam_info[i]));
						break;
					case AlignOrder.ScanMethod.Backward:
						// Reverses within the scan: with base_y 5 and next_y 10, i = 5 reads index
						// 9 and i = 9 reads index 5.
						cvc.Add(new CameraViewInfo(cam_info[next_y - 1 - (i - base_y)]));
						break;
					default:
						// Even scans run forward and odd scans backward, so consecutive scans
						// alternate direction.
						CameraViewInfo mc = (scan_no % 2 == 0) ? cam_info[i] : cam_info[next_y - 1 - (i - base_y)];
						cvc.Add(new CameraViewInfo(mc));
						break;
				}
			}
			#endregion 

			return cvc;
		}

		#region Protected Method

		/// <summary>
		/// For each alignment cell of Params.MarkPosition, finds the first mark grid shape that
		/// puts each mark in its own cell, moves the marks to table coordinates, then drops grid
		/// rows and columns that hold no mark. Throws when the alignment grid has 0 or more than
		/// 150 rows or columns, when a compacted mark grid exceeds 7 rows or columns, or when no
		/// shape fits.
		/// </summary>
		protected void arrangeAlignMarks()
		{
			this.RowCount = this.Params.MarkPosition.GetLength(0);
			this.ColumnCount = this.Params.MarkPosition.GetLength(1);
			if (this.RowCount == 0 || AlignOrder.MAX_ROWS < this.RowCount)
			{
				throw new Exception("Wrong Rows Count of Alignment, rows = " + this.RowCount);
			}
			if (this.ColumnCount == 0 || AlignOrder.MAX_COLUMNS < this.ColumnCount)
			{
				throw new Exception("Wrong Columns Count of Alignment, columns = " + this.ColumnCount);
			}

			OblelorPointD base_point = new OblelorPointD(this.TableCenter.X - this.Params.BoardSize.Width / 2.0, this.TableCenter.Y - this.Params.BoardSize.Height / 2.0);

			this.MarkPosition = new OblelorPointD[RowCount, ColumnCount][,];
			this.CorrectionCenter = new OblelorPointD[RowCount, ColumnCount];
			this.MarkShapeId = new int[RowCount, ColumnCount][,][];

			for (int align_row = 0; align_row < this.RowCount; align_row++)
			{
				for (int align_col = 0; align_col < this.ColumnCount; align_col++)
				{
					// Empty cells are skipped and stay null in MarkPosition, MarkShapeId and
					// CorrectionCenter; the sameNext helpers test for that null.
					if (this.Params.MarkPosition[align_row, align_col] == null
						|| this.Params.MarkPosition[align_row, align_col].Length == 0
					)
					{
						continue;
					}

					// Bounding box of the marks, ignoring (0,0) entries. If every entry is (0,0),
					// min stays at 1000 and max at 0, so both cell sizes fall back to 1.0. No mark
					// is placed, the 1×1 shape is accepted, and the cell ends up as a 0×0 array.
					OblelorPointD min = new OblelorPointD(1000, 1000);
					OblelorPointD max = new OblelorPointD(0, 0);

					for (int mark_no = 0; mark_no < this.Params.MarkPosition[align_row, align_col].Length; ++mark_no)
					{
						OblelorPointD p = new OblelorPointD(this.Params.MarkPosition[align_row, align_col][mark_no]);
						if (p.X != 0 || p.Y != 0)
						{
							min.X = Math.Min(p.X, min.X);
							min.Y = Math.Min(p.Y, min.Y);
							max.X = Math.Max(p.X, max.X);
							max.Y = Math.Max(p.Y, max.Y);
						}
					}

					bool found_flag = false;

					// Tries shapes rows-first: 1×1, 1×2, 2×1, 2×2, 2×3 … up to 700 in each
					// direction, keeping the first where no two marks share a cell. Single rows or
					// columns of three or more are skipped. Example: marks at (10,20) and (50,20)
					// collide in 1×1. In 1×2 the X cell size is 20, so they land in columns 0 and
					// 2, and 2 is clamped to 1, so that shape is kept.
					for (int mark_row_count = 1; mark_row_count <= AlignOrder.MAX_MARKS_ROWS * 100; ++mark_row_count)
					{
						for (int mark_col_count = 1; mark_col_count <= AlignOrder.MAX_MARKS_ROWS * 100; ++mark_col_count)
						{
							if (mark_row_count == 1 && 3 <= mark_col_count || 3 <= mark_row_count && mark_col_count == 1) { continue; }

							// 光軸が横方向に離れている場合、光軸が離れる方向には多く認識させない.
							if (mark_row_count == 1 && mark_col_count == 2 
								&& this.MeasureRangeY < Math.Abs(this.Params.MarkPosition[align_row, align_col][1].Y - this.Params.MarkPosition[align_row, align_col][0].Y)
							)
							{
								continue;
							}

							this.MarkPosition[align_row, align_col] = new OblelorPointD[mark_row_count, mark_col_count];
							// Rewritten for each tried shape, but the value does not depend on the
							// shape.
							this.CorrectionCenter[align_row, align_col] = new OblelorPointD(Math.Round(this.Params.CorrectionCenter[align_row, align_col].X + base_point.X, 4), Math.Round(this.Params.CorrectionCenter[align_row, align_col].Y + base_point.Y, 4));
							this.MarkShapeId[align_row, align_col] = new int[mark_row_count, mark_col_count][];

							// The span is split into equal parts. A span under 1.0 uses a cell
							// size of 1.0, which puts every mark at index 0 on that axis.
							double x_range = (max.X - min.X < 1.0) ? 1.0 : (max.X - min.X) / mark_col_count;
							double y_range = (max.Y - min.Y < 1.0) ? 1.0 : (max.Y - min.Y) / mark_row_count;

							found_flag = true;

							for (int mark_no = 0; mark_no < this.Params.MarkPosition[align_row, align_col].Length; ++mark_no)
							{
								OblelorPointD p = new OblelorPointD(this.Params.MarkPosition[align_row, align_col][mark_no]);
								if (p.X == 0 && p.Y == 0) { continue; }

								int x = (int)((p.X - min.X) / x_range);
								int y = (int)((p.Y - min.Y) / y_range);
								// The mark on the far edge of the box gives an index equal to the
								// count, so it is clamped into the last cell.
								if (mark_col_count <= x) { x = mark_col_count - 1; }
								if (mark_row_count <= y) { y = mark_row_count - 1; }

								// A collision rejects this shape; the arrays are allocated afresh
								// for the next one.
								if (this.MarkPosition[align_row, align_col][y, x] != null)
								{
									found_flag = false;
									break;
								}
								this.MarkPosition[align_row, align_col][y, x] = new OblelorPointD(Math.Round(p.X + base_point.X, 4), Math.Round(p.Y + base_point.Y, 4));

								// Shape ids are copied element by element into a new array rather
								// than sharing the Params array.
								this.MarkShapeId[align_row, align_col][y, x] = new int[this.Params.MarkNo[align_row, align_col][mark_no].Length];
								for (int j = 0; j < this.Params.MarkNo[align_row, align_col][mark_no].Length; ++j)
								{
									this.MarkShapeId[align_row, align_col][y, x][j] = this.Params.MarkNo[align_row, align_col][mark_no][j];
								}
							}

							if (found_flag) { break; }
						}
						if (found_flag) { break; }
					}

					// Compaction: row_indexes and col_indexes give each grid row or column holding
					// any mark its new index, and give the rest -1. Example: a 2×3 grid with an
					// empty middle column becomes 2×2, with old column 2 moving to 1.
					int row_count = this.MarkPosition[align_row, align_col].GetLength(0);
					int col_count = this.MarkPosition[align_row, align_col].GetLength(1);

					int exist_rows = 0;
					int exist_cols = 0;
					int[] row_indexes = new int[row_count];
					int[] col_indexes = new int[col_count];
					for (int i = 0; i < row_count; ++i)
					{
						row_indexes[i] = -1;
						for (int j = 0; j < col_count; ++j)
						{
							if (this.MarkPosition[align_row, align_col][i, j] != null)
							{
								row_indexes[i] = exist_rows++;
								break;
							}
						}
					}
					for (int j = 0; j < col_count; ++j)
					{
						col_indexes[j] = -1;
						for (int i = 0; i < row_count; ++i)
						{
							if (this.MarkPosition[align_row, align_col][i, j] != null)
							{
								col_indexes[j] = exist_cols++;
								break;
							}
						}
					}

					// The limit applies to the compacted size, so a large search grid passes as
					// long as few of its rows and columns are used.
					if (AlignOrder.MAX_MARKS_ROWS < exist_rows || AlignOrder.MAX_MARKS_COLUMNS < exist_cols)
					{
						throw new Exception("Wrong Alignment Position, rows = " + exist_rows + ", column = " + exist_cols);
					}

					OblelorPointD[,] markPosition = new OblelorPointD[exist_rows, exist_cols];
					int[,][] markShapeId = new int[exist_rows, exist_cols][];
					for (int i = 0; i < row_count; ++i)
					{
						for (int j = 0; j < col_count; ++j)
						{
							if (this.MarkPosition[align_row, align_col][i, j] == null) { continue; }

							int row_index = row_indexes[i];
							int col_index = col_indexes[j];

							markPosition[row_index, col_index] = this.MarkPosition[align_row, align_col][i, j];
							markShapeId[row_index, col_index] = this.MarkShapeId[align_row, align_col][i, j];
						}
					}

					this.MarkPosition[align_row, align_col] = new OblelorPointD[exist_rows, exist_cols];
					this.MarkShapeId[align_row, align_col] = new int[exist_rows, exist_cols][];
					for (int i = 0; i < exist_rows; ++i)
					{
						for (int j = 0; j < exist_cols; ++j)
						{
							if (markPosition[i, j] == null) { continue; }
							this.MarkPosition[align_row, align_col][i, j] = markPosition[i, j];
							this.MarkShapeId[align_row, align_col][i, j] = markShapeId[i, j];
						}
					}

					// Checked only after compaction, so a cell where every shape collided still
					// ends in this exception.
					if (!found_flag) { throw new Exception("Wrong Alignment Position, rows = " + align_row + ", column = " + align_col); }
				}
			}
		}
		/// <summary>
		/// Single-cell variant. Params must hold exactly one alignment cell, and its marks are
		/// fitted to six fixed shapes tried in order: 1×2, 2×1, 2×2, 2×3, 3×2, 3×3. A shape is kept
		/// only if no marks collide and its cell count suits the entry count: 2 entries need 2
		/// cells, 4 need 4 or 9, and 6 need 6. The entry count includes (0,0) entries that are
		/// never placed, and any other count ends in the exception. Nothing is compacted, and
		/// CorrectionCenter[0,0] stays null.
		/// </summary>
		protected void arrangeAlignMarksWithEdge()
		{
			this.RowCount = this.Params.MarkPosition.GetLength(0);
			this.ColumnCount = this.Params.MarkPosition.GetLength(1);

			if (this.RowCount != 1) { throw new Exception("Wrong Rows Count of Alignment, rows = " + this.RowCount); }
			if (this.ColumnCount != 1) { throw new Exception("Wrong Columns Count of Alignment, columns = " + this.ColumnCount); }

			OblelorPointD base_point = new OblelorPointD(this.TableCenter.X - this.Params.BoardSize.Width / 2.0, this.TableCenter.Y - this.Params.BoardSize.Height / 2.0);

			this.MarkPosition = new OblelorPointD[RowCount, ColumnCount][,];
			this.MarkShapeId = new int[RowCount, ColumnCount][,][];
			this.CorrectionCenter = new OblelorPointD[RowCount, ColumnCount];

			OblelorPointD min = new OblelorPointD(1000, 1000);
			OblelorPointD max = new OblelorPointD(0, 0);

			for (int mark_no = 0; mark_no < this.Params.MarkPosition[0, 0].Length; ++mark_no)
			{
				OblelorPointD p = new OblelorPointD(this.Params.MarkPosition[0, 0][mark_no]);
				if (p.X != 0 || p.Y != 0)
				{
					min.X = Math.Min(p.X, min.X);
					min.Y = Math.Min(p.Y, min.Y);
					max.X = Math.Max(p.X, max.X);
					max.Y = Math.Max(p.Y, max.Y);
				}
			}

			int[,] count_candidates = new int[,] { { 1, 2 }, { 2, 1 }, { 2, 2 }, { 2, 3 }, { 3, 2 }, { 3, 3 } };
			for (int mcc = 0; true; ++mcc)
			{
				if (count_candidates.GetLength(0) <= mcc)
				{
					throw new Exception("Cannot Decide Edge Alignment Mark Positions(Bad Combination)");
				}

				int mark_row_count = count_candidates[mcc, 0];
				int mark_col_count = count_candidates[mcc, 1];

				this.MarkPosition[0, 0] = new OblelorPointD[mark_row_count, mark_col_count];
				this.MarkShapeId[0, 0] = new int[mark_row_count, mark_col_count][];

				// Marks that share an X or Y value make the span zero; that axis then uses a cell
				// size of 1.0.
				double x_range = (max.X == min.X) ? 1.0 : (max.X - min.X) / mark_col_count;
				double y_range = (max.Y == min.Y) ? 1.0 : (max.Y - min.Y) / mark_row_count;

				bool found_flag = true;

				for (int mark_no = 0; mark_no < this.Params.MarkPosition[0, 0].Length; ++mark_no)
				{
					OblelorPointD p = new OblelorPointD(this.Params.MarkPosition[0, 0][mark_no]);
					if (p.X == 0 && p.Y == 0) { continue; }

					// Example: corners (10,10), (90,10), (10,50) and (90,50) collide in 1×2 and
					// 2×1. In 2×2 the cell sizes are 40 and 20, and the marks land in (0,0),
					// (0,1), (1,0) and (1,1). With 4 entries, that shape is kept.
					int x = (int)((p.X - min.X) / x_range);
					int y = (int)((p.Y - min.Y) / y_range);
					if (mark_col_count <= x) { x = mark_col_count - 1; }
					if (mark_row_count <= y) { y = mark_row_count - 1; }

					if (this.MarkPosition[0, 0][y, x] != null)
					{
						found_flag = false;
						break;
					}
					this.MarkPosition[0, 0][y, x] = new OblelorPointD(Math.Round(p.X + base_point.X, 4), Math.Round(p.Y + base_point.Y, 4));

					this.MarkShapeId[0, 0][y, x] = new int[this.Params.MarkNo[0, 0][mark_no].Length];
					for (int i = 0; i < this.Params.MarkNo[0, 0][mark_no].Length; ++i)
					{
						this.MarkShapeId[0, 0][y, x][i] = this.Params.MarkNo[0, 0][mark_no][i];
					}
				}

				// A collision moves on to the next shape; the arrays are allocated afresh at the
				// top of the loop.
				if (!found_flag) { continue; }

				if (this.Params.MarkPosition[0, 0].Length == 2 && (mark_row_count * mark_col_count) == 2 ) { break; }
				if (this.Params.MarkPosition[0, 0].Length == 4 && ((mark_row_count * mark_col_count) == 4 || (mark_row_count * mark_col_count) == 9)) { break; }
				if (this.Params.MarkPosition[0, 0].Length == 6 && (mark_row_count * mark_col_count) == 6) { break; }
			}
		}

		/// <summary>
		/// Lays the marks of the single alignment cell on a 1.0-unit grid measured from their
		/// bounding box. It drops grid rows and columns with no mark and stores the result as
		/// MarkPosition[0,0]. RowCount and ColumnCount then hold this mark grid size, not an
		/// alignment grid size.
		/// </summary>
		protected void arrangeMeasurementMarks()
		{
			if (this.Params.MarkPosition.GetLength(0) != 1) { throw new Exception("Wrong Rows Count of Alignment, rows = " + this.Params.MarkPosition.GetLength(0)); }
			if (this.Params.MarkPosition.GetLength(1) != 1) { throw new Exception("Wrong Columns Count of Alignment, columns = " + this.Params.MarkPosition.GetLength(1)); }

			int mark_count = this.Params.MarkPosition[0, 0].Length;

			OblelorPointD min = new OblelorPointD(1000, 1000);
			OblelorPointD max = new OblelorPointD(0, 0);

			for (int mark_no = 0; mark_no < mark_count; ++mark_no)
			{
				OblelorPointD p = this.Params.MarkPosition[0, 0][mark_no];
				// Here only X = 0 marks an unused entry; Y is not checked.
				if (p.X != 0)
				{
					min.X = Math.Min(p.X, min.X);
					min.Y = Math.Min(p.Y, min.Y);
					max.X = Math.Max(p.X, max.X);
					max.Y = Math.Max(p.Y, max.Y);
				}
			}
			// Cells are 1.0 wide, so marks spanning X 10.0 to 12.0 give 3 columns.
			int x_mark_count = (int)((max.X - min.X) / 1.0) + 1;
			int y_mark_count = (int)((max.Y - min.Y) / 1.0) + 1;
			int[,] mark_matrix = new int[y_mark_count, x_mark_count];
			bool[] x_flags = new bool[x_mark_count];
			bool[] y_flags = new bool[y_mark_count];

			for (int i = 0; i < y_mark_count; ++i)
			{
				for (int j = 0; j < x_mark_count; ++j)
				{
					mark_matrix[i, j] = -1;
				}
			}
			for (int j = 0; j < x_mark_count; ++j)
			{
				x_flags[j] = false;
			}
			for (int i = 0; i < y_mark_count; ++i)
			{
				y_flags[i] = false;
			}

			for (int mark_no = 0; mark_no < mark_count; ++mark_no)
			{
				OblelorPointD p = this.Params.MarkPosition[0, 0][mark_no];
				if (p.X != 0)
				{
					int x = (int)((p.X - min.X) / 1.0);
					int y = (int)((p.Y - min.Y) / 1.0);

					// Two marks in the same 1.0 cell overwrite each other, and the later mark
					// number wins. Example: X at 10.0, 10.4 and 12.0 on one Y give column indices
					// 0, 0 and 2. Mark 1 replaces mark 0, and column 1 stays empty and is dropped,
					// leaving 1 row by 2 columns.
					mark_matrix[y, x] = mark_no;
					x_flags[x] = true;
					y_flags[y] = true;
				}
			}

			int arranged_col_count = 0;
			for (int j = 0; j < x_mark_count; ++j)
			{
				if (x_flags[j]) { arranged_col_count++; }
			}
			int arranged_row_count = 0;
			for (int i = 0; i < y_mark_count; ++i)
			{
				if (y_flags[i]) { arranged_row_count++; }
			}
			// A cell whose row and column both hold marks elsewhere can still be empty, and it
			// keeps -1.
			int[,] arranged_mark_matrix = new int[arranged_row_count, arranged_col_count];
			for (int i = 0; i < arranged_row_count; ++i)
			{
				for (int j = 0; j < arranged_col_count; ++j)
				{
					arranged_mark_matrix[i, j] = -1;
				}
			}

			int arranged_row_no = 0;
			for (int row_no = 0; row_no < y_mark_count; ++row_no)
			{
				if (!y_flags[row_no]) { continue; }
				int arranged_col_no = 0;
				for (int col_no = 0; col_no < x_mark_count; ++col_no)
				{
					if (!x_flags[col_no]) { continue; }
					arranged_mark_matrix[arranged_row_no, arranged_col_no] = mark_matrix[row_no, col_no];
					arranged_col_no++;
				}
				arranged_row_no++;
			}

			OblelorPointD base_point = new OblelorPointD(this.TableCenter.X - this.Params.BoardSize.Width / 2.0, this.TableCenter.Y - this.Params.BoardSize.Height / 2.0);

			this.RowCount = arranged_row_count;
			this.ColumnCount = arranged_col_count;
			// MarkPosition and MarkShapeId are replaced by 1×1 outer arrays; CorrectionCenter is
			// left as it was.
			this.MarkPosition = new OblelorPointD[1, 1][,];
			this.MarkShapeId = new int[1, 1][,][];
			this.MarkPosition[0, 0] = new OblelorPointD[this.RowCount, this.ColumnCount];
			this.MarkShapeId[0, 0] = new int[this.RowCount, this.ColumnCount][];

			for (int i = 0; i < this.RowCount; ++i)
			{
				for (int j = 0; j < this.ColumnCount; ++j)
				{
					int mark_no = arranged_mark_matrix[i, j];
					if (mark_no != -1)
					{
						OblelorPointD p = this.Params.MarkPosition[0, 0][mark_no];
						this.MarkPosition[0, 0][i, j] = new OblelorPointD(Math.Round(p.X + base_point.X, 4), Math.Round(p.Y + base_point.Y, 4));
						int id_length = this.Params.MarkNo[0, 0][mark_no].Length;
						this.MarkShapeId[0, 0][i, j] = new int[id_length];
						for (int k = 0; k < id_length; ++k)
						{
							this.MarkShapeId[0, 0][i, j][k] = this.Params.MarkNo[0, 0][mark_no][k];
						}
					}
					else
					{
						// Empty spots get a (0,0) point and no shape id array, rather than the
						// null used by arrangeAlignMarks.
						this.MarkPosition[0, 0][i, j] = new OblelorPointD(0.0, 0.0);
					}
				}
			}
		}

		/// <summary>
		/// True when alignment row align_row and the next one have marks in exactly the same
		/// columns. In each such column, every mark of the cell's last mark row must also be within
		/// MeasureRangeX and MeasureRangeY of the mark in the same mark column of the next cell's
		/// first row. Returns false for the last row and for rows with no marked cell. Example:
		/// with MeasureRangeY 4, Y 40.0 and 45.0 are 5 apart, giving false.
		/// </summary>
		protected bool sameNextAlignRows(int align_row)
		{
			if (!(this.RowCount > align_row + 1)) { return false; }
			bool dummy_row = true;
			for (int align_col = 0; align_col < this.ColumnCount; ++align_col)
			{
				if (this.MarkPosition[align_row, align_col] == null
					&& this.MarkPosition[align_row + 1, align_col] == null
				)
				{
					continue;
				}

				if (this.MarkPosition[align_row, align_col] == null
						|| this.MarkPosition[align_row + 1, align_col] == null
				)
				{
					return false;
				}
				dummy_row = false;

				int last_row = this.MarkPosition[align_row, align_col].GetLength(0) - 1;
				for (int mark_col = 0; mark_col < this.MarkPosition[align_row, align_col].GetLength(1); ++mark_col)
				{
					if (this.MarkPosition[align_row, align_col][last_row, mark_col] == null) { continue; }
					// Mark columns that the next cell lacks, or where either side is empty, are
					// not compared.
					if (this.MarkPosition[align_row + 1, align_col].GetLength(1) <= mark_col
						|| this.MarkPosition[align_row + 1, align_col][0, mark_col] == null) { continue; }

					double dx = Math.Abs(this.MarkPosition[align_row + 1, align_col][0, mark_col].X - this.MarkPosition[align_row, align_col][last_row, mark_col].X);
					double dy = Math.Abs(this.MarkPosition[align_row + 1, align_col][0, mark_col].Y - this.MarkPosition[align_row, align_col][last_row, mark_col].Y);
					if (this.MeasureRangeX < dx || this.MeasureRangeY < dy)
					{
						return false;
					}
				}
			}
			if (dummy_row) { return false; }
			return true;
		}

		/// <summary>
		/// Column counterpart of sameNextAlignRows: compares each mark of the cell's last mark
		/// column with the first mark column of the cell to the right, under the same rules.
		/// </summary>
		protected bool sameNextAlignColumns(int align_col)
		{
			if (!(this.ColumnCount > align_col + 1)) { return false; }
			bool dummy_col = true;
			for (int align_row = 0; align_row < this.RowCount; ++align_row)
			{
				if (this.MarkPosition[align_row, align_col] == null
					&& this.MarkPosition[align_row, align_col + 1] == null
				)
				{
					continue;
				}

				if (this.MarkPosition[align_row, align_col] == null
						|| this.MarkPosition[align_row, align_col + 1] == null
				)
				{
					return false;
				}
				dummy_col = false;

				int last_col = this.MarkPosition[align_row, align_col].GetLength(1) - 1;
				for (int mark_row = 0; mark_row < this.MarkPosition[align_row, align_col].GetLength(0); ++mark_row)
				{
					if (this.MarkPosition[align_row, align_col][mark_row, last_col] == null
						|| this.MarkPosition[align_row, align_col + 1].GetLength(0) <= mark_row
						|| this.MarkPosition[align_row, align_col + 1][mark_row, 0] == null
					) { continue; }

					double dx = Math.Abs(this.MarkPosition[align_row, align_col + 1][mark_row, 0].X - this.MarkPosition[align_row, align_col][mark_row, last_col].X);
					double dy = Math.Abs(this.MarkPosition[align_row, align_col + 1][mark_row, 0].Y - this.MarkPosition[align_row, align_col][mark_row, last_col].Y);
					if (this.MeasureRangeX < dx || this.MeasureRangeY < dy)
					{
						return false;
					}
				}
			}
			if (dummy_col) { return false; }
			return true;
		}

		/// <summary>
		/// Largest mark-row count among the cells of one alignment row, or 0 when all are null.
		/// Loops over MarkPosition's own width, not ColumnCount.
		/// </summary>
		protected int getMaxMarksInRow(int align_row)
		{
			int mark_rows = 0;
			for (int align_col = 0; align_col < this.MarkPosition.GetLength(1); ++align_col)
			{
				if (this.MarkPosition[align_row, align_col] != null)
				{
					mark_rows = Math.Max(mark_rows, this.MarkPosition[align_row, align_col].GetLength(0));
				}
			}
			return mark_rows;
		}

		/// <summary>
		/// Largest mark-column count among the cells of one alignment column, or 0 when all are
		/// null.
		/// </summary>
		protected int getMaxMarksInColumn(int align_col)
		{
			int mark_cols = 0;
			for (int align_row = 0; align_row < this.MarkPosition.GetLength(0); ++align_row)
			{
				if (this.MarkPosition[align_row, align_col] != null)
				{
					mark_cols = Math.Max(mark_cols, this.MarkPosition[align_row, align_col].GetLength(1));
				}
			}
			return mark_cols;
		}

		/// <summary>
		/// Inside one alignment cell, takes the smallest Y in mark_row and the largest Y in the
		/// next mark row, using only columns where mark_row has a mark. Returns true when that
		/// spread is within MeasureRangeY. Example: Y 10.0 and 10.2 above with 13.0 and 13.1 below
		/// give 3.1, which is true for MeasureRangeY 5. Returns false for the last mark row or when
		/// mark_row is empty.
		/// </summary>
		protected bool sameNextMarkRows(int align_row, int align_col, int mark_row)
		{
			int mark_rows = this.MarkPosition[align_row, align_col].GetLength(0);
			int mark_cols = this.MarkPosition[align_row, align_col].GetLength(1);
			if (!(mark_rows > mark_row + 1)) { return false; }

			double y0 = 1000.0;
			double y1 = 0.0;
			for (int mark_col = 0; mark_col < mark_cols; mark_col++)
			{
				if (this.MarkPosition[align_row, align_col][mark_row, mark_col] == null) { continue; }

				y0 = Math.Min(this.MarkPosition[align_row, align_col][mark_row, mark_col].Y, y0);
				if (this.MarkPosition[align_row, align_col][mark_row + 1, mark_col] == null) { continue; }

				y1 = Math.Max(this.MarkPosition[align_row, align_col][mark_row + 1, mark_col].Y, y1);
			}
			if (y0 == 1000.0 && y1 == 0.0) { return false; }

			if (this.MeasureRangeY < y1 - y0) { return false; }

			return true;
		}

		/// <summary>
		/// Column counterpart of sameNextMarkRows: spreads from the smallest X in mark_col to the
		/// largest X in the next column, checked against MeasureRangeX.
		/// </summary>
		protected bool sameNextMarkColumns(int align_row, int align_col, int mark_col)
		{
			int mark_rows = this.MarkPosition[align_row, align_col].GetLength(0);
			int mark_cols = this.MarkPosition[align_row, align_col].GetLength(1);
			if (!(mark_cols > mark_col + 1)) { return false; }

			double x0 = 1000.0;
			double x1 = 0.0;
			for (int mark_row = 0; mark_row < mark_rows; mark_row++)
			{
				if (this.MarkPosition[align_row, align_col][mark_row, mark_col] == null) { continue; }

				x0 = Math.Min(this.MarkPosition[align_row, align_col][mark_row, mark_col].X, x0);
				if (this.MarkPosition[align_row, align_col][mark_row, mark_col + 1] == null) { continue; }

				x1 = Math.Max(this.MarkPosition[align_row, align_col][mark_row, mark_col + 1].X, x1);
			}
			if (x0 == 1000.0 && x1 == 0.0) { return false; }

			if (this.MeasureRangeX < x1 - x0) { return false; }

			return true;
		}

		#endregion Protected Method
	}
}
