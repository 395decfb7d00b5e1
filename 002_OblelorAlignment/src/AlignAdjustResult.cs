/*
 * Holds a grid of up to 100 by 100 point results read from a text file through the ConfigFile
 * base, which hands each split line to setParameter. Each accepted line fills the Data, Pad and
 * Ring cells at its row and column, seeds Adjust from Ring, and widens RowCount and ColCount to
 * cover the highest indices seen.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
	public class AlignAdjustResult : ConfigFile
	{
		#region dimension defintion
		private const int MAX_ROW = 100;
		private const int MAX_COL = 100;

		#endregion

		public int RowCount = 0;
		public int ColCount = 0;

		public OblelorPointD[,] Data = new OblelorPointD[MAX_ROW,MAX_COL];
		public OblelorPointD[,] Pad = new OblelorPointD[MAX_ROW,MAX_COL];
		public OblelorPointD[,] Ring = new OblelorPointD[MAX_ROW,MAX_COL];
		public OblelorPointD[,] Adjust = new OblelorPointD[MAX_ROW,MAX_COL];

		public AlignAdjustResult() : base() {}

		public override void Load( string path )
		{
			base.Load( path, new char[] {'=',' ',',','\n','\t', '\r'} );
		}

		protected override void initialize()
		{
			// Resets the counts and nulls every cell; any cell that no later line fills stays
			// null.
			RowCount = 0;
			ColCount = 0;

			for ( int row=0; row<MAX_ROW; row++ )
			{
				for ( int col=0; col<MAX_COL; col++ )
				{
					Data[row,col] = null;
					Pad[row,col] = null;
					Ring[row,col] = null;
					Adjust[row,col] = null;
				}
			}

		}

		protected override void setParameter( List<string> args )
		{
			// Only lines of exactly ten tokens count as records, and a header line whose first
			// token is ROW is skipped.
			if ( args==null || args.Count!=10 ) return;
			if ( args[0]=="ROW" ) return;

			int row = getInteger( args, 0 );
			int col = getInteger( args, 1 );

			// Indices outside 0..99 throw rather than being clipped.
			if ( row<0 || MAX_ROW<=row )
				throw new Exception("Bad Row Number of Result(row = " + row + ")");

			if ( col<0 || MAX_COL<=col )
				throw new Exception("Bad Column Number of Result(col = " + col + ")");

			// Counts track the highest index plus one, e.g. a record at row 3, col 5 makes
			// RowCount at least 4 and ColCount at least 6 even if earlier cells are missing.
			RowCount = Math.Max( RowCount, row+1 );
			ColCount = Math.Max( ColCount, col+1 );

			// Tokens 2 to 7 are X,Y pairs for Data, Pad and Ring, and 60 is added to each Y as it
			// is read.
			Data[row,col] = new OblelorPointD( getDouble( args, 2 ), getDouble( args, 3 )+60 );
			Pad[row,col] = new OblelorPointD( getDouble( args, 4 ), getDouble( args, 5 )+60 );
			Ring[row,col] = new OblelorPointD( getDouble( args, 6 ), getDouble( args, 7 )+60 );
			Adjust[row,col] = new OblelorPointD( Ring[row,col] );
		}

	}
}
