/*
 * Keeps a per-channel correction grid for an alignment stage and uses it to turn measured mark
 * positions into corrected ones. The constructor picks a Y band from the machine type and channel.
 * It then sets pitch, origin and grid size for that type, and fills the cells whose nominal row
 * lies in the band with zero offsets, leaving the rest null. Calibrate places the four corner
 * cells around a point using their offsets, scale and rotation, then intersects two interpolated
 * lines to find the corrected point. ChangePitch resamples the grid to a finer pitch, and
 * setParameter and storeParameters read and write the same values and non-null cells as text
 * lines.
 */
using System.IO;
using System.Collections.Generic;
using Oblelor.McLibs;
using Oblelor.VisionControls;
using System;
using System.Diagnostics;

namespace Oblelor.Alignment
{
	/// <summary>
	/// Grid cell [y,x] stands for the nominal point (OriginX + PitchX*x, OriginY + PitchY*y); its
	/// Offset entry is the deviation from that point, and null means the cell lies outside this
	/// channel's band.
	/// </summary>
	public class AlignCoordinates : ConfigFile
	{
		/// <summary>
		/// Row and column counts of the grid that ChangePitch builds; it allocates MAX_Y rows by
		/// MAX_X columns whatever the old size.
		/// </summary>
		private const int MAX_X = 100;
		private const int MAX_Y = 250;

		public double			OriginX;
		public double			OriginY;
		/// <summary>
		/// Scale factors multiply the grid position plus offset before rotation.
		/// </summary>
		public double			ScaleX;
		public double			ScaleY;
		public double			PitchX;
		public double			PitchY;
		/// <summary>
		/// Angle in radians, since it goes straight into Math.Cos and Math.Sin in Calibrate;
		/// positions turn about (OriginX, OriginY).
		/// </summary>
		public double			Rotation;

		/// <summary>
		/// Smallest and largest row and column indices holding a non-null cell, found by the
		/// constructor; setParameter drops cells outside them and ChangePitch starts at
		/// RowRange.Min.
		/// </summary>
		public OblelorRange			RowRange;
		public OblelorRange			ColumnRange;

		/// <summary>
		/// Indexed [row y, column x], the reverse of the x, y order used in the text lines.
		/// </summary>
		public OblelorPointD[,]		Offset;

