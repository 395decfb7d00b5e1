/*
 * Computes an alignment transform (rotation, scale and offset) by comparing the designed mark
 * positions in modData with the measured positions in modResult. The marks can be two in a row,
 * two in a column, or a 2x2 grid. Calculate logs the settings and checks that every result exists.
 * It then derives angles, lengths and centers for both sets and turns their differences into
 * CreatedRotate, CreatedScale and CreatedOffset. After that it applies the scale mode, runs the
 * pitch and judgement checks, may repair the marks and recompute once, and finally sets Status.
 * CreateCorrectedMarkPosition maps a point through the values that Calculate leaves behind, so
 * Calculate has to run first.
 */
using System;

using Oblelor.McLibs;

namespace Oblelor.Alignment
{
	public class AreaAlignment : AlignMethod
	{
		/// <summary>
		/// Holds the measured scale ratio before any FIX or LIMITAUTO substitution and before
		/// AlignScale is applied. It starts at 1,1.
		/// </summary>
		public OblelorPointD ActualScale = new OblelorPointD(1.0, 1.0);

		public AreaAlignment()
			: base()
		{
		}

		/// <summary>
		/// Copies GroupScaleNo and builds a new ActualScale, so the copy and the source do not
		/// share one point object.
		/// </summary>
		public AreaAlignment(AreaAlignment alg)
			: base(alg)
		{
			GroupScaleNo = alg.GroupScaleNo;

			ActualScale = new OblelorPointD(alg.ActualScale);
		}


