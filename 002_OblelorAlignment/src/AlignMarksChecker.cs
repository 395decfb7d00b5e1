/*
 * Estimates alignment corrections from measured mark and alignment centers. FindMostOutsideMarks
 * works on the mark grids stored by SetMarks and SetResults and picks, for each quadrant around
 * the middle of the detected marks' bounding box, the mark farthest from that middle.
 * InterpolateResults copies the zones into Zone and then handles each zone in turn. It finds the
 * row and column box of alignments inside the zone, fits rotation, offset and scale with
 * checkJudgeError, and fills alignments lacking a measured center with interpolateAligns. Each fit
 * that returns normally appends one entry to the parallel lists AlignCenter, PlotCenter,
 * LastRotate, LastOffset and LastScale, which GetMaxShiftY reads back by zone index, so
 * GetMaxShiftY belongs after InterpolateResults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
	/// <summary>
	/// Keeps the mark grids between calls and, after InterpolateResults, the per-zone fit results
	/// in public lists that only InterpolateResults clears.
	/// </summary>
	public class AlignMarksChecker
	{
		/// <summary>
		/// Keeps the caller's array reference, indexed [block, bin] and then [i, j]; it must have
		/// the same shape as the grid given to SetResults, because FindMostOutsideMarks walks both
		/// grids with the marks' bounds.
		/// </summary>
		public void SetMarks(OblelorPointD [,] [,] marks)
		{
			this.marks = marks;
		}

		/// <summary>
		/// Any result cell may be null; FindMostOutsideMarks treats a null cell or a Count of zero
		/// as no detection.
		/// </summary>
		public void SetResults(MarkResults [,] [,] results)
		{
			this.results = results;
		}

		/// <summary>
		/// Fills ret_marks and ret_results, each at least 2 by 2, with the farthest detected mark
		/// per quadrant: row 0 for y below the middle, row 1 for y at or above it, column 0 for x
		/// below, column 1 for x at or above. A quadrant with no qualifying mark keeps whatever the
		/// caller put there.
		/// </summary>
		public void FindMostOutsideMarks(OblelorPointD [,] ret_marks, MarkResults [,] ret_results)
		{
			if (marks == null)
			{
				throw new Exception("No Mark Positions");
			}
			if (results == null)
			{
				throw new Exception("No Mark Results");
			}
			// First pass builds the bounding box of detected marks only, with org as the minimum
			// corner and ext as the maximum; at least one detected mark is needed, as ext is set
			// only here.
			OblelorPointD org = null;
			OblelorPointD ext = null;
			for (int block = 0; block < marks.GetLength(0); block++)
			{
				for (int bin = 0; bin < marks.GetLength(1); bin++)
				{
					for (int i = 0; i < marks[block, bin].GetLength(0); i++)
					{
						for (int j = 0; j < marks[block, bin].GetLength(1); j++)
						{
							if (results[block, bin][i, j] != null && 0 < results[block, bin][i, j].Count)
							{
								double x = marks[block, bin][i, j].X;
								double y = marks[block, bin][i, j].Y;
								if (org == null)
								{
									org = new OblelorPointD(x, y);
									ext = new OblelorPointD(x, y);
								}
								else
								{
									org.X = Math.Min(org.X, x);
									org.Y = Math.Min(org.Y, y);
									ext.X = Math.Max(ext.X, x);
									ext.Y = Math.Max(ext.Y, y);
								}
							}
						}
					}
				}
			}
			// Middle of the box. Example: detected marks at (0,0), (10,0), (0,10), (10,10) and
			// (5,5) give a middle of (5,5).
			double center_x = (ext.X + org.X) / 2.0;
			double center_y = (ext.Y + org.Y) / 2.0;
			// Largest distance found so far in each quadrant, starting at zero.
			double[,] last_r = new double[2, 2];
			for (int q_row = 0; q_row < last_r.GetLength(0); q_row++)
			{
				for (int q_col = 0; q_col < last_r.GetLength(1); q_col++)
				{
					last_r[q_row, q_col] = 0.0;
				}
			}
			for (int block = 0; block < marks.GetLength(0); block++)
			{
				for (int bin = 0; bin < marks.GetLength(1); bin++)
				{
					for (int i = 0; i < marks[block, bin].GetLength(0); i++)
					{
						for (int j = 0; j < marks[block, bin].GetLength(1); j++)
						{
							if (results[block, bin][i, j] != null && 0 < results[block, bin][i, j].Count)
							{
								double x = marks[block, bin][i, j].X - center_x;
								double y = marks[block, bin][i, j].Y - center_y;
								int q_row;
								int q_col;
								// A mark lying exactly on an axis through the middle goes to the
								// upper row or column; in the example, (5,5) maps to [1,1].
								if (x < 0.0)
								{
									if (y < 0.0)
									{
										q_row = 0;
										q_col = 0;
									}
									else
									{
										q_row = 1;
										q_col = 0;
									}
								}
								else
								{
									if (y < 0.0)
									{
										q_row = 0;
										q_col = 1;
									}
									else
									{
										q_row = 1;
										q_col = 1;
									}
								}
								double r = Math.Sqrt(x * x + y * y);
								// Strict comparison: on a tie the first mark met in block, bin, i,
								// j order stays, and a mark at distance zero, like (5,5) in the
								// example, is never picked; (10,10) wins [1,1] with r about 7.07.
								if (last_r[q_row, q_col] < r)
								{
									ret_marks[q_row, q_col] = marks[block, bin][i, j];
									ret_results[q_row, q_col] = results[block, bin][i, j];
									last_r[q_row, q_col] = r;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Die-by-die variant. When auto is true, a failing first fit is tolerated: NG alignments
		/// are cleared and the zone is fitted again; when auto is false, the failure propagates.
		/// </summary>
		public void InterpolateResults(DieByDieAlignment[,] align, OblelorPointD org, List<OblelorRegionD> zone, bool auto)
		{
			// All per-zone lists are rebuilt from scratch, so results of an earlier call are lost.
			Zone.Clear();
			AlignCenter.Clear();
			PlotCenter.Clear();
			LastOffset.Clear();
			LastScale.Clear();
			LastRotate.Clear();

			for (int i = 0; i < zone.Count; i++)
			{
				Zone.Add(new OblelorRegionD(zone[i]));
				System.Diagnostics.Debug.WriteLine("Zone " + i + " = " +
					zone[i].Min.X.ToString("F4") + ", " + zone[i].Min.Y.ToString("F4") + ", " +
					zone[i].Max.X.ToString("F4") + ", " + zone[i].Max.Y.ToString("F4"));
			}
			// Debug dump of every alignment that has a design center, with its measured center or
			// zeros when it has none.
			for (int i = 0; i < align.GetLength(0); i++)
			{
				for (int j = 0; j < align.GetLength(1); j++)
				{
					if (align[i, j] == null || align[i, j].DataCenter == null)
					{
						continue;
					}
					System.Diagnostics.Debug.Write(i + ", " + j + ", " +
						align[i, j].DataCenter.X.ToString("F4") + ", " + align[i, j].DataCenter.Y.ToString("F4") + ", ");
					if (align[i, j].ResultCenter == null)
					{
						System.Diagnostics.Debug.WriteLine("0.0000, 0.0000");
					}
					else
					{
						System.Diagnostics.Debug.WriteLine(align[i, j].ResultCenter.X.ToString("F4") + ", " + align[i, j].ResultCenter.Y.ToString("F4"));
					}
				}
			}
			for (int z = 0; z < zone.Count; z++)
			{
				int min_row;
				int max_row;
				int min_col;
				int max_col;
				extractAligns(align, Zone[z], out min_row, out max_row, out min_col, out max_col);
				// extractAligns leaves max_row or max_col at 0 only when no alignment with a
				// design center lies inside the zone.
				if (max_row == 0 || max_col == 0)
				{
					throw new Exception("Bad Outside Align Region, Cannot Extract Align Results");
				}
				// List size before this zone's fit. checkJudgeError appends only when it returns
				// normally, so a larger count afterwards means the first fit was recorded.
				int listed = LastRotate.Count;
				try
				{
					checkJudgeError(min_row, max_row, min_col, max_col, align, org);
				}			
				catch
				{
					// In manual mode any failure of the fit, a judge error included, propagates;
					// in auto mode it is swallowed and the NG sweep below decides what happens
					// next.
					if (!auto)
					{
						throw;
					}
				}
				// Counts alignments the fit marked NG, either for a missing measured center or for
				// exceeding the judge limit, and calls ClearResult on each one before the refit.
				int err = 0;
				for (int i = min_row; i < max_row; i++)
				{
					for (int j = min_col; j < max_col; j++)
					{
						if (align[i, j] == null || align[i, j].DataCenter == null)
						{
							continue;
						}
						else if (align[i, j].Status == AlignMethod.AlignStatus.NG)
						{
							align[i, j].ClearResult();
							err++;
							continue;
						}
					}
				}
				System.Diagnostics.Debug.WriteLine("Zone = " + z + ", Errors = " + err);
				if (0 < err)
				{
					// Drops the entry a successful first fit appended, so the refit leaves this
					// zone with a single entry in the parallel lists.
					if (listed < LastRotate.Count)
					{
						AlignCenter.RemoveAt(listed);
						PlotCenter.RemoveAt(listed);
						LastRotate.RemoveAt(listed);
						LastOffset.RemoveAt(listed);
						LastScale.RemoveAt(listed);
					}
					// The refit sits outside the try, so a judge error here propagates even in
					// auto mode.
					checkJudgeError(min_row, max_row, min_col, max_col, align, org);
				}
				// Runs after the fit, so alignments cleared above can be filled from neighbours
				// that still have measured centers.
				interpolateAligns(min_row, max_row, min_col, max_col, align, org);
			}
		}

		/// <summary>
		/// Area and line variants share interpolateResults, which fits each zone once and lets any
		/// exception from the fit propagate.
		/// </summary>
		public void InterpolateResults(AreaAlignment[,] align, OblelorPointD org, List<OblelorRegionD> zone, bool auto)
		{
			interpolateResults(align, org, zone, auto);
		}

		public void InterpolateResults(LineAlignment[,] align, OblelorPointD org, List<OblelorRegionD> zone, bool auto)
		{
			interpolateResults(align, org, zone, auto);
		}

		/// <summary>
		/// Same zone loop as the die-by-die overload, but without the NG sweep or refit;
		/// checkJudgeError runs its judge block only when the array's runtime type name contains
		/// DieByDieAlignment.
		/// </summary>
		private void interpolateResults(AlignMethod[,] align, OblelorPointD org, List<OblelorRegionD> zone, bool auto)
		{
			Zone.Clear();
			AlignCenter.Clear();
			PlotCenter.Clear();
			LastOffset.Clear();
			LastScale.Clear();
			LastRotate.Clear();

			for (int i = 0; i < zone.Count; i++)
			{
				Zone.Add(new OblelorRegionD(zone[i]));
				System.Diagnostics.Debug.WriteLine("Zone " + i + " = " +
					zone[i].Min.X.ToString("F4") + ", " + zone[i].Min.Y.ToString("F4") + ", " +
					zone[i].Max.X.ToString("F4") + ", " + zone[i].Max.Y.ToString("F4"));
			}
			for (int i = 0; i < align.GetLength(0); i++)
			{
				for (int j = 0; j < align.GetLength(1); j++)
				{
					if (align[i, j] == null || align[i, j].DataCenter == null)
					{
						continue;
					}
					System.Diagnostics.Debug.Write(i + ", " + j + ", " +
						align[i, j].DataCenter.X.ToString("F4") + ", " + align[i, j].DataCenter.Y.ToString("F4") + ", ");
					if (align[i, j].ResultCenter == null)
					{
						System.Diagnostics.Debug.WriteLine("null, null");
					}
					else
					{
						System.Diagnostics.Debug.WriteLine(align[i, j].ResultCenter.X.ToString("F4") + ", " + align[i, j].ResultCenter.Y.ToString("F4"));
					}
				}
			}
			for (int z = 0; z < zone.Count; z++)
			{
				int min_row;
				int max_row;
				int min_col;
				int max_col;
				extractAligns(align, Zone[z], out min_row, out max_row, out min_col, out max_col);
				if (max_row == 0 || max_col == 0)
				{
					throw new Exception("Bad Outside Align Region, Cannot Extract Align Results");
				}
				checkJudgeError(min_row, max_row, min_col, max_col, align, org);
				interpolateAligns(min_row, max_row, min_col, max_col, align, org);
			}
		}

		/// <summary>
		/// Largest vertical shift, over all zones, of the two lower corners of a zone centred at
		/// the origin after that zone's scale, rotation and Y offset; 0.0 when there are no zones.
		/// Needs an entry in LastScale, LastRotate and LastOffset for each zone index. Example:
		/// width 100, height 40, scale 1, rotation 0.001, offset Y 0.5 give a left corner at about
		/// -19.55 (shift 0.45) and a right corner at about -19.45 (shift 0.55), so 0.55.
		/// </summary>
		public double GetMaxShiftY()
		{
			double ret = 0.0;
			for (int z = 0; z < Zone.Count; z++)
			{
				double width = Zone[z].Max.X - Zone[z].Min.X;
				double height = Zone[z].Max.Y - Zone[z].Min.Y;
				double left_x = -(width / 2.0);
				double left_y = -(height / 2.0);
				double scaled_left_x = left_x * LastScale[z].X;
				double scaled_left_y = left_y * LastScale[z].Y;
				// LastRotate holds the same angle in X and Y, so sin and cos here use one angle.
				double moved_left_y = scaled_left_x * Math.Sin(LastRotate[z].X) + scaled_left_y * Math.Cos(LastRotate[z].Y) + LastOffset[z].Y;
				double sub1 = Math.Abs(moved_left_y - left_y);
				double right_x = (width / 2.0);
				double right_y = -(height / 2.0);
				double scaled_right_x = right_x * LastScale[z].X;
				double scaled_right_y = right_y * LastScale[z].Y;
				double moved_right_y = scaled_right_x * Math.Sin(LastRotate[z].X) + scaled_right_y * Math.Cos(LastRotate[z].Y) + LastOffset[z].Y;
				double sub2 = Math.Abs(moved_right_y - right_y);
				if (ret < Math.Max(sub1, sub2))
				{
					ret = Math.Max(sub1, sub2);
				}
			}
			return ret;
		}
	
		/// <summary>
		/// Returns the tightest row and column box, with exclusive upper bounds, around alignments
		/// whose design center lies inside the zone, edges included. Example: hits at rows 2 to 4
		/// give min_row 2 and max_row 5. With no hit, the minimums stay at the array lengths and
		/// the maximums at 0. The box can also hold alignments outside the zone, and callers
		/// process the whole box.
		/// </summary>
		private void extractAligns(AlignMethod[,] align, OblelorRegionD zone, out int min_row, out int max_row, out int min_col, out int max_col)
		{
			min_row = align.GetLength(0);
			min_col = align.GetLength(1);
			max_row = 0;
			max_col = 0;
			for (int i = 0; i < align.GetLength(0); i++)
			{
				for (int j = 0; j < align.GetLength(1); j++)
				{
					if (align[i, j] == null || align[i, j].DataCenter == null)
					{
						continue;
					}
					double x = align[i, j].DataCenter.X;
					double y = align[i, j].DataCenter.Y;
					if (x < zone.Min.X || zone.Max.X < x)
					{
						continue;
					}
					if (y < zone.Min.Y || zone.Max.Y < y)
					{
						continue;
					}
					if (i < min_row)
					{
						min_row = i;
					}
					if (j < min_col)
					{
						min_col = j;
					}
					if (max_row <= i)
					{
						max_row = i + 1;
					}
					if (max_col <= j)
					{
						max_col = j + 1;
					}
				}
			}
		}

		/// <summary>
		/// Fits one rotation, one offset and one scale that map design centers to measured centers
		/// inside the box, removes them from working points, and for die-by-die arrays judges each
		/// residual against AlignMethod.JeLimit. The order matters: the offset is measured after
		/// rotation is removed, and the scale after the offset.
		/// </summary>
		private void checkJudgeError(int min_row, int max_row, int min_col, int max_col, AlignMethod [,] align, OblelorPointD org)
		{
			System.Diagnostics.Debug.WriteLine("JE Calcuration, rows = " + min_row + ", " + max_row + ", columns = " + min_col + ", " + max_col);
			// Sized by the upper bounds so grid indices map directly; cells outside the box stay
			// null.
			OblelorPointD[,] data = new OblelorPointD[max_row, max_col];
			OblelorPointD[,] result = new OblelorPointD[max_row, max_col];
			OblelorPointD center = new OblelorPointD();
			int cnt = 0;
			for (int i = min_row; i < max_row; i++)
			{
				for (int j = min_col; j < max_col; j++)
				{
					if (align[i, j] == null)
					{
						continue;
					}
					OblelorPointD data_center = align[i, j].DataCenter;
					if (data_center == null)
					{
						continue;
					}
					data[i, j] = new OblelorPointD(data_center);
					OblelorPointD result_center = align[i, j].ResultCenter;
					// A missing measured center is marked NG here and left out of the mean center
					// and every later step.
					if (result_center == null)
					{
						align[i, j].Status = AlignMethod.AlignStatus.NG;
					}
					else
					{
						center.X += result_center.X;
						center.Y += result_center.Y;
						result[i, j] = new OblelorPointD(result_center);
						cnt++;
					}
				}
			}
			// Mean measured center, used as the pivot for removing rotation.
			center.X /= cnt;
			center.Y /= cnt;
			double theta_x = 0.0;
			cnt = 0;
			for (int i = min_row; i < max_row; i++)
			{
				// Each row with at least two measured cells adds the angle between its measured
				// and design lines, taken from the slopes RegressionLine.CreateSlope returns; the
				// intercepts are discarded.
				List<OblelorPointD> design_line = new List<OblelorPointD>();
				List<OblelorPointD> result_line = new List<OblelorPointD>();
				for (int j = min_col; j < max_col; j++)
				{
					if (result[i, j] == null)
					{
						continue;
					}
					design_line.Add(data[i, j]);
					result_line.Add(result[i, j]);
				}
				if (result_line.Count < 2)
				{
					continue;
				}
				double intercept;
				double design_slope;
				double result_slope;
				RegressionLine.CreateSlope(design_line, out design_slope, out intercept);
				RegressionLine.CreateSlope(result_line, out result_slope, out intercept);
				theta_x += Math.Atan(result_slope) - Math.Atan(design_slope);
				cnt++;
			}
			for (int j = min_col; j < max_col; j++)
			{
				List<OblelorPointD> design_line = new List<OblelorPointD>();
				List<OblelorPointD> result_line = new List<OblelorPointD>();
				for (int i = min_row; i < max_row; i++)
				{
					if (result[i, j] == null)
					{
						continue;
					}
					// Columns are turned a quarter turn, (x, y) to (y, -x), so a near-vertical
					// column becomes a near-horizontal line with a finite slope; turning both
					// lines equally keeps their angle difference.
					design_line.Add(new OblelorPointD(data[i, j].Y, -data[i, j].X));
					result_line.Add(new OblelorPointD(result[i, j].Y, -result[i, j].X));
				}
				if (result_line.Count < 2)
				{
					continue;
				}
				double intercept;
				double design_slope;
				double result_slope;
				RegressionLine.CreateSlope(design_line, out design_slope, out intercept);
				RegressionLine.CreateSlope(result_line, out result_slope, out intercept);
				theta_x += Math.Atan(result_slope) - Math.Atan(design_slope);
				cnt++;
			}
			// theta_x is the mean over every contributing row and column, or 0.0 when none do.
			if (0 < cnt)
			{
				theta_x /= cnt;
			}
			System.Diagnostics.Debug.WriteLine("Rotate, " + theta_x.ToString("F7") + ", Center = " + center.X.ToString("F4") + ", " + center.Y.ToString("F4"));
			// Rotates each measured point by -theta_x about center, undoing the fitted rotation.
			for (int i = min_row; i < max_row; i++)
			{
				for (int j = min_col; j < max_col; j++)
				{
					if (result[i, j] == null)
					{
						continue;
					}
					double px = result[i, j].X - center.X;
					double py = result[i, j].Y - center.Y;
					result[i, j].X = px * Math.Cos(-theta_x) - py * Math.Sin(-theta_x) + center.X;
					result[i, j].Y = px * Math.Sin(-theta_x) + py * Math.Cos(-theta_x) + center.Y;
				}
			}
			// Mean shift of the de-rotated measured points from design; it is subtracted next, so
			// only scale and residual remain.
			OblelorPointD offset = new OblelorPointD();
			cnt = 0;
			for (int i = min_row; i < max_row; i++)
			{
				for (int j = min_col; j < max_col; j++)
				{
					if (result[i, j] == null)
					{
						continue;
					}
					offset.X += result[i, j].X - data[i, j].X;
					offset.Y += result[i, j].Y - data[i, j].Y;
					cnt++;
				}
			}
			offset.X /= cnt;
			offset.Y /= cnt;
			System.Diagnostics.Debug.WriteLine("Offset, " + offset.X.ToString("F4") + ", " + offset.Y.ToString("F4"));
			for (int i = min_row; i < max_row; i++)
			{
				for (int j = min_col; j < max_col; j++)
				{
					if (result[i, j] == null)
					{
						continue;
					}
					result[i, j].X -= offset.X;
					result[i, j].Y -= offset.Y;
				}
			}
			OblelorPointD scale = new OblelorPointD();
			int x_cnt = 0;
			int y_cnt = 0;
			for (int i = min_row; i < max_row; i++)
			{
				for (int j = min_col; j < max_col; j++)
				{
					// The pivot for scale is center moved by the same offset.
					double cx = center.X - offset.X;
					double cy = center.Y - offset.Y;
					if (result[i, j] == null)
					{
						continue;
					}
					// A point adds an axis's ratio only when its design coordinate is more than
					// 5.0 from the pivot on that axis, which keeps small denominators out.
					// Example: pivot X 0, design X 100 and measured X 100.02 give 1.0002. An axis
					// with no such point gets scale 1.0.
					if (5.0 < Math.Abs(data[i, j].X - cx))
					{
						scale.X += (result[i, j].X - cx) / (data[i, j].X - cx);
						x_cnt++;
					}
					if (5.0 < Math.Abs(data[i, j].Y - cy))
					{
						scale.Y += (result[i, j].Y - cy) / (data[i, j].Y - cy);
						y_cnt++;
					}
				}
			}
			if (x_cnt == 0)
			{
				scale.X = 1.0;
			}
			else
			{
				scale.X /= x_cnt;
			}
			if (y_cnt == 0)
			{
				scale.Y = 1.0;
			}
			else
			{
				scale.Y /= y_cnt;
			}
			System.Diagnostics.Debug.WriteLine("Scale, " + scale.X.ToString("F4") + ", " + scale.Y.ToString("F4"));
			for (int i = min_row; i < max_row; i++)
			{
				for (int j = min_col; j < max_col; j++)
				{
					double cx = center.X - offset.X;
					double cy = center.Y - offset.Y;
					if (result[i, j] == null)
					{
						continue;
					}
					// Divides out the mean scale about the pivot, leaving each point's residual
					// against design.
					result[i, j].X = (result[i, j].X - cx) / scale.X + cx;
					result[i, j].Y = (result[i, j].Y - cy) / scale.Y + cy;
				}
			}
			// Judging runs only for arrays whose runtime type name contains DieByDieAlignment;
			// other arrays go straight to the list updates.
			if (align.GetType().ToString().Contains("DieByDieAlignment"))
			{
				System.Diagnostics.Debug.WriteLine("JE, limit = " + AlignMethod.JeLimit.ToString("F4"));
				string message = "none";
				for (int bl_row = min_row; bl_row < max_row; bl_row++)
				{
					for (int bl_col = min_col; bl_col < max_col; bl_col++)
					{
						if (result[bl_row, bl_col] == null)
						{
							continue;
						}
						// Residual after rotation, offset and scale are removed, stored at index
						// [0, 0, 0] of JeX, JeY and JeR.
						double x = result[bl_row, bl_col].X - data[bl_row, bl_col].X;
						double y = result[bl_row, bl_col].Y - data[bl_row, bl_col].Y;
						align[bl_row, bl_col].JeX[0, 0, 0] = x;
						align[bl_row, bl_col].JeY[0, 0, 0] = y;
						align[bl_row, bl_col].JeR[0, 0, 0] = Math.Sqrt(x * x + y * y);
						if (AlignMethod.JeLimit < align[bl_row, bl_col].JeR[0, 0, 0])
						{
							System.Diagnostics.Debug.WriteLine(bl_row + ", " + bl_col + ", " +
								align[bl_row, bl_col].JeX[0, 0, 0].ToString("F4") + ", " + align[bl_row, bl_col].JeY[0, 0, 0].ToString("F4") + ", " +
								align[bl_row, bl_col].JeR[0, 0, 0].ToString("F4") + ", NG");
							align[bl_row, bl_col].Messages = "Judge Error at Zone[" + bl_row + ", " + bl_col + "], Error = " + align[bl_row, bl_col].JeR[0, 0, 0].ToString("F4") +
								", Limit = " + AlignMethod.JeLimit.ToString("F4");
							align[bl_row, bl_col].Status = AlignMethod.AlignStatus.NG;
							// Keeps the first NG message met in row-major order; every cell is
							// still judged and given a status before the throw.
							if (message == "none")
							{
								message = align[bl_row, bl_col].Messages;
							}
						}
						else
						{
							System.Diagnostics.Debug.WriteLine(bl_row + ", " + bl_col + ", " +
								align[bl_row, bl_col].JeX[0, 0, 0].ToString("F4") + ", " + align[bl_row, bl_col].JeY[0, 0, 0].ToString("F4") + ", " +
								align[bl_row, bl_col].JeR[0, 0, 0].ToString("F4") + ", OK");
							align[bl_row, bl_col].Messages = "No Judge Error";
							align[bl_row, bl_col].Status = AlignMethod.AlignStatus.OK;
						}
					}
				}
				if (message != "none")
				{
					// Throwing here skips the list updates below, so a failed zone adds no entry.
					throw new Exception(message);
				}
			}
			// One entry per successful fit: the rotation is stored as the same angle in both
			// components, and PlotCenter is the center relative to org.
			AlignCenter.Add(center);
			PlotCenter.Add(new OblelorPointD(center.X - org.X, center.Y - org.Y));
			LastRotate.Add(new OblelorPointD(theta_x, theta_x));
			LastOffset.Add(offset);
			LastScale.Add(scale);
		}

		/// <summary>
		/// Fills each alignment in the box that has a design center but no measured center from
		/// neighbours that have measured centers. It makes one estimate along the row, from X, and
		/// one along the column, from Y, and averages them. Each direction first tries neighbours
		/// on both sides, then two at lower index, then two at higher index. Rotation and scale are
		/// means of the used neighbours' CreatedRotate and CreatedScale. An alignment with no
		/// usable neighbour pair is left unchanged.
		/// </summary>
		private void interpolateAligns(int min_row, int max_row, int min_col, int max_col, AlignMethod[,] align, OblelorPointD org)
		{
			for (int i = min_row; i < max_row; i++)
			{
				for (int j = min_col; j < max_col; j++)
				{
					if (align[i, j] == null)
					{
						continue;
					}
					if (align[i, j].DataCenter == null)
					{
						continue;
					}
					if (align[i, j].ResultCenter != null)
					{
						continue;
					}
					int median_cnt = 0;
					OblelorPointD median = new OblelorPointD();
					OblelorPointD mr = new OblelorPointD();
					OblelorPointD ms = new OblelorPointD();
					if (1 <= j && j < max_col - 1 &&
						align[i, j - 1] != null && align[i, j - 1].ResultCenter != null &&
						align[i, j + 1] != null && align[i, j + 1].ResultCenter != null)
					{
						// Linear interpolation by design X. Example: design X of 0, 10 and 20 at
						// j-1, j and j+1, with measured X of 0.1 and 20.3, gives mag 0.5 and an
						// estimate of 10.2.
						double mag = (align[i, j].DataCenter.X - align[i, j - 1].DataCenter.X) / (align[i, j + 1].DataCenter.X - align[i, j - 1].DataCenter.X);
						median.X += align[i, j - 1].ResultCenter.X + (align[i, j + 1].ResultCenter.X - align[i, j - 1].ResultCenter.X) * mag;
						median.Y += align[i, j - 1].ResultCenter.Y + (align[i, j + 1].ResultCenter.Y - align[i, j - 1].ResultCenter.Y) * mag;
						mr.X += (align[i, j - 1].CreatedRotate.X + align[i, j + 1].CreatedRotate.X) / 2.0;
						mr.Y += (align[i, j - 1].CreatedRotate.Y + align[i, j + 1].CreatedRotate.Y) / 2.0;
						ms.X += (align[i, j - 1].CreatedScale.X + align[i, j + 1].CreatedScale.X) / 2.0;
						ms.Y += (align[i, j - 1].CreatedScale.Y + align[i, j + 1].CreatedScale.Y) / 2.0;
						median_cnt++;
					}
					else if (2 <= j &&
						align[i, j - 2] != null && align[i, j - 2].ResultCenter != null &&
						align[i, j - 1] != null && align[i, j - 1].ResultCenter != null)
					{
						// Extrapolates past j-1 along the line through j-2 and j-1; design X of 0,
						// 10 and 20 at j-2, j-1 and j gives mag 2.
						double mag = (align[i, j].DataCenter.X - align[i, j - 2].DataCenter.X) / (align[i, j - 1].DataCenter.X - align[i, j - 2].DataCenter.X);
						median.X += align[i, j - 2].ResultCenter.X + (align[i, j - 1].ResultCenter.X - align[i, j - 2].ResultCenter.X) * mag;
						median.Y += align[i, j - 2].ResultCenter.Y + (align[i, j - 1].ResultCenter.Y - align[i, j - 2].ResultCenter.Y) * mag;
						mr.X += (align[i, j - 2].CreatedRotate.X + align[i, j - 1].CreatedRotate.X) / 2.0;
						mr.Y += (align[i, j - 2].CreatedRotate.Y + align[i, j - 1].CreatedRotate.Y) / 2.0;
						ms.X += (align[i, j - 2].CreatedScale.X + align[i, j - 1].CreatedScale.X) / 2.0;
						ms.Y += (align[i, j - 2].CreatedScale.Y + align[i, j - 1].CreatedScale.Y) / 2.0;
						median_cnt++;
					}
					else if (j < max_col - 2 &&
						align[i, j + 1] != null && align[i, j + 1].ResultCenter != null &&
						align[i, j + 2] != null && align[i, j + 2].ResultCenter != null)
					{
						// Extrapolates from the right pair, anchored at j+2. Example: design X of
						// 0, 10 and 20 at j, j+1 and j+2 gives mag -2, and measured 10.1 and 20.2
						// give 20.2 - 2 * 10.1 = 0.0.
						double mag = (align[i, j].DataCenter.X - align[i, j + 2].DataCenter.X) / (align[i, j + 2].DataCenter.X - align[i, j + 1].DataCenter.X);
						median.X += align[i, j + 2].ResultCenter.X + (align[i, j + 2].ResultCenter.X - align[i, j + 1].ResultCenter.X) * mag;
						median.Y += align[i, j + 2].ResultCenter.Y + (align[i, j + 2].ResultCenter.Y - align[i, j + 1].ResultCenter.Y) * mag;
						mr.X += (align[i, j + 1].CreatedRotate.X + align[i, j + 2].CreatedRotate.X) / 2.0;
						mr.Y += (align[i, j + 1].CreatedRotate.Y + align[i, j + 2].CreatedRotate.Y) / 2.0;
						ms.X += (align[i, j + 1].CreatedScale.X + align[i, j + 2].CreatedScale.X) / 2.0;
						ms.Y += (align[i, j + 1].CreatedScale.Y + align[i, j + 2].CreatedScale.Y) / 2.0;
						median_cnt++;
					}
					// Column direction, with the same three choices using design Y; its estimate
					// is added to the row estimate rather than replacing it.
					if (1 <= i && i < max_row - 1 &&
						align[i - 1, j] != null && align[i - 1, j].ResultCenter != null &&
						align[i + 1, j] != null && align[i + 1, j].ResultCenter != null)
					{
						double mag = (align[i, j].DataCenter.Y - align[i - 1, j].DataCenter.Y) / (align[i + 1, j].DataCenter.Y - align[i - 1, j].DataCenter.Y);
						median.X += align[i - 1, j].ResultCenter.X + (align[i + 1, j].ResultCenter.X - align[i - 1, j].ResultCenter.X) * mag;
						median.Y += align[i - 1, j].ResultCenter.Y + (align[i + 1, j].ResultCenter.Y - align[i - 1, j].ResultCenter.Y) * mag;
						mr.X += (align[i - 1, j].CreatedRotate.X + align[i + 1, j].CreatedRotate.X) / 2.0;
						mr.Y += (align[i - 1, j].CreatedRotate.Y + align[i + 1, j].CreatedRotate.Y) / 2.0;
						ms.X += (align[i - 1, j].CreatedScale.X + align[i + 1, j].CreatedScale.X) / 2.0;
						ms.Y += (align[i - 1, j].CreatedScale.Y + align[i + 1, j].CreatedScale.Y) / 2.0;
						median_cnt++;
					}
					else if (2 <= i &&
						align[i - 2, j] != null && align[i - 2, j].ResultCenter != null &&
						align[i - 1, j] != null && align[i - 1, j].ResultCenter != null)
					{
						double mag = (align[i, j].DataCenter.Y - align[i - 2, j].DataCenter.Y) / (align[i - 1, j].DataCenter.Y - align[i - 2, j].DataCenter.Y);
						median.X += align[i - 2, j].ResultCenter.X + (align[i - 1, j].ResultCenter.X - align[i - 2, j].ResultCenter.X) * mag;
						median.Y += align[i - 2, j].ResultCenter.Y + (align[i - 1, j].ResultCenter.Y - align[i - 2, j].ResultCenter.Y) * mag;
						mr.X += (align[i - 2, j].CreatedRotate.X + align[i - 1, j].CreatedRotate.X) / 2.0;
						mr.Y += (align[i - 2, j].CreatedRotate.Y + align[i - 1, j].CreatedRotate.Y) / 2.0;
						ms.X += (align[i - 2, j].CreatedScale.X + align[i - 1, j].CreatedScale.X) / 2.0;
						ms.Y += (align[i - 2, j].CreatedScale.Y + align[i - 1, j].CreatedScale.Y) / 2.0;
						median_cnt++;
					}
					else if (i < max_row - 2 &&
						align[i + 1, j] != null && align[i + 1, j].ResultCenter != null &&
						align[i + 2, j] != null && align[i + 2, j].ResultCenter != null)
					{
						double mag = (align[i, j].DataCenter.Y - align[i + 2, j].DataCenter.Y) / (align[i + 2, j].DataCenter.Y - align[i + 1, j].DataCenter.Y);
						median.X += align[i + 2, j].ResultCenter.X + (align[i + 2, j].ResultCenter.X - align[i + 1, j].ResultCenter.X) * mag;
						median.Y += align[i + 2, j].ResultCenter.Y + (align[i + 2, j].ResultCenter.Y - align[i + 1, j].ResultCenter.Y) * mag;
						mr.X += (align[i + 1, j].CreatedRotate.X + align[i + 2, j].CreatedRotate.X) / 2.0;
						mr.Y += (align[i + 1, j].CreatedRotate.Y + align[i + 2, j].CreatedRotate.Y) / 2.0;
						ms.X += (align[i + 1, j].CreatedScale.X + align[i + 2, j].CreatedScale.X) / 2.0;
						ms.Y += (align[i + 1, j].CreatedScale.Y + align[i + 2, j].CreatedScale.Y) / 2.0;
						median_cnt++;
					}
					// median_cnt is 0, 1 or 2, so dividing averages the row and column estimates.
					if (0 < median_cnt)
					{
						median.X /= median_cnt;
						median.Y /= median_cnt;
						mr.X /= median_cnt;
						mr.Y /= median_cnt;
						ms.X /= median_cnt;
						ms.Y /= median_cnt;
						// The offset is the estimate minus the design center, and the alignment's
						// status becomes Repaired.
						align[i, j].CreatedOffset = new OblelorPointD(median.X - align[i, j].DataCenter.X, median.Y - align[i, j].DataCenter.Y);
						align[i, j].AlignCenter = median;
						align[i, j].PlotCenter = new OblelorPointD(median.X - org.X, median.Y - org.Y);
						align[i, j].CreatedScale = ms;
						align[i, j].CreatedRotate = mr;
						align[i, j].Status = AlignMethod.AlignStatus.Repaired;
						System.Diagnostics.Debug.WriteLine(i + ", " + j + ", Offset = " + align[i, j].CreatedOffset.X.ToString("F4") + ", " + align[i, j].CreatedOffset.Y.ToString("F4") +
							", Center = " + align[i, j].AlignCenter.X.ToString("F4") + ", " + align[i, j].AlignCenter.Y.ToString("F4") +
							", Scale = " + align[i, j].CreatedScale.X.ToString("F4") + ", " + align[i, j].CreatedScale.Y.ToString("F4") +
							", Rotate = " + align[i, j].CreatedRotate.X.ToString("F4") + ", " + align[i, j].CreatedRotate.Y.ToString("F4"));
					}
				}
			}
		}

		/// <summary>
		/// Zones copied from the last InterpolateResults call; GetMaxShiftY pairs index z here with
		/// index z of the lists below.
		/// </summary>
		public List<OblelorRegionD> Zone = new List<OblelorRegionD>();
		/// <summary>
		/// Parallel per-fit lists: mean measured center, that center relative to org, rotation,
		/// offset and scale.
		/// </summary>
		public List<OblelorPointD> AlignCenter = new List<OblelorPointD>();
		public List<OblelorPointD> PlotCenter = new List<OblelorPointD>();
		public List<OblelorPointD> LastOffset = new List<OblelorPointD>();
		public List<OblelorPointD> LastScale = new List<OblelorPointD>();
		public List<OblelorPointD> LastRotate = new List<OblelorPointD>();

		/// <summary>
		/// Set by SetMarks and SetResults; FindMostOutsideMarks throws unless both are set.
		/// </summary>
		private OblelorPointD[,][,] marks = null;
		private MarkResults[,][,] results = null;
	}
}