		/// <summary>
		/// ch selects the channel band and camPitch shifts it for the types that use it; a type
		/// missing from either switch throws.
		/// </summary>
		public AlignCoordinates( AlignMachineType type, int ch, double camPitch )
		{
			OblelorRangeD range = new OblelorRangeD();

			// Widens every band by 10 at both ends, so rows just outside the nominal span are
			// kept.
			const double	MARGIN = 10.0;

			// The first switch sets only the Y band that the channel's rows must fall in.
			switch ( type )
			{
				case AlignMachineType.DXP3512:
				case AlignMachineType.DXP3580:
				case AlignMachineType.DXP3580_FINE:
				case AlignMachineType.DXP3900_NOAF:
				case AlignMachineType.MMS60:
				case AlignMachineType.MMS80:
					switch ( ch )
					{
						case 0:
							range = new OblelorRangeD( 60.0 - MARGIN, 240.0 + MARGIN );
							break;
						case 1:
							range = new OblelorRangeD( 205.0 - MARGIN, 455.0 + MARGIN );
							break;
						default:
							range = new OblelorRangeD( 420.0 - MARGIN, 600.0 + MARGIN );
							break;
					}
					break;

				case AlignMachineType.DXP3900:
					switch ( ch )
					{
						case 0:
							range = new OblelorRangeD( 60.0 - MARGIN, 220.0 + MARGIN );
							break;
						case 1:
							range = new OblelorRangeD( 205.0 - MARGIN, 455.0 + MARGIN );
							break;
						default:
							range = new OblelorRangeD( 400.0 - MARGIN, 600.0 + MARGIN );
							break;
					}
					break;

				case AlignMachineType.EXTRA12:
				case AlignMachineType.EXTRA15:
				case AlignMachineType.EXTRA18:
					switch ( ch )
					{
						case 0:
							range = new OblelorRangeD( 12.5 - MARGIN, 192.5 + MARGIN );
							break;
						case 1:
							range = new OblelorRangeD( 157.5 - MARGIN, 407.5 + MARGIN );
							break;
						default:
							range = new OblelorRangeD( 372.5 - MARGIN, 552.5 + MARGIN );
							break;
					}
					break;

				case AlignMachineType.FDI8:
				case AlignMachineType.FDI5:
				case AlignMachineType.FDI3:
				case AlignMachineType.EXTRA10:
				case AlignMachineType.EXTRA10_DUO:
				case AlignMachineType.EXTRA12_DUO_T1:
				case AlignMachineType.EXTRA12_DUO_T2:
				case AlignMachineType.EDI5008:
				case AlignMachineType.EDI6008:
				case AlignMachineType.EDI8008:
				case AlignMachineType.EDI80_RR:
				case AlignMachineType.MMS504:
				case AlignMachineType.MMS508:
				case AlignMachineType.MMS604_HALF:
				case AlignMachineType.MMS608:
				case AlignMachineType.MMS808:
				case AlignMachineType.FDI3M:
				case AlignMachineType.FDI3SS:
					// Each channel's band moves by camPitch per channel step; with camPitch 100,
					// channel 1 covers 12.5 + 100 - 10 = 102.5 up to 552.5 - 100 + 10 = 462.5.
					switch ( ch )
					{
						case 0:
							range = new OblelorRangeD( 12.5 - MARGIN, 552.5 - camPitch * 2.0 + MARGIN );
							break;
						case 1:
							range = new OblelorRangeD( 12.5 + camPitch - MARGIN, 552.5 - camPitch + MARGIN );
							break;
						default:
							range = new OblelorRangeD( 12.5 + camPitch * 2.0 - MARGIN, 552.5 + MARGIN );
							break;
					}
					break;

				case AlignMachineType.EDI5008_FO:
				case AlignMachineType.FDI5_FO:
				case AlignMachineType.MMS808D:
					switch ( ch )
					{
						case 0:
							range = new OblelorRangeD( -47.5 - MARGIN, 612.5 - camPitch * 3.0 + MARGIN );
							break;
						case 1:
							range = new OblelorRangeD( -47.5 + camPitch - MARGIN, 612.5 - camPitch * 2.0 + MARGIN );
							break;
						case 2:
							range = new OblelorRangeD( -47.5 + camPitch * 2.0 - MARGIN, 612.5 - camPitch + MARGIN );
							break;
						case 3:
							range = new OblelorRangeD( -47.5 + camPitch * 3.0 - MARGIN, 612.5 + MARGIN );
							break;
						// Four-channel types accept only channels 0 to 3, while the three-channel
						// types above send any channel above 1 to the last band.
						default:
							throw new Exception( "Bad Channel of Align Coordinates, Ch = " + ch );
					}
					break;

				case AlignMachineType.RDIMP_DUO:
					switch ( ch )
					{
						case 0:
							range = new OblelorRangeD( -56.5 - MARGIN, 678.0 - camPitch * 3.0 + MARGIN );
							break;
						case 1:
							range = new OblelorRangeD( -56.5 + camPitch - MARGIN, 678.0 - camPitch * 2.0 + MARGIN );
							break;
						case 2:
							range = new OblelorRangeD( -56.5 + camPitch * 2.0 - MARGIN, 678.0 - camPitch + MARGIN );
							break;
						case 3:
							range = new OblelorRangeD( -56.5 + camPitch * 3.0 - MARGIN, 678.0 + MARGIN );
							break;
						default:
							throw new Exception( "Bad Channel of Align Coordinates, Ch = " + ch );
					}
					break;

				case AlignMachineType.EDI8010:
					switch ( ch )
					{
						case 0:
							range = new OblelorRangeD( 15.0 - MARGIN, 690.0 - camPitch * 2.0 + MARGIN );
							break;
						case 1:
							range = new OblelorRangeD( 15.0 + camPitch - MARGIN, 690.0 - camPitch + MARGIN );
							break;
						default:
							range = new OblelorRangeD( 15.0 + camPitch * 2.0 - MARGIN, 690.0 + MARGIN );
							break;
					}
					break;

				default:
					throw new Exception( "Bad Machine Type, Type = " + type );
			}

			// The second switch sets pitch, origin and grid size per type; types sharing a band
			// above may differ here, and the reverse.
			switch ( type )
			{
				case AlignMachineType.DXP3512:
					PitchX = 18.0;
					PitchY = 4.5;
					OriginX = 45.0;
					OriginY = 53.25;
					Offset = new OblelorPointD[123,37];
					break;
				case AlignMachineType.DXP3580:
					PitchX = 18.0;
					PitchY = 5.625;
					OriginX = 45.0;
					OriginY = 51.5625;
					Offset = new OblelorPointD[99,37];
					break;
				case AlignMachineType.DXP3580_FINE:
					PitchX = 18.0;
					PitchY = 3.375;
					OriginX = 45.0;
					OriginY = 54.9375;
					Offset = new OblelorPointD[163,37];
					break;
				case AlignMachineType.DXP3900_NOAF:
				case AlignMachineType.DXP3900:
					PitchX = 18.0;
					PitchY = 2.5;
					OriginX = 45.0;
					OriginY = 56.25;
					Offset = new OblelorPointD[219,37];
					break;
				case AlignMachineType.MMS80:
					PitchX = 18.0;
					PitchY = 4.5;
					OriginX = 45.0;
					OriginY = 53.25;
					Offset = new OblelorPointD[123,39];
					break;
				case AlignMachineType.MMS60:
					PitchX = 18.0;
					PitchY = 3.375;
					OriginX = 45.0;
					OriginY = 54.9375;
					Offset = new OblelorPointD[163,39];
					break;

				case AlignMachineType.EXTRA12:
				case AlignMachineType.EXTRA12_DUO_T1:
					PitchX = 18.0;
					PitchY = 2.02;
					OriginX = 52.5;
					OriginY = 6.77;
					Offset = new OblelorPointD[272,41];
					break;
				case AlignMachineType.EXTRA12_DUO_T2:
					PitchX = 18.0;
					PitchY = 2.02;
					OriginX = 18.75;
					OriginY = 6.77;
					Offset = new OblelorPointD[272,41];
					break;
				case AlignMachineType.EXTRA15:
					PitchX = 18.0;
					PitchY = 2.65;
					OriginX = 52.5;
					OriginY = 8.225;
					Offset = new OblelorPointD[212,41];
					break;
				case AlignMachineType.EXTRA18:
					PitchX = 18.0;
					PitchY = 2.5;
					OriginX = 52.5;
					OriginY = 8.75;
					Offset = new OblelorPointD[219,41];
					break;
				case AlignMachineType.EXTRA10_DUO:
					PitchX = 18.0;
					PitchY = 3.9;
					OriginX = 31.0;
					OriginY = 3.65;
					Offset = new OblelorPointD[142,41];
					break;
				case AlignMachineType.EDI5008:
					PitchX = 18.0;
					PitchY = 2.5;
					OriginX = 52.5;
					OriginY = 8.75;
					Offset = new OblelorPointD[219,37];
					break;
				case AlignMachineType.EDI5008_FO:
					PitchX = 18.0;
					PitchY = 2.5;
					OriginX = 52.5;
					OriginY = -51.25;
					Offset = new OblelorPointD[267,37];
					break;
				case AlignMachineType.EDI80_RR:
					PitchX = 18.0;
					PitchY = 4.5;
					OriginX = 72.5;
					OriginY = 5.75;
					Offset = new OblelorPointD[123,39];
					break;
				case AlignMachineType.EDI6008:
					PitchX = 18.0;
					PitchY = 3.375;
					OriginX = 52.5;
					OriginY = 7.4375;
					Offset = new OblelorPointD[163,37];
					break;
				case AlignMachineType.EDI8008:
					PitchX = 18.0;
					PitchY = 4.5;
					OriginX = 52.5;
					OriginY = 5.75;
					Offset = new OblelorPointD[123,37];
					break;
				case AlignMachineType.EDI8010:
					PitchX = 18.0;
					PitchY = 4.5;
					OriginX = 51.5;
					OriginY = 0.75;
					Offset = new OblelorPointD[153,47];
					break;
				case AlignMachineType.FDI8:
					PitchX = 18.0;
					PitchY = 2.045;
					OriginX = 52.5;
					OriginY = 9.4325;
					Offset = new OblelorPointD[267,37];
					break;
				case AlignMachineType.FDI5:
					PitchX = 18.0;
					PitchY = 3.1;
					OriginX = 52.5;
					OriginY = 8.15;
					Offset = new OblelorPointD[177,37];
					break;
				case AlignMachineType.FDI5_FO:
					PitchX = 18.0;
					PitchY = 3.1;
					OriginX = 52.5;
					OriginY = -47.65;
					Offset = new OblelorPointD[214,37];
					break;
				case AlignMachineType.FDI3:
				case AlignMachineType.FDI3M:
					PitchX = 18.0;
					PitchY = 1.55;
					OriginX = 52.5;
					OriginY = 7.375;
					Offset = new OblelorPointD[353,37];
					break;
				case AlignMachineType.FDI3SS:
					PitchX = 18.0;
					PitchY = 1.55;
					OriginX = 2.5;
					OriginY = 7.375;
					Offset = new OblelorPointD[353,37];
					break;
				case AlignMachineType.EXTRA10:
					PitchX = 18.0;
					PitchY = 3.7;
					OriginX = 52.5;
					OriginY = 3.150000000000002;
					Offset = new OblelorPointD[150,37];
					break;
				case AlignMachineType.MMS504:
				case AlignMachineType.MMS508:
					PitchX = 18.0;
					PitchY = 2.5;
					OriginX = 18.5;
					OriginY = 8.75;
					Offset = new OblelorPointD[219,39];
					break;
				case AlignMachineType.MMS604_HALF:
				case AlignMachineType.MMS608:
					PitchX = 18.0;
					PitchY = 3.375;
					OriginX = 18.5;
					OriginY = 7.4375;
					Offset = new OblelorPointD[163,39];
					break;
				case AlignMachineType.MMS808:
					PitchX = 18.0;
					PitchY = 4.5;
					OriginX = 18.5;
					OriginY = 5.75;
					Offset = new OblelorPointD[123,39];
					break;
				case AlignMachineType.MMS808D:
					PitchX = 18.0;
					PitchY = 4.5;
					OriginX = 18.5;
					OriginY = -54.25;
					Offset = new OblelorPointD[136,39];
					break;
				case AlignMachineType.RDIMP_DUO:
					PitchX = 18.0;
					PitchY = 1.55;
					OriginX = 52.5;
					OriginY = -61.625;
					Offset = new OblelorPointD[444,37];
					break;
				default:
					throw new Exception( "Cannot Make Default Align Coordinates, Bad Machine Type" );
			}

			// Defaults with no scaling or rotation; setParameter may replace them.
			ScaleX = 1.0;
			ScaleY = 1.0;
			Rotation = 0.0;

			// Keeps whole rows: a row's cells get zero offsets when its nominal Y, OriginY +
			// PitchY*y, lies inside the band, and null otherwise. For DXP3512 channel 0 the band
			// is 50..250, so rows 0 (53.25) to 43 (246.75) are kept and row 44 (251.25) is not,
			// giving RowRange 0..43 and ColumnRange 0..36.
			for ( int y = 0; y < Offset.GetLength( 0 ); ++y )
				for ( int x = 0; x < Offset.GetLength( 1 ); ++x )
				{
					if ( OriginY + PitchY * y < range.Min || range.Max < OriginY + PitchY * y )
						Offset[y,x] = null;
					else
					{
						Offset[y,x] = new OblelorPointD( 0.0, 0.0 );
						
						// The first kept cell creates both ranges; if no row lies in the band,
						// both stay null.
						if ( RowRange == null )
						{
							RowRange = new OblelorRange( y, y );
							ColumnRange = new OblelorRange( x, x );
						}
						else
						{
							RowRange.Min = Math.Min( RowRange.Min, y );
							RowRange.Max = Math.Max( RowRange.Max, y );
							ColumnRange.Min = Math.Min( ColumnRange.Min, x );
							ColumnRange.Max = Math.Max( ColumnRange.Max, x );
						}
					}
				}
		}