		public override void Calculate(OblelorPointD org)
		{
			// Status is forced to NG below, so a Repaired status from an earlier run is kept here.
			// The final status is Repaired if that earlier run or this one repaired marks.
			bool flagRepair = false;

			if (Status == AlignStatus.Repaired)
				flagRepair = true;

			// NG stays in place if the method returns early or throws before its end.
			Status = AlignStatus.NG;

			//------------------------

			if (ScaleType == ScaleMode.AUTO)
				Messages += "Scale Mode = AUTO" + System.Environment.NewLine;
			else if (ScaleType == ScaleMode.FIX)
				Messages += "Scale Mode = FIX" + System.Environment.NewLine;
			else if (ScaleType == ScaleMode.LIMITAUTO)
				Messages += "Scale Mode = LIMIT-AUTO" + System.Environment.NewLine;

			if (AlignType == AlignMode.RECTANGLE)
				Messages += "Transform Mode = Rectangle" + System.Environment.NewLine;
			else
				Messages += "Transform Mode = Parallelogram" + System.Environment.NewLine;

			Messages += "Plot Origin = " + org.X.ToString("F4") + ", " + org.Y.ToString("F4")
				+ System.Environment.NewLine;

			Messages += "Alignment Offset = " + AlignOffset.X.ToString("F4") + ", "
				+ AlignOffset.Y.ToString("F4") + System.Environment.NewLine;
			Messages += "Alignment Scale = " + AlignScale.X.ToString("F4") + ", "
				+ AlignScale.Y.ToString("F4") + System.Environment.NewLine;
			Messages += "Alignment Rotation = " + AlignRotate.X.ToString("F7") + ", "
				+ AlignRotate.Y.ToString("F7") + System.Environment.NewLine;

			// A missing result cell ends the calculation with a message instead of an exception,
			// leaving Status at NG.
			for (int i = 0; i < modResult.GetLength(0); i++)
			{
				for (int j = 0; j < modResult.GetLength(1); j++)
				{
					if (modResult[i, j] == null)
					{
						Messages += "No Alignment Result, row = " + i + ", column = " + j
							+ System.Environment.NewLine;

						return;
					}
				}
			}

			// A grid with more than two rows or more than two columns throws.
			if ((2 < modData.GetLength(0)) || (2 < modData.GetLength(1)))
			{
				throw new System.Exception("Bad Mark Positions with Area Alignment, rows = "
					+ modData.GetLength(0) + ", columns = " + modData.GetLength(1));
			}

			// The loop runs a second pass only through the continue in the repair branch. Repair
			// needs i == 0, so there are at most two passes.
			for (int i = 0; ; i++)
			{
				// 結果の表示
				for (int j = 0; j < modData.GetLength(0); j++)
				{
					for (int k = 0; k < modData.GetLength(1); k++)
					{
						Messages += "Realigned Data[" + j + ", " + k + "] = "
							+ modData[j, k].ToString(4) + System.Environment.NewLine;
					}
				}

				for (int j = 0; j < modData.GetLength(0); j++)
				{
					for (int k = 0; k < modData.GetLength(1); k++)
					{
						Messages += "Realigned Result[" + j + ", " + k + "] = "
							+ modResult[j, k].ToString() + System.Environment.NewLine;
					}
				}

				OblelorPointD angData = new OblelorPointD();
				OblelorPointD angMark = new OblelorPointD();
				OblelorPointD lngData = new OblelorPointD();
				OblelorPointD lngMark = new OblelorPointD();
				OblelorPointD centerData = new OblelorPointD();
				OblelorPointD centerMark = new OblelorPointD();

				// Two-mark case: either a 2x1 column of marks or a 1x2 row of marks.
				if ((modData.GetLength(0) == 1) || (modData.GetLength(1) == 1))
				{
					OblelorPointD[] mpd = new OblelorPointD[2];
					OblelorPointD[] mpm = new OblelorPointD[2];

					if (modData.GetLength(0) == 2)
					{
						mpd[0] = new OblelorPointD(modData[0, 0]);
						mpd[1] = new OblelorPointD(modData[1, 0]);
						mpm[0] = new OblelorPointD(modResult[0, 0].X, modResult[0, 0].Y);
						mpm[1] = new OblelorPointD(modResult[1, 0].X, modResult[1, 0].Y);

						// For a column, the angle is the tilt from the Y axis. For example, the
						// points (0,0) and (-1,10) give atan(1/10) ≈ 0.0997 rad.
						angData.X = angData.Y = Math.Atan((modData[0, 0].X - modData[1, 0].X)
							/ (modData[1, 0].Y - modData[0, 0].Y));
						angMark.X = angMark.Y = Math.Atan((modResult[0, 0].X - modResult[1, 0].X)
							/ (modResult[1, 0].Y - modResult[0, 0].Y));
					}
					else
					{
						mpd[0] = new OblelorPointD(modData[0, 0]);
						mpd[1] = new OblelorPointD(modData[0, 1]);
						mpm[0] = new OblelorPointD(modResult[0, 0].X, modResult[0, 0].Y);
						mpm[1] = new OblelorPointD(modResult[0, 1].X, modResult[0, 1].Y);

						// For a row, the angle is the plain slope, atan(dy/dx).
						angData.X = angData.Y = Math.Atan((modData[0, 1].Y - modData[0, 0].Y)
							/ (modData[0, 1].X - modData[0, 0].X));
						angMark.X = angMark.Y = Math.Atan((modResult[0, 1].Y - modResult[0, 0].Y)
							/ (modResult[0, 1].X - modResult[0, 0].X));
					}

					// Both axes get the same distance, so the scale in two-point mode is the same
					// in X and Y.
					lngData.X = lngData.Y = Math.Sqrt(Math.Pow(mpd[1].X - mpd[0].X, 2)
						+ Math.Pow(mpd[1].Y - mpd[0].Y, 2));
					lngMark.X = lngMark.Y = Math.Sqrt(Math.Pow(mpm[1].X - mpm[0].X, 2)
						+ Math.Pow(mpm[1].Y - mpm[0].Y, 2));

					centerData.SetXY((mpd[0].X + mpd[1].X) / 2.0, (mpd[0].Y + mpd[1].Y) / 2.0);
					centerMark.SetXY((mpm[0].X + mpm[1].X) / 2.0, (mpm[0].Y + mpm[1].Y) / 2.0);
				}
				else
				{
					// Takes the midpoints of the grid edges. mpd[0] and mpd[2] average the two
					// marks of the second and the first column index, and mpd[1] and mpd[3] do the
					// same for the second and the first row index. mpd[0]-mpd[2] therefore spans
					// the columns and mpd[1]-mpd[3] spans the rows.
					OblelorPointD[] mpd = new OblelorPointD[4];

					// モーターステージのY方向 
					mpd[0] = new OblelorPointD((modData[0, 1].X + modData[1, 1].X) / 2.0,
						(modData[0, 1].Y + modData[1, 1].Y) / 2.0);

					// モーターステージのX方向
					mpd[1] = new OblelorPointD((modData[1, 0].X + modData[1, 1].X) / 2.0,
						(modData[1, 0].Y + modData[1, 1].Y) / 2.0);

					// (−X)方向 
					mpd[2] = new OblelorPointD((modData[0, 0].X + modData[1, 0].X) / 2.0,
						(modData[0, 0].Y + modData[1, 0].Y) / 2.0);

					// (−Y)方向
					mpd[3] = new OblelorPointD((modData[0, 0].X + modData[0, 1].X) / 2.0,
						(modData[0, 0].Y + modData[0, 1].Y) / 2.0); 

					OblelorPointD[] mpm = new OblelorPointD[4];

					// モーターステージのY方向
					mpm[0] = new OblelorPointD((modResult[0, 1].X + modResult[1, 1].X) / 2.0,
						(modResult[0, 1].Y + modResult[1, 1].Y) / 2.0);

					// モーターステージのX方向
					mpm[1] = new OblelorPointD((modResult[1, 0].X + modResult[1, 1].X) / 2.0,
						(modResult[1, 0].Y + modResult[1, 1].Y) / 2.0);

					// (−X)方向 
					mpm[2] = new OblelorPointD((modResult[0, 0].X + modResult[1, 0].X) / 2.0,
						(modResult[0, 0].Y + modResult[1, 0].Y) / 2.0);

					// (−Y)方向 
					mpm[3] = new OblelorPointD((modResult[0, 0].X + modResult[0, 1].X) / 2.0,
						(modResult[0, 0].Y + modResult[0, 1].Y) / 2.0);

					// 角度ベクトルを求める
					if (AlignType == AlignMode.RECTANGLE)
					{
						// Adds the column vector to the row vector rotated by -90 degrees to get
						// one shared angle. For example, a column vector of (10,0) and a row
						// vector of (0,10) give atan(0/20) = 0.
						double theta = Math.Atan((mpd[0].Y - mpd[2].Y + mpd[3].X - mpd[1].X)
							/ (mpd[0].X - mpd[2].X + mpd[1].Y - mpd[3].Y));

						angData.SetXY(theta, theta);

						theta = Math.Atan((mpm[0].Y - mpm[2].Y + mpm[3].X - mpm[1].X)
							/ (mpm[0].X - mpm[2].X + mpm[1].Y - mpm[3].Y));
						angMark.SetXY(theta, theta);
					}
					else
					{
						// Parallelogram mode keeps two angles: X comes from the column vector's
						// slope and Y from the row vector's tilt away from the Y axis.
						angData.SetXY(Math.Atan((mpd[0].Y - mpd[2].Y) / (mpd[0].X - mpd[2].X)),
							Math.Atan(-(mpd[1].X - mpd[3].X) / (mpd[1].Y - mpd[3].Y)));
						angMark.SetXY(Math.Atan((mpm[0].Y - mpm[2].Y) / (mpm[0].X - mpm[2].X)),
							Math.Atan(-(mpm[1].X - mpm[3].X) / (mpm[1].Y - mpm[3].Y)));
					}

					// X lengths span the columns and Y lengths span the rows, matching the angle
					// vectors above.
					lngData.X = Math.Sqrt(Math.Pow(mpd[0].X - mpd[2].X, 2) + Math.Pow(mpd[0].Y - mpd[2].Y, 2));
					lngData.Y = Math.Sqrt(Math.Pow(mpd[1].X - mpd[3].X, 2) + Math.Pow(mpd[1].Y - mpd[3].Y, 2));
					lngMark.X = Math.Sqrt(Math.Pow(mpm[0].X - mpm[2].X, 2) + Math.Pow(mpm[0].Y - mpm[2].Y, 2));
					lngMark.Y = Math.Sqrt(Math.Pow(mpm[1].X - mpm[3].X, 2) + Math.Pow(mpm[1].Y - mpm[3].Y, 2));

					// The center takes its X from the column midpoints and its Y from the row
					// midpoints.
					centerData.SetXY((mpd[0].X + mpd[2].X) / 2.0, (mpd[1].Y + mpd[3].Y) / 2.0);
					centerMark.SetXY((mpm[0].X + mpm[2].X) / 2.0, (mpm[1].Y + mpm[3].Y) / 2.0);
				}

				Messages += "Data Rotation[rad] = " + angData.X.ToString("F7") + ", " + angData.Y.ToString("F7")
					+ System.Environment.NewLine;
				Messages += "Mark Rotation[rad] = " + angMark.X.ToString("F7") + ", " + angMark.Y.ToString("F7")
					+ System.Environment.NewLine;

				// 回転
				CreatedRotate.X = angMark.X - angData.X + AlignRotate.X;
				// Rotation is the mark angle minus the data angle, per axis, plus the configured
				// AlignRotate.
				CreatedRotate.Y = angMark.Y - angData.Y + AlignRotate.Y;

				Messages += "Rotation[rad] = " + CreatedRotate.X.ToString("F7")
					+ ", " + CreatedRotate.Y.ToString("F7")
					+ System.Environment.NewLine;

				Messages += "Length of Data = " + lngData.X.ToString("F4") + ", " + lngData.Y.ToString("F4")
					+ System.Environment.NewLine;
				Messages += "Length of Mark = " + lngMark.X.ToString("F4") + ", " + lngMark.Y.ToString("F4")
					+ System.Environment.NewLine;

				// 倍率
				CreatedScale.X = lngMark.X / lngData.X;
				// Scale is mark length over data length. For example, 100.2 / 100.0 gives 1.002.
				CreatedScale.Y = lngMark.Y / lngData.Y;

				Messages += "Scale = " + CreatedScale.X.ToString("F7") + ", " + CreatedScale.Y.ToString("F7")
					+ System.Environment.NewLine;
				
				// MPSCAN用パラメータ
				ActualScale.SetXY(CreatedScale.X, CreatedScale.Y);

				// グループ倍率
				GroupScaleNo = -1;

				// These defaults are reset on every pass. In AUTO mode the selected range stays
				// 1,1 and GroupScaleNo stays -1.
				SelectedScale.Min = new OblelorPointD(1.0, 1.0);
				SelectedScale.Max = new OblelorPointD(1.0, 1.0);
				AddScale.SetXY(0.0, 0.0);

				if (ScaleType == ScaleMode.FIX)
				{
					// FIX mode takes the first region whose bounds contain the measured scale,
					// lower bound inclusive and upper bound exclusive, on both axes. It then
					// replaces the scale with that region's FX and FY preset. Running past the
					// last region throws.
					for (int j = 0; ; j++)
					{
						if (j == FixScale.Region.Count)
						{
							throw new System.Exception("Scale Result(" + CreatedScale.X.ToString("F7") + ", "
								+ CreatedScale.Y.ToString("F7") + ") is Outside of Group Scale");
						}

						if ((FixScale.Region[j].Min.X <= CreatedScale.X) && (CreatedScale.X < FixScale.Region[j].Max.X)
							&& (FixScale.Region[j].Min.Y <= CreatedScale.Y)
							&& (CreatedScale.Y < FixScale.Region[j].Max.Y))
						{
							CreatedScale = new OblelorPointD(FixScale.FX[j], FixScale.FY[j]);
							SelectedScale.Min = new OblelorPointD(FixScale.Region[j].Min);
							SelectedScale.Max = new OblelorPointD(FixScale.Region[j].Max);

							GroupScaleNo = FixScale.GroupNo[j];

							Messages += "Selected Group Scale Index = " + FixScale.GroupNo[j]
								+ System.Environment.NewLine;
							Messages += "Selected Group Scale Range = "
								+ FixScale.Region[j].ToString(6) + System.Environment.NewLine;
							Messages += "Selected Fix Scale = " + CreatedScale.X.ToString("F7") + ", "
								+ CreatedScale.Y.ToString("F7") + System.Environment.NewLine;
						   
							break;
						}
					}
				}
				else if (ScaleType == ScaleMode.LIMITAUTO)
				{
					// LIMITAUTO needs exactly one region and clamps each axis into its inclusive
					// Min..Max. For example, 1.004 with a range of 0.998..1.002 becomes 1.002.
					if (FixScale.Region.Count != 1)
						throw new System.Exception("Bad Scale Resion Count(" + FixScale.Region.Count + ")");

					if (CreatedScale.X < FixScale.Region[0].Min.X)
						CreatedScale.X = FixScale.Region[0].Min.X;
					else if (FixScale.Region[0].Max.X < CreatedScale.X)
						CreatedScale.X = FixScale.Region[0].Max.X;

					if (CreatedScale.Y < FixScale.Region[0].Min.Y)
						CreatedScale.Y = FixScale.Region[0].Min.Y;
					else if (FixScale.Region[0].Max.Y < CreatedScale.Y)
						CreatedScale.Y = FixScale.Region[0].Max.Y;

					SelectedScale.Min = new OblelorPointD(FixScale.Region[0].Min);
					SelectedScale.Max = new OblelorPointD(FixScale.Region[0].Max);

					GroupScaleNo = FixScale.GroupNo[0];
				}

				// AlignScale is applied after the mode selection, so it also multiplies a fixed or
				// clamped scale.
				CreatedScale.X *= AlignScale.X;
				CreatedScale.Y *= AlignScale.Y;

				CreatedScales[0, 0] = new OblelorPointD(CreatedScale);

				// Offset
				AlignCenter.SetXY(centerMark.X + AlignOffset.X, centerMark.Y + AlignOffset.Y);
				// PlotCenter is the offset mark center expressed relative to the plot origin org.
				PlotCenter.SetXY(AlignCenter.X - org.X, AlignCenter.Y - org.Y);

				if (correctionCenter != null)
				{
					Messages += "Original Data Center = " + correctionCenter.X.ToString("F4") + ", "
						+ correctionCenter.Y.ToString("F4") + System.Environment.NewLine;
				}

				Messages += "Data Center = " + centerData.X.ToString("F4") + ", "
					+ centerData.Y.ToString("F4") + System.Environment.NewLine;
				Messages += "Mark Center = " + centerMark.X.ToString("F4") + ", "
					+ centerMark.Y.ToString("F4") + System.Environment.NewLine;
				Messages += "* Last Center = " + PlotCenter.X.ToString("F4") + ", "
					+ PlotCenter.Y.ToString("F4") + System.Environment.NewLine;

				// Offset is the shift from the data center to the mark center, plus AlignOffset.
				CreatedOffset.X = centerMark.X - centerData.X + AlignOffset.X;
				CreatedOffset.Y = centerMark.Y - centerData.Y + AlignOffset.Y;

				// In two-point mode the checks run once with no repair, so any exception they
				// throw leaves the method.
				if ((modData.GetLength(0) == 1) || (modData.GetLength(1) == 1))
				{
					// ２点整列

					// Pitch Error
					checkPitchError2P();

					// Judgement Error
					checkJudgeError2P();

					break;
				}
				else
				{
					try
					{
						// Pitch Error
						checkPitchError(0, 0);

						// Judgement Error
						checkJudgeError(0, 0);
					}
					catch
					{
						// Repair is allowed only on the first pass, with a positive RepairCount
						// and no scale regions. After complementing the marks, continue repeats
						// the whole computation. A failure on the second pass rethrows because i
						// is then 1.
						if ((0 < RepairCount) && (i == 0) && (FixScale.Region.Count == 0))
						{
							complementMarksWithPitchError(0, 0);
							flagRepair = true;
						}
						else
							throw;

						continue;
					}

					break;
				}
			}

			// Moves the target to correctionCenter. PlotCenter shifts by the plain difference from
			// DataCenter. CreatedOffset gets the extra shift caused by rotating that difference.
			// For example, x=10, y=0 and a rotation of 0.001 give cx≈10 and cy≈0.01, so the Y
			// offset grows by about 0.01.
			if (correctionCenter != null)
			{
				// 目標位置補正

				double x = correctionCenter.X - DataCenter.X;
				double y = correctionCenter.Y - DataCenter.Y;

				// The x term uses the X angle and the y term uses the Y angle, so in parallelogram
				// mode the two axes rotate by different amounts.
				double cx = x * Math.Cos(CreatedRotate.X) - y * Math.Sin(CreatedRotate.Y);
				double cy = x * Math.Sin(CreatedRotate.X) + y * Math.Cos(CreatedRotate.Y);

				PlotCenter.X += x;
				PlotCenter.Y += y;

				CreatedOffset.X += cx - x;
				CreatedOffset.Y += cy - y;

				Messages += "Corrected Center = " + PlotCenter.X.ToString("F4") + ", "
					+ PlotCenter.Y.ToString("F4") + System.Environment.NewLine;
				Messages += "Corrected Offset = " + CreatedOffset.X.ToString("F4") + ", "
					+ CreatedOffset.Y.ToString("F4") + System.Environment.NewLine;
			}

			if (flagRepair)
				Status = AlignStatus.Repaired;
			else
				Status = AlignStatus.OK;
		}


		/// <summary>
		/// Scales the point about DataCenter, rotates it with the separate X and Y angles, then
		/// moves it back and adds CreatedOffset. For example, DataCenter+(10,0) with a scale of
		/// 1.001 and zero rotation gives DataCenter+(10.01,0)+CreatedOffset. Each call also adds a
		/// line to Messages.
		/// </summary>
		public override OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p)
		{
			double x = (source_p.X - DataCenter.X) * CreatedScale.X;
			double y = (source_p.Y - DataCenter.Y) * CreatedScale.Y;

			double r1 = x * Math.Cos(CreatedRotate.X) - y * Math.Sin(CreatedRotate.Y);
			double r2 = x * Math.Sin(CreatedRotate.X) + y * Math.Cos(CreatedRotate.Y);

			double x2 = r1 + DataCenter.X + CreatedOffset.X;
			double y2 = r2 + DataCenter.Y + CreatedOffset.Y;

			Messages += "Corner Position, S = " + source_p.ToString(4) + ", D = "
				+ x2.ToString("F4") + ", " + y2.ToString("F4") + System.Environment.NewLine;

			return new OblelorPointD(x2, y2);
		}
	}
}
