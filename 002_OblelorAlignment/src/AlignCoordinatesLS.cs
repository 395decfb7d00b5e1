/*
 * Keeps a correction grid plus an origin, pitch, scale, offset and rotation that map a measured
 * mark position to a corrected machine position, and saves and loads them as a text settings file
 * through the ConfigFile hooks. The first constructor builds a zeroed grid sized from camera
 * geometry, and the second copies another instance. Calibrate finds the cell holding a mark,
 * builds its four corrected corners and interpolates inside them. ChangePitch resamples the grid
 * to an equal or finer pitch and can leave null cells, which Clear, initialize and storeParameters
 * skip.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
	/// <summary>
	/// Summary description for AlignCoordinatesLS.
	/// </summary>
	public class AlignCoordinatesLS : ConfigFile
	{
		/// <summary>
		/// Origin is the position of node [0,0]. Calibrate applies Scale, then Offset, then
		/// Rotation to every corner; Rotation is in radians because it goes straight into Math.Cos
		/// and Math.Sin.
		/// </summary>
		public double	OriginX;
		public double	OriginY;
		public double	ScaleX;
		public double	ScaleY;
		public double	OffsetX;
		public double	OffsetY;
		public double	PitchX;
		public double	PitchY;
		public double	Rotation;
		/// <summary>
		/// Indexed [row, column]: rows step by PitchY and columns by PitchX, and each cell is added
		/// to that node's nominal position.
		/// </summary>
		public OblelorPointD[,] Corrections;

		/// <summary>
		/// Grid size that ChangePitch allocates: MAX_Y rows by MAX_X columns.
		/// </summary>
		const int MAX_X	= 100;
		const int MAX_Y	= 250;

		public AlignCoordinatesLS(int camera_num, double camera_origin, double camera_pitch, double mark_pitch)
		{
			// X pitch and origin are fixed, and Y starts half a mark pitch below camera_origin.
			// Example: camera_num 2, camera_pitch 50 and mark_pitch 10 give (int)10 + 2 = 12 rows
			// of 65 columns, so X spans 52.5 to 702.5.
			PitchX = 10;
			PitchY = mark_pitch;
			OriginX = 52.5;
			OriginY = camera_origin - mark_pitch/2;
			Corrections = new OblelorPointD[(int)(camera_pitch*camera_num/mark_pitch)+2, 65];
			ScaleX = 1;
			ScaleY = 1;
			OffsetX = 0;
			OffsetY = 0;
			Rotation = 0;

			for (int j=0; j<Corrections.GetLength(0); j++) {
				for (int i=0; i<Corrections.GetLength(1); i++) {
					Corrections[j,i] = new OblelorPointD(0, 0);
				}
			}
		}

		/// <summary>
		/// Deep copy: every correction point is copied, so edits to the copy leave the source
		/// unchanged. Null cells stay null.
		/// </summary>
		public AlignCoordinatesLS(AlignCoordinatesLS coord)
		{
			this.PitchX = coord.PitchX;
			this.PitchY = coord.PitchY;
			this.OriginX = coord.OriginX;
			this.OriginY = coord.OriginY;
			this.ScaleX = coord.ScaleX;
			this.ScaleY = coord.ScaleY;
			this.OffsetX = coord.OffsetX;
			this.OffsetY = coord.OffsetY;
			this.Rotation = coord.Rotation;
			this.Corrections = new OblelorPointD[coord.Corrections.GetLength(0),coord.Corrections.GetLength(1)];

			for (int j=0; j<Corrections.GetLength(0); j++) {
				for (int i=0; i<Corrections.GetLength(1); i++) {
					if (coord.Corrections[j,i]!=null) this.Corrections[j,i] = new OblelorPointD(coord.Corrections[j,i]);
				}
			}
		}

		/// <summary>
		/// 座標定義をクリアします。
		/// </summary>
		public void Clear()
		{
			for (int j=0; j<Corrections.GetLength(0); j++) {
				for (int i=0; i<Corrections.GetLength(1); i++) {
					if (Corrections[j,i]!=null) Corrections[j,i].SetXY(0, 0);
				}
			}
		}

		public MarkResult Calibrate(MarkResult p)
		{
			// Only the upper X bound is checked; marks left of OriginX are allowed and
			// extrapolated from the first two columns. Y must lie in [OriginY, OriginY +
			// PitchY*rows).
			if (OriginX+PitchX*Corrections.GetLength(1) <= p.X) {
				throw new Exception("Mark Position(" + p.ToString() + ") is Out of Range");
			}
			if (p.Y<OriginY || OriginY+PitchY*Corrections.GetLength(0) <= p.Y) {
				throw new Exception("Mark Position(" + p.ToString() + ") is Out of Range");
			}

			int ix, iy;
			double x, y;
			// ix, iy are cell indices and x, y fractions inside the cell. Floor is needed below
			// the origin because the cast truncates toward zero: p.X = OriginX - 3 with PitchX 10
			// gives ix = -1 and x = 0.7.
			if (p.X<OriginX) {
				ix = (int)Math.Floor((p.X - OriginX)/PitchX);
				iy = (int)((p.Y - OriginY)/PitchY);
				x = (p.X - OriginX - ix*PitchX)/PitchX;
				y = (p.Y - OriginY - iy*PitchY)/PitchY;
			}
			else {
				ix = (int)((p.X - OriginX)/PitchX);
				iy = (int)((p.Y - OriginY)/PitchY);
				x = (p.X - OriginX - ix*PitchX)/PitchX;
				y = (p.Y - OriginY - iy*PitchY)/PitchY;
			}

			OblelorPointD[,] abs = new OblelorPointD[2,2];
			// For a negative ix the corrections of columns 0 and 1 are reused, while the nominal X
			// stays (ix+i)*PitchX.
			if (ix<0) {
				for (int j=0; j<2; j++) {
					for (int i=0; i<2; i++) {
						if (Corrections[iy+j,i]==null) {
							throw new Exception("Mark Position Offset[" + (iy+j) + ", " + i + "] is Out of Range");
						}
						double xx = ((ix+i)*PitchX + Corrections[iy+j,i].X) * ScaleX + OffsetX;
						double yy = ((iy+j)*PitchY + Corrections[iy+j,i].Y) * ScaleY + OffsetY;
						abs[j,i] = new OblelorPointD(
							OriginX + xx*Math.Cos(Rotation) - yy*Math.Sin(Rotation),
							OriginY + xx*Math.Sin(Rotation) + yy*Math.Cos(Rotation));
					}
				}
			}
			else {
				for (int j=0; j<2; j++) {
					for (int i=0; i<2; i++) {
						if (Corrections[iy+j,ix+i]==null) {
							throw new Exception("Mark Position Correction[" + (iy+j) + ", " + (ix+i) + "] is Out of Range");
						}
						double xx = ((ix+i)*PitchX + Corrections[iy+j,ix+i].X) * ScaleX + OffsetX;
						double yy = ((iy+j)*PitchY + Corrections[iy+j,ix+i].Y) * ScaleY + OffsetY;
						abs[j,i] = new OblelorPointD(
							OriginX + xx*Math.Cos(Rotation) - yy*Math.Sin(Rotation),
							OriginY + xx*Math.Sin(Rotation) + yy*Math.Cos(Rotation));
					}
				}
			}
			double x1 = (abs[0,1].X - abs[0,0].X)*x + abs[0,0].X;
			double y1 = (abs[0,1].Y - abs[0,0].Y)*x + abs[0,0].Y;
			double x2 = (abs[1,1].X - abs[1,0].X)*x + abs[1,0].X;
			double y2 = (abs[1,1].Y - abs[1,0].Y)*x + abs[1,0].Y;
			double x3 = (abs[1,0].X - abs[0,0].X)*y + abs[0,0].X;
			double y3 = (abs[1,0].Y - abs[0,0].Y)*y + abs[0,0].Y;
			double x4 = (abs[1,1].X - abs[0,1].X)*y + abs[0,1].X;
			double y4 = (abs[1,1].Y - abs[0,1].Y)*y + abs[0,1].Y;
			double s1 = (y4-y3)/(x4-x3);
			double m1 = y3 - s1*x3;
			double s2 = (x1==x2) ? 99999999 : (y2-y1)/(x2-x1);
			double m2 = y1 - s2*x1;
			double px = (m2-m1)/(s1-s2);
			double py = s1*px+m1;
			return new MarkResult(px, py, p.Scaling, p.Rotation, p.Score, p.Type);
		}

		public void ChangePitch(double px, double py)
		{
			// Compared after rounding to whole units, so 10 to 10.4 passes and 10 to 11 throws.
			if (Math.Round(this.PitchX,0) < Math.Round(px,0) ||
				Math.Round(this.PitchY,0) < Math.Round(py,0)) {
				throw new Exception("Cannot Change Pitch of Align Coordinates, Curent Pitch = " + PitchX + ", " + PitchY + ", Changing Pitch = " + px + ", " + py);
			}

			OblelorPointD[,] org = this.Corrections;
			this.Corrections = new OblelorPointD[MAX_Y, MAX_X];
			for (int x=0; x<org.GetLength(1); x++) {
				// Old column x goes to new column round(PitchX*x/px), so pitch 10 to 5 fills
				// columns 0, 2, 4 and so on, and the second pass fills the gaps.
				int x1 = (int)Math.Round(PitchX*x/px, 0);
				if (MAX_X <= x1) break;
				// Each old segment from y to y+1 fills the new rows round(PitchY*y/py) up to, but
				// not including, round(PitchY*(y+1)/py) by interpolation, and a null ends the
				// column. Example: PitchY 10 to 5 with y = 0 writes rows 0 and 1 at per 0 and 0.5.
				for (int y=0; y<org.GetLength(0)-1; y++) {
					if (org[y,x]==null || org[y+1,x]==null) break;
					double dx = org[y+1,x].X - org[y,x].X;
					double dy = org[y+1,x].Y - org[y,x].Y;
					int y1 = (int)Math.Round(this.PitchY*y/py);
					int y2 = (int)Math.Round(this.PitchY*(y+1)/py);
					Debug.WriteLine("y = " + y1 + ", ye = " + y2);
					for (; y1<y2; y1++) {
						if (MAX_Y <= y1) break;
						double per = (py*y1 - PitchY*y)/PitchY;
						Corrections[y1, x1] = new OblelorPointD(org[y,x].X + dx*per, org[y,x].Y + dy*per);
					}
				}
			}

			// Second pass: columns left empty between two filled columns in row 0 are filled
			// linearly for every row down to the first null.
			for (int x=0; x<MAX_X;) {
				// x1 is the first column at or after x that is filled in row 0, and x2 the next
				// filled one. For example, filled columns 0 and 2 give column 1 their midpoint.
				// Setting x = x2 always advances the loop.
				int x1 = x;
				while (x1 < MAX_X-1) {
					if (Corrections[0,x1]!=null) break;
					x1++;
				}
				int x2 = x1 + 1;
				while (x2 < MAX_X-1) {
					if (Corrections[0,x2]!=null) break;
					x2++;
				}
				int dx = x2 - x1;
				if (2<=dx) {
					if (Corrections[0,x1]!=null && Corrections[0,x2]!=null) {
						for (int y=0; y<MAX_Y-1; y++) {
							if (Corrections[y,x1]==null || Corrections[y,x2]==null) break;
							double dxx = (Corrections[y,x2].X - Corrections[y,x1].X)/dx;
							double dyy = (Corrections[y,x2].Y - Corrections[y,x1].Y)/dx;
							for (int i=0; i<dx; i++) {
								Corrections[y,x1+i] = new OblelorPointD(Corrections[y,x1].X + i*dxx, Corrections[y,x1].Y + i*dyy);
							}
						}
					}
				}
				x = x2;
			}
			// Set last because both passes read the old pitches.
			this.PitchX = px;
			this.PitchY = py;
		}

		/// <summary>
		/// 設定値初期化関数です。
		/// </summary>
		protected override void initialize()
		{
			// Pitch, scale, offset, rotation and grid size are kept.
			OriginX = 0;
			OriginY = 0;
			for (int j=0; j<Corrections.GetLength(0); j++) {
				for (int i=0; i<Corrections.GetLength(1); i++) {
					if (Corrections[j,i]!=null) Corrections[j,i].SetXY(0, 0);
				}
			}
		}

		protected override void setParameter(List<string> args)
		{
			// Lines whose first token starts with '#' are skipped, including the header
			// storeParameters writes. Four-token lines are x, y, dx, dy and set Corrections[y, x]
			// in the grid this object already has; unknown forms throw.
			if (args.Count<=0) return;
			if (args[0][0]=='#') return;
			else if (args.Count==2 && args[0]=="OriginX") {
				OriginX = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="OriginY") {
				OriginY = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="PitchX") {
				PitchX = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="PitchY") {
				PitchY = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="ScaleX") {
				ScaleX = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="ScaleY") {
				ScaleY = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="OffsetX") {
				OffsetX = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="OffsetY") {
				OffsetY = getDouble(args, 1);
			}
			else if (args.Count==2 && args[0]=="Rotation") {
				Rotation = getDouble(args, 1);
			}
			else if (args.Count==4) {
				int x = getInteger(args, 0);
				int y = getInteger(args, 1);
				double dx = getDouble(args, 2);
				double dy = getDouble(args, 3);
				Corrections[y, x] = new OblelorPointD(dx, dy);
			}
			else {
				throw new Exception("Bad Parameter(" + args[0] + ")");
			}
		}

		protected override void storeParameters(StreamWriter writer)
		{
			// Values are rounded to four decimals, and the grid dimensions are not written.
			writer.WriteLine("# Created on " + DateTime.Now.ToString());
			writer.WriteLine("PitchX = " + PitchX.ToString("F4"));
			writer.WriteLine("PitchY = " + PitchY.ToString("F4"));
			writer.WriteLine("OriginX = " + OriginX.ToString("F4"));
			writer.WriteLine("OriginY = " + OriginY.ToString("F4"));
			writer.WriteLine("ScaleX = " + ScaleX.ToString("F4"));
			writer.WriteLine("ScaleY = " + ScaleY.ToString("F4"));
			writer.WriteLine("OffsetX = " + OffsetX.ToString("F4"));
			writer.WriteLine("OffsetY = " + OffsetY.ToString("F4"));
			writer.WriteLine("Rotation = " + Rotation.ToString("F4"));
			// Writes the grid row by row with x first on each line, the same order setParameter
			// reads back. Null cells, which ChangePitch leaves where it has no data, are not written.
			for (int y=0; y<Corrections.GetLength(0); y++) {
				for (int x=0; x<Corrections.GetLength(1); x++) {
					if (Corrections[y,x]!=null) writer.WriteLine(x.ToString() + ", " + y.ToString() + ", " + Corrections[y, x].X.ToString("F4") + ", " + Corrections[y,x].Y.ToString("F4"));
				}
			}
		}
	}
}