		/// <summary>
		/// Builds new range and point objects from coord's and leaves a cell null wherever coord's
		/// cell is null.
		/// </summary>
		public AlignCoordinates( AlignCoordinates coord )
		{
			PitchX = coord.PitchX;
			PitchY = coord.PitchY;

			OriginX = coord.OriginX;
			OriginY = coord.OriginY;

			ScaleX = coord.ScaleX;
			ScaleY = coord.ScaleY;
			Rotation = coord.Rotation;

			RowRange = new OblelorRange( coord.RowRange );
			ColumnRange = new OblelorRange( coord.ColumnRange );

			Offset = new OblelorPointD[coord.Offset.GetLength( 0 ),coord.Offset.GetLength( 1 )];
			for ( int y = 0; y < Offset.GetLength( 0 ); ++y )
				for ( int x = 0; x < Offset.GetLength( 1 ); ++x )
					if ( coord.Offset[y,x] != null )
						Offset[y,x] = new OblelorPointD( coord.Offset[y,x] );
		}

		/// <summary>
		/// Returns every non-null cell to a zero offset; null cells stay null, so the band is
		/// unchanged.
		/// </summary>
		public void Clear()
		{
        	for ( int y = 0; y < Offset.GetLength( 0 ); ++y )
				for ( int x = 0; x < Offset.GetLength( 1 ); ++x )
					if ( Offset[y,x] != null )
						Offset[y,x] = new OblelorPointD( 0.0, 0.0 );
		}

