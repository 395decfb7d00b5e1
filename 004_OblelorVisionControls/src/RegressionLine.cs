/*
 * Fits a straight line y = slope * x + intercept to sample points by ordinary least squares,
 * taking either a point list or paired x and y lists. Each overload averages the coordinates, then
 * divides the summed cross deviations by the summed squared x deviations; two overloads also
 * report the worst vertical residual.
 */
using System.Collections.Generic;
using System;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
	public class RegressionLine
	{
		#region 回帰直線
		public static void CreateSlope( List<OblelorPointD> pos, out double slope, out double intercept )
		{
			double sum1 = 0.0;
			double sum2 = 0.0;
			for ( int i = 0 ; i < pos.Count ; i++ )
			{
				sum1 += ( pos[i].X );
				sum2 += ( pos[i].Y );
			}
			// With an empty list both means become NaN from 0 / 0, and so does the intercept.
			sum1 /= pos.Count;
			sum2 /= pos.Count;
			double kokusei = 0.0;
			double bunmo = 0.0;
			for ( int i = 0 ; i < pos.Count ; i++ )
			{
				kokusei += ( pos[i].X - sum1 ) * ( pos[i].Y - sum2 );
				bunmo += Math.Pow( ( pos[i].X - sum1 ), 2 );
			}
			// When every x is equal the denominator is zero, so a fixed large slope stands in for
			// a vertical line. Example: points (1,2) and (3,6) give means 2 and 4, sums 4 and 2,
			// so slope 2 and intercept 0.
			slope = ( bunmo == 0 ) ? 50000000 : kokusei / bunmo;
			intercept = sum2 - slope * sum1;
		}

		public static void CreateSlope( List<OblelorPointD> pos, out double slope, out double intercept, out double maxerr )
		{
			double sum1 = 0.0;
			double sum2 = 0.0;
			for ( int i = 0 ; i < pos.Count ; i++ )
			{
				sum1 += ( pos[i].X );
				sum2 += ( pos[i].Y );
			}
			sum1 /= pos.Count;
			sum2 /= pos.Count;
			double kokusei = 0.0;
			double bunmo = 0.0;
			for ( int i = 0 ; i < pos.Count ; i++ )
			{
				kokusei += ( pos[i].X - sum1 ) * ( pos[i].Y - sum2 );
				bunmo += Math.Pow( ( pos[i].X - sum1 ), 2 );
			}
			slope = ( bunmo == 0 ) ? 50000000 : kokusei / bunmo;
			intercept = sum2 - slope * sum1;
			maxerr = 0;
			for ( int i = 0 ; i < pos.Count ; i++ )
			{
				maxerr = Math.Max( maxerr, Math.Abs( pos[i].X * slope + intercept - pos[i].Y ) );
			}
		}

		public static void CreateSlope( List<double> x, List<double> y, out double slope, out double intercept,out double maxerr )
		{
			// Points are paired by index and count comes from x, so y needs at least that many
			// entries.
			int count = x.Count;
			double sum1 = 0.0;
			double sum2 = 0.0;
			for ( int i = 0 ; i < count; i++ )
			{
				sum1 += ( x[i] );
				sum2 += ( y[i] );
			}
			sum1 /= count;
			sum2 /= count;
			double kokusei = 0.0;
			double bunmo = 0.0;
			for ( int i = 0 ; i <count ; i++ )
			{
				kokusei += ( x[i] - sum1 ) * ( y[i] - sum2 );
				bunmo += Math.Pow( ( x[i] - sum1 ), 2 );
			}
			slope = ( bunmo == 0 ) ? 50000000 : kokusei / bunmo;
			intercept = sum2 - slope * sum1;
			maxerr = 0;
			for ( int i = 0 ; i < count; i++ )
			{
				maxerr = Math.Max( maxerr, Math.Abs( x[i] * slope + intercept - y[i] ) );
			}
		}
		#endregion
	}
}
