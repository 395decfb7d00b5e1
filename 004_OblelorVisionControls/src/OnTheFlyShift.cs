/*
 * Holds a per-speed table of shift corrections built from configuration lines, and turns a speed,
 * exposure and power into one shift value. setParameter fills speedTable with each distinct speed
 * in first-seen order; exposureShifts and powerShifts are indexed by the same position and hold
 * (X, Y) points for that speed. GetShiftValue finds the row for the requested speed, building it
 * by linear interpolation between neighbouring entries if needed. It then interpolates the
 * exposure curve and adds the interpolated power curve. Interpolated rows are inserted into the
 * tables, so they grow over the object's life until initialize clears all three.
 */
using Oblelor.McLibs;
using System;
using System.Collections.Generic;

namespace Oblelor.VisionControls
{
	public class OnTheFlyShift : ConfigFile
	{
		/// <summary>
		/// Distinct speeds, not sorted: their order follows the input and later insertions. A
		/// speed's position selects its row in exposureShifts and powerShifts.
		/// </summary>
		private List<double> speedTable = new List<double>();

		/// <summary>
		/// One list of (X, Y) points per speed row; GetShiftValue looks up the exposure along X and
		/// returns the interpolated Y.
		/// </summary>
		private List<List<OblelorPointD>> exposureShifts = new List<List<OblelorPointD>>();

		private List<List<OblelorPointD>> powerShifts = new List<List<OblelorPointD>>();

		protected override void initialize()
		{
			this.speedTable.Clear();
			this.exposureShifts.Clear();
			this.powerShifts.Clear();
		}

		protected override void setParameter(List<string> args)
		{
			// Empty argument lists are skipped, as are lines whose first field begins with the
			// character code 35.
			if (args.Count == 0 || args[0][0] == 35)
			{
				return;
			}
			// Keywords are compared case-insensitively, and "shift" and "exposureshift" both feed
			// the exposure curve. A line is accepted only with exactly four fields: keyword,
			// speed, X, Y.
			if (args.Count == 4 && (args[0].ToLower() == "shift" || args[0].ToLower() == "exposureshift"))
			{
				double speed = base.getDouble(args, 1);
				double point = base.getDouble(args, 2);
				double after = base.getDouble(args, 3);
				int index = 0;
				int i = 0;
				// Linear search for an exact match on speed; an unseen speed is appended, so index
				// always names the speed's slot in speedTable.
				while (true)
				{
					if (i == this.speedTable.Count)
					{
						this.speedTable.Add(speed);
						index = i;
						break;
					}
					if (speed == this.speedTable[i])
					{
						index = i;
						break;
					}
					i++;
				}
				// A row is appended when the slot is not present yet; a repeated speed reuses its
				// row, so its points pile up in file order.
				if (this.exposureShifts.Count <= index)
				{
					this.exposureShifts.Add(new List<OblelorPointD>());
				}
				this.exposureShifts[index].Add(new OblelorPointD(point, after));
			}
			else if (args.Count == 4 && args[0].ToLower() == "powershift")
			{
				double speed = base.getDouble(args, 1);
				double point = base.getDouble(args, 2);
				double after = base.getDouble(args, 3);
				int index = 0;
				int j = 0;
				while (true)
				{
					if (j == this.speedTable.Count)
					{
						this.speedTable.Add(speed);
						index = j;
						break;
					}
					if (speed == this.speedTable[j])
					{
						index = j;
						break;
					}
					j++;
				}
				if (this.powerShifts.Count <= index)
				{
					this.powerShifts.Add(new List<OblelorPointD>());
				}
				this.powerShifts[index].Add(new OblelorPointD(point, after));
			}
			else
			{
				// Any other keyword or field count rejects the whole line with an exception.
				throw new Exception("Old Format of On The Fly Shifts, Check Format and Correct !");
			}
		}