		/// <summary>
		/// p must lie inside the grid: X below OriginX + PitchX*columns and Y in [OriginY, OriginY
		/// + PitchY*rows). X below OriginX is allowed and handled below. Only X and Y change;
		/// scaling, rotation, score and type are copied from p.
		/// </summary>
		public MarkResult Calibrate( MarkResult p )
		{
			if ( OriginX + PitchX * Offset.GetLength( 1 ) <= p.X )
				throw new Exception( "Mark Position(" + p.ToString() + ") is Out of Range" );

			if ( p.Y < OriginY || OriginY + PitchY * Offset.GetLength( 0 ) <= p.Y )
				throw new Exception( "Mark Position(" + p.ToString() + ") is Out of Range" );

			int ix, iy;
			double rx, ry;
			
			// A cast cuts toward zero, so an X left of the origin uses Math.Floor to reach the
			// cell to its left. With OriginX 52.5 and PitchX 18, X 40 gives -12.5/18 = -0.69, so
			// ix is -1 and rx is (-12.5 + 18)/18 = 0.31; X 80 gives ix 1 and rx 0.53.
			if ( p.X < OriginX )
			{
				ix = ( int )Math.Floor( ( p.X - OriginX ) / PitchX );
				iy = ( int )( ( p.Y - OriginY ) / PitchY );

				// rx and ry are the fractions, from 0 up to below 1, of the way across the cell
				// from its lower-index corner.
				rx = ( p.X - OriginX - ix * PitchX ) / PitchX;
				ry = ( p.Y - OriginY - iy * PitchY ) / PitchY;
			}
			else
			{
				ix = ( int )( ( p.X - OriginX ) / PitchX );
				iy = ( int )( ( p.Y - OriginY ) / PitchY );

				rx = ( p.X - OriginX - ix * PitchX ) / PitchX;
				ry = ( p.Y - OriginY - iy * PitchY ) / PitchY;
			}

			// o holds the cell's four corners after offset, scale and rotation: o[n,m] is row
			// iy+n, column ix+m.
			OblelorPointD[,] o = new OblelorPointD[2,2];
			// Left of the origin the offsets come from columns 0 and 1, while the nominal
			// positions still use ix and ix+1.
			if ( ix < 0 )
			{
				for ( int n = 0; n < 2; ++n )
					for ( int m = 0; m < 2; ++m )
					{
						// A null corner means the cell touches rows outside the channel band, so
						// the point cannot be corrected.
						if ( Offset[iy+n,m] == null )
							throw new Exception( "Mark Position Offset[" + ( iy + n ) + ", " + m + "] is Out of Range" );

						double x = ( ( ix + m ) * PitchX + Offset[iy+n,m].X ) * ScaleX;
						double y = ( ( iy + n ) * PitchY + Offset[iy+n,m].Y ) * ScaleY;
						// Rotates the scaled position about (OriginX, OriginY) by Rotation.
						o[n,m] = new OblelorPointD(
							OriginX + x * Math.Cos( Rotation ) - y * Math.Sin( Rotation ),
							OriginY + x * Math.Sin( Rotation ) + y * Math.Cos( Rotation ) );
					}
			}
			else
			{
				for ( int n = 0; n < 2; ++n )
					for ( int m = 0; m < 2; ++m )
					{
						if ( Offset[iy+n,ix+m] == null )
							throw new Exception( "Mark Position Offset[" + ( iy + n ) + ", " + ( ix + m ) + "] is Out of Range" );

						double x = ( ( ix + m ) * PitchX + Offset[iy+n,ix+m].X ) * ScaleX;
						double y = ( ( iy + n ) * PitchY + Offset[iy+n,ix+m].Y ) * ScaleY;
						o[n,m] = new OblelorPointD(
							OriginX + x * Math.Cos( Rotation ) - y * Math.Sin( Rotation ),
							OriginY + x * Math.Sin( Rotation ) + y * Math.Cos( Rotation ) );
					}
			}
					
			// Points at fraction rx along the top edge (row iy) and bottom edge (row iy+1); the
			// line through them is the corrected column line.
			double tax = ( o[0,1].X - o[0,0].X ) * rx + o[0,0].X;
			double tay = ( o[0,1].Y - o[0,0].Y ) * rx + o[0,0].Y;
			double tbx = ( o[1,1].X - o[1,0].X ) * rx + o[1,0].X;
			double tby = ( o[1,1].Y - o[1,0].Y ) * rx + o[1,0].Y;
			
			// Points at fraction ry along the left and right edges; the line through them is the
			// corrected row line, with slope rla and intercept rlb.
			double rlax = ( o[1,0].X - o[0,0].X ) * ry + o[0,0].X;
			double rlay = ( o[1,0].Y - o[0,0].Y ) * ry + o[0,0].Y;
			double rlbx = ( o[1,1].X - o[0,1].X ) * ry + o[0,1].X;
			double rlby = ( o[1,1].Y - o[0,1].Y ) * ry + o[0,1].Y;
			
			double rla = ( rlby - rlay ) / ( rlbx - rlax );
			double rlb = rlay - rla * rlax;

			// When tbx equals tax, the slope is taken as 99999999 instead of dividing by zero.
			double la = ( tbx == tax ) ? 99999999.0 : ( tby - tay ) / ( tbx - tax );
			double lb = tay - la * tax;

			// Intersection of y = la*x + lb with y = rla*x + rlb. With zero offsets, unit scale
			// and no rotation, it comes out at p's X and Y, up to rounding from the large slope.
			double xx = ( lb - rlb ) / ( rla - la );
			double yy = rla * xx + rlb;

			return new MarkResult( xx, yy, p.Scaling, p.Rotation, p.Score, p.Type );
		}