		public double GetShiftValue(double tabspeed, double exposure, double power)
		{
			// Zero speed returns 0 at once, without touching the tables.
			if (tabspeed == 0.0)
			{
				return 0.0;
			}
			// Speeds first seen through shift lines have no power row; padding with empty lists
			// keeps powerShifts indexable at every speed position.
			while (this.powerShifts.Count < this.speedTable.Count)
			{
				this.powerShifts.Add(new List<OblelorPointD>());
			}
			int index = 0;
			int i = 0;
			// Walks adjacent pairs (i, i+1). With fewer than two speeds the first check throws at
			// once; a speed that matches no entry and lies inside no pair throws when the pairs
			// run out.
			while (true)
			{
				if (this.speedTable.Count - 1 <= i)
				{
					throw new Exception(string.Concat(new object[]
					{
						"Bad On The Fly Speed(",
						tabspeed,
						" mm/sec), No Correction Values"
					}));
				}
				double lowSpeed;
				double highSpeed;
				// Adjacent entries may come in either order, so the pair is ordered into lowSpeed
				// and highSpeed for the range test and the messages.
				if (this.speedTable[i] <= this.speedTable[i + 1])
				{
					lowSpeed = this.speedTable[i];
					highSpeed = this.speedTable[i + 1];
				}
				else
				{
					lowSpeed = this.speedTable[i + 1];
					highSpeed = this.speedTable[i];
				}
				if (tabspeed == this.speedTable[i])
				{
					index = i;
					break;
				}
				if (tabspeed == this.speedTable[i + 1])
				{
					index = i + 1;
					break;
				}
				// Example: speeds 100 and 200 with tabspeed 150 give ratio = 0.5, and Y values 0.2
				// and 0.4 give 0.3.
				if (lowSpeed < tabspeed && tabspeed < highSpeed)
				{
					double ratio = (tabspeed - this.speedTable[i]) / (this.speedTable[i + 1] - this.speedTable[i]);
					List<OblelorPointD> newExposure = new List<OblelorPointD>();
					// Points are paired by position, so both rows need the same count and the same
					// X at each position.
					if (this.exposureShifts[i].Count != this.exposureShifts[i + 1].Count)
					{
						throw new Exception(string.Concat(new object[]
						{
							"Mismatch Exposure Delay Count between ",
							lowSpeed,
							" [mm/sec] and ",
							highSpeed,
							" [mm/sec], Cannot Interpolate"
						}));
					}
					for (int j = 0; j < this.exposureShifts[i].Count; j++)
					{
						if (this.exposureShifts[i][j].X != this.exposureShifts[i + 1][j].X)
						{
							throw new Exception(string.Concat(new object[]
							{
								"Mismatch Exposure Delay Value between ",
								lowSpeed,
								" [mm/sec] and ",
								highSpeed,
								" [mm/sec], Cannot Interpolate"
							}));
						}
						double y = this.exposureShifts[i][j].Y + (this.exposureShifts[i + 1][j].Y - this.exposureShifts[i][j].Y) * ratio;
						newExposure.Add(new OblelorPointD(this.exposureShifts[i][j].X, y));
					}
					List<OblelorPointD> newPower = new List<OblelorPointD>();
					if (this.powerShifts[i].Count != this.powerShifts[i + 1].Count)
					{
						throw new Exception(string.Concat(new object[]
						{
							"Mismatch Power Delay Count between ",
							lowSpeed,
							" [mm/sec] and ",
							highSpeed,
							" [mm/sec], Cannot Interpolate"
						}));
					}
					for (int k = 0; k < this.powerShifts[i].Count; k++)
					{
						if (this.powerShifts[i][k].X != this.powerShifts[i + 1][k].X)
						{
							throw new Exception(string.Concat(new object[]
							{
								"Mismatch Power Delay Value between ",
								lowSpeed,
								" [mm/sec] and ",
								highSpeed,
								" [mm/sec], Cannot Interpolate"
							}));
						}
						double y = this.powerShifts[i][k].Y + (this.powerShifts[i + 1][k].Y - this.powerShifts[i][k].Y) * ratio;
						newPower.Add(new OblelorPointD(this.powerShifts[i][k].X, y));
					}
					// The interpolated row goes between its neighbours, so a later call with the
					// same speed takes the exact-match branch; each new in-between speed adds one
					// row.
					this.speedTable.Insert(i + 1, tabspeed);
					this.exposureShifts.Insert(i + 1, newExposure);
					this.powerShifts.Insert(i + 1, newPower);
					index = i + 1;
					break;
				}
				i++;
			}
			if (this.exposureShifts.Count <= index)
			{
				throw new Exception(string.Concat(new object[]
				{
					"No Correction Value of On The Fly, Speed = ",
					tabspeed,
					", Exposure = ",
					exposure
				}));
			}
			double shift = 0.0;
			// Piecewise linear lookup over consecutive points, which must rise in X to match.
			// Example: points (10, 0.1) and (20, 0.3) with exposure 15 give ratio 0.5 and shift
			// 0.2. An empty row leaves shift at 0; a one-point row, or an exposure outside every
			// segment, reaches the last point and throws.
			for (i = 0; i < this.exposureShifts[index].Count; i++)
			{
				if (i == this.exposureShifts[index].Count - 1)
				{
					throw new Exception(string.Concat(new object[]
					{
						"No Correction Value of On The Fly, Speed = ",
						tabspeed,
						", Exposure = ",
						exposure
					}));
				}
				double x1 = this.exposureShifts[index][i].X;
				double x2 = this.exposureShifts[index][i + 1].X;
				double y1 = this.exposureShifts[index][i].Y;
				double y2 = (i < this.exposureShifts[index].Count) ? this.exposureShifts[index][i + 1].Y : this.exposureShifts[index][i].Y;
				if (x1 <= exposure && exposure <= x2)
				{
					double ratio = (exposure - x1) / (x2 - x1);
					shift = y1 + (y2 - y1) * ratio;
					break;
				}
			}
			// Same lookup for power, but a power outside every segment, or an empty row, adds
			// nothing instead of throwing; any match is added to the exposure shift.
			for (i = 0; i < this.powerShifts[index].Count; i++)
			{
				if (i == this.powerShifts[index].Count - 1)
				{
					break;
				}
				double x1 = this.powerShifts[index][i].X;
				double x2 = this.powerShifts[index][i + 1].X;
				double y1 = this.powerShifts[index][i].Y;
				double y2 = (i < this.powerShifts[index].Count) ? this.powerShifts[index][i + 1].Y : this.powerShifts[index][i].Y;
				if (x1 <= power && power <= x2)
				{
					double ratio = (power - x1) / (x2 - x1);
					shift += y1 + (y2 - y1) * ratio;
					break;
				}
			}
			return shift;
		}
	}
}