		/// <summary>
		/// Only equal or finer pitches are allowed, compared after rounding to whole numbers:
		/// PitchX 18 to 6 passes, 18.4 to 18.2 returns without change since both round to 18, and
		/// any coarser value throws.
		/// </summary>
		public void ChangePitch( double px, double py )
		{
			if ( Math.Round( PitchX, 0 ) == Math.Round( px, 0 ) &&
				 Math.Round( PitchY, 0 ) == Math.Round( py, 0 ) )
				return;

			if ( Math.Round( PitchX, 0 ) < Math.Round( px, 0 ) ||
				 Math.Round( PitchY, 0 ) < Math.Round( py, 0 ) )
				throw new Exception(
					"Cannot Change Pitch of Align Coordinates" +
					", Curent Pitch = " + PitchX + ", " + PitchY +
					", Changing Pitch = " + px + ", " + py );

			// The old grid is kept for reading while the new MAX_Y by MAX_X grid is filled; cells
			// never reached stay null.
			OblelorPointD[,] old = Offset;
			Offset = new OblelorPointD[MAX_Y,MAX_X];

			// Pass one copies each old column x to new column round(PitchX * x / px). For example,
			// PitchX 18 and px 6 send column 2 to column 6. Columns in between are left null for
			// pass two. Both passes start at the first row the old grid holds (RowRange.Min).
			int top = ( int )Math.Round( PitchY * RowRange.Min / py, 0 );
			for ( int x = 0; x < old.GetLength( 1 ); ++x )
			{
				// A column whose new index reaches MAX_X ends the pass, since later columns map
				// even further.
				int xx = ( int )Math.Round( PitchX * x / px, 0 );
				if ( xx >= MAX_X )
					break;

				// Walks down the column until a null cell, so only the first unbroken run of rows
				// from RowRange.Min is resampled.
				for ( int y = RowRange.Min; y < old.GetLength( 0 ) - 1; ++y )
				{
					if ( old[y,x] == null || old[y+1,x] == null )
						break;

					double dx = old[y+1,x].X - old[y,x].X;
					double dy = old[y+1,x].Y - old[y,x].Y;

					// Each old row step from y to y+1 fills new rows ys up to ye-1 by linear
					// interpolation. With PitchY 4.5, py 1.5 and y 2, rows 6, 7 and 8 get weights
					// 0, 1/3 and 2/3 of the step (dx, dy).
					int ys = ( int )Math.Round( PitchY * y / py, 0 );
					int ye = ( int )Math.Round( PitchY * ( y + 1 )/ py, 0 );
					Debug.WriteLine( "y = " + ys + ", ye = " + ye );

					while ( ys < ye )
					{
						// Rows at or past MAX_Y are dropped.
						if ( ys >= MAX_Y )
							break;

						// How far new row ys lies past old row y, as a fraction of the old pitch.
						double weight = ( py * ys - PitchY * y ) / PitchY;
						Offset[ys,xx] = new OblelorPointD( old[y,x].X + dx * weight, old[y,x].Y + dy * weight );

						++ys;
					}
				}
			}

			// Pass two fills the gaps between copied columns, using the new first row (top) to find
			// which columns were filled. For example, if columns 0 and 3 are set, cp = 3 and
			// columns 0..2 get steps of one third of the difference, down to the first row pass one
			// left null.
			for ( int x = 0; x < MAX_X;  )
			{
				// xs is the first filled column in row top at or after x; the search stops at
				// MAX_X-1 if none is found.
				int xs;
				for ( xs = x; xs < MAX_X - 1; ++xs )
					if ( Offset[top,xs] != null )
						break;

				// xe is the next filled column after xs; this search can also stop at MAX_X-1
				// without finding one, or at MAX_X when xs is already MAX_X-1.
				int xe;
				for ( xe = xs + 1; xe < MAX_X - 1; ++xe )
					if ( Offset[top,xe] != null )
						break;

				int cp = xe - xs;
				// Fills only when both ends are set and at least one column lies between them; the
				// check on xe matters because its search may stop without finding a filled column.
				if ( 2 <= cp && Offset[top,xs] != null && Offset[top,xe] != null )
				{
					for ( int y = top; y < MAX_Y - 1; ++y )
					{
						if ( Offset[y,xs] == null || Offset[y,xe] == null )
							break;
						double dx = ( Offset[y,xe].X - Offset[y,xs].X ) / cp;
						double dy = ( Offset[y,xe].Y - Offset[y,xs].Y ) / cp;
						// With ix 0 this rewrites xs with its own value; xe itself is left as it
						// is.
						for ( int ix = 0; ix < cp; ++ix )
							Offset[y,xs+ix] = new OblelorPointD( Offset[y,xs].X + ix * dx, Offset[y,xs].Y + ix * dy );
					}
				}

				// x moves to xe, which is at least x+1, so the loop ends after at most MAX_X
				// rounds.
				x = xe;
			}

			// The pitch changes only after resampling, since both passes map indices with the old
			// PitchX and PitchY.
			PitchX = px;
			PitchY = py;
		}

		/// <summary>
		/// Sets the origin to zero and every cell to null; pitch, scale, rotation, RowRange and
		/// ColumnRange keep their values.
		/// </summary>
		protected override void initialize()
		{
			OriginX = 0.0;
			OriginY = 0.0;
			
			for ( int y = 0; y < Offset.GetLength( 0 ); ++y )
				for ( int x = 0; x < Offset.GetLength( 1 ); ++x )
					Offset[y,x] = null;	
		}

		/// <summary>
		/// args are one line's tokens; empty lines and those whose first token starts with '#' are
		/// ignored.
		/// </summary>
		protected override void setParameter( List<string> args )
		{
			if ( args.Count <= 0 )
				return;

			if ( args[0][0] == '#' )
				return;

			// Named values need exactly two tokens, the name and then the number.
			if ( args.Count == 2 && args[0] == "OriginX" )
				OriginX = getDouble( args, 1 );
			else if ( args.Count == 2 && args[0] == "OriginY" )
				OriginY = getDouble( args, 1 );
			else if ( args.Count == 2 && args[0] == "PitchX" )
				PitchX = getDouble( args, 1 );
			else if ( args.Count == 2 && args[0] == "PitchY" )
				PitchY = getDouble( args, 1 );
			else if ( args.Count == 2 && args[0] == "ScaleX" )
				ScaleX = getDouble( args, 1 );
			else if ( args.Count == 2 && args[0] == "ScaleY" )
				ScaleY = getDouble( args, 1 );
			else if ( args.Count == 2 && args[0] == "Rotation" )
				Rotation = getDouble( args, 1 );

			else if ( args.Count == 4 )
			{
				// Four tokens describe a cell: column x, row y, then its X and Y offset; a cell
				// outside RowRange or ColumnRange is skipped without error.
				int x = getInteger( args, 0 );
				int y = getInteger( args, 1 );
				double px = getDouble( args, 2 );
				double py = getDouble( args, 3 );

				if ( x < ColumnRange.Min || ColumnRange.Max < x )
					return;

				if ( y < RowRange.Min || RowRange.Max < y )
					return;

				Offset[y,x] = new OblelorPointD( px, py );
			}

			else
				throw new Exception( "Bad Parameter(" + args[ 0 ] + ")" );
		}

		/// <summary>
		/// Writes a '#' header line, the seven named values and one "x, y, X, Y" line per non-null
		/// cell, the cell form setParameter reads. F4 keeps four decimals, so 0.123456 is stored as
		/// 0.1235.
		/// </summary>
		protected override void storeParameters( System.IO.StreamWriter writer )
		{
			writer.WriteLine( "# Created on " + DateTime.Now.ToString() );
			writer.WriteLine( "PitchX = " + PitchX.ToString("F4") );
			writer.WriteLine( "PitchY = " + PitchY.ToString("F4") );
			writer.WriteLine( "OriginX = " + OriginX.ToString("F4") );
			writer.WriteLine( "OriginY = " + OriginY.ToString("F4") );
			writer.WriteLine( "ScaleX = " + ScaleX.ToString("F4") );
			writer.WriteLine( "ScaleY = " + ScaleY.ToString("F4") );
			writer.WriteLine( "Rotation = " + Rotation.ToString("F4") );

			// Null cells are not written, so no line exists for them.
			for ( int y = 0; y < Offset.GetLength( 0 ); ++y )
				for ( int x = 0; x < Offset.GetLength( 1 ); ++x )
					if ( Offset[y,x] != null )
						writer.WriteLine( x.ToString() + ", " + y.ToString() + ", " + Offset[y,x].X.ToString("F4") + ", " + Offset[y,x].Y.ToString("F4") );
		}
	}
}
