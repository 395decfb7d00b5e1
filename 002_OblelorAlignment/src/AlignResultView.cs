/*
 * Holds alignment result rows in a DataTable shown in a grid, derives scale statistics from them,
 * builds group-scale cells and plots either scale points or corner JE points on an XY graph. Rows
 * enter through AddResults, which in GroupScale mode calls Run. Run turns EXCLUDED rows back to
 * OK, then excludes the row farthest from the average until the spread fits the exclude range,
 * computes per-zone statistics and fills groupScaleEdit with cells around the average. The STAT
 * column ("OK", "NG", "EXCLUDED") is the shared state that every statistic and plot filters on,
 * and grid row colours follow it. Edits to the numeric controls and partition buttons rerun or
 * redraw through event handlers, and updateGraph picks the drawing from displayType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.VisionControls;
using Oblelor.McLibs;


namespace Oblelor.Alignment
{
	
public partial class AlignResultView : UserControl
{
	#region privates

	/// <summary>
	/// Rows appended by AddResults. Run and updateCornerJE colour gridView.Rows[r] using the same
	/// index r as dispTable.Rows[r], so the grid is expected to show rows in table order.
	/// </summary>
	DataTable			dispTable	= new DataTable();
	/// <summary>
	/// Decimal places for the SCL(X), SCL(Y), SCL(DX) and SCL(DY) grid formats, the numeric
	/// controls and the group-scale graph axes. It changes only through DecimalPlaces.
	/// </summary>
	int					digit		= 6;

	/// <summary>
	/// Statistics over all OK rows, overwritten by each Run; these starting values hold until then.
	/// scAve is also replaced by center_ValueChanged, and it is the centre of both the partition
	/// grid and the group-scale graph window.
	/// </summary>
	OblelorPointD			scMin			= new OblelorPointD( 0.985,  0.985);
	OblelorPointD			scMax			= new OblelorPointD( 1.015,  1.015);
	OblelorPointD			scStdev			= new OblelorPointD(0, 0);
	OblelorPointD			scAve			= new OblelorPointD(1, 1);

	DisplayType			displayType		= DisplayType.GroupScale;

	/// <summary>
	/// Per-zone statistics indexed [zone row, zone column]. Run rejects zone indices outside 0..149
	/// so that writes stay inside these arrays. It rewrites only the AreaScaleRows by
	/// AreaScaleColumns corner, so cells beyond it keep constructor defaults or values from an
	/// earlier run.
	/// </summary>
	OblelorPointD[,]		scMinArea		= new OblelorPointD[150, 150];
	OblelorPointD[,]		scMaxArea		= new OblelorPointD[150, 150];
	OblelorPointD[,]		scStdevArea		= new OblelorPointD[150, 150];
	OblelorPointD[,]		scAveArea		= new OblelorPointD[150, 150];

	#endregion

	#region publics 

	/// <summary>
	/// Chooses the updateGraph path. GroupScale also makes AddResults and range edits call Run; the
	/// other value plots JE points around four corners and counts OK and NG rows.
	/// </summary>
	public enum DisplayType
	{
		GroupScale = 0,
		CornnerJe
	};

	/// <summary>
	/// Multiplies fixed-scale region widths and offsets in updateCornerJE to turn them into JE
	/// distances, with X and Y used separately.
	/// </summary>
	public OblelorRectD		AlignAreaSize	= new OblelorRectD(410, 510);
	/// <summary>
	/// Set by Run to one more than the largest zone row and column found among OK rows. Both stay 0
	/// before the first Run or when no row is OK.
	/// </summary>
	public int			AreaScaleRows	= 0;
	public int			AreaScaleColumns = 0;

	/// <summary>
	/// Write-only. Pushes the new digit count into the grid formats, the numeric controls and the
	/// group editor, then redraws so the graph axes pick it up.
	/// </summary>
	public int DecimalPlaces
	{
		set
		{
			digit = value;
			changeScaleCellDigit();
			changeNumericDigit();
			groupScaleEdit.DecimalPlaces = digit;

			updateGraph();
		}
	}

	/// <summary>
	/// Passes straight through to the group-scale editor.
	/// </summary>
	public OblelorRegionD ScaleLimitRegion
	{
		get		{	return groupScaleEdit.LimitRegion;	}
		set		{	groupScaleEdit.LimitRegion = value;				}
	}

	/// <summary>
	/// Clamps to the control's limits instead of assigning directly, because NumericUpDown throws
	/// when Value is outside Minimum–Maximum. With the constructor limits 0.00001 to 0.01, 0.05
	/// becomes 0.01. A changed value fires scaleRange_ValueChanged, which reruns Run in GroupScale
	/// mode.
	/// </summary>
	public double ScaleRangeX
	{
		set
		{
			if( (decimal)value < scaleRangeX.Minimum)
				scaleRangeX.Value = scaleRangeX.Minimum;
			else if( scaleRangeX.Maximum < (decimal)value)
				scaleRangeX.Value = scaleRangeX.Maximum;
			else
				scaleRangeX.Value = (decimal)value;
		}
	}
	/// <summary>
	/// Same clamping as ScaleRangeX, applied to the Y range control.
	/// </summary>
	public double ScaleRangeY
	{
		set
		{
			if( (decimal)value < scaleRangeY.Minimum)
				scaleRangeY.Value = scaleRangeY.Minimum;
			else if( scaleRangeY.Maximum < (decimal)value)
				scaleRangeY.Value = scaleRangeY.Maximum;
			else
				scaleRangeY.Value = (decimal)value;
		}
	}
	

	/// <summary>
	/// Each getter returns a new OblelorPointD built from the stored statistic, so a caller never
	/// gets the field instance itself.
	/// </summary>
	public OblelorPointD ScaleMin
	{
		get	{	return new OblelorPointD(scMin);	}
	}
	public OblelorPointD ScaleMax
	{
		get	{	return new OblelorPointD(scMax);	}
	}
	public OblelorPointD ScaleAve
	{
		get	{	return new OblelorPointD(scAve);	}
	}
	public OblelorPointD ScaleStdev
	{
		get	{	return new OblelorPointD(scStdev);	}
	}
 	
	/// <summary>
	/// Indices are checked only by the array bounds, and anything outside 0..149 throws
	/// IndexOutOfRangeException. Cells beyond AreaScaleRows and AreaScaleColumns return defaults or
	/// stale values.
	/// </summary>
	public OblelorPointD GetAreaScaleMin(int r, int c)
	{
		return new OblelorPointD(scMinArea[r, c]);
	}
    
	public OblelorPointD GetAreaScaleMax(int r, int c)
	{
		return new OblelorPointD(scMaxArea[r, c]);
	}
	
	public OblelorPointD GetAreaScaleAve(int r, int c)
	{
		return new OblelorPointD(scAveArea[r, c]);
	}
	
	public OblelorPointD GetAreaScaleStdev(int r, int c)
	{
		return new OblelorPointD(scStdevArea[r, c]);
	}
		
	/// <summary>
	/// Write-only. Switching the mode only redraws; statistics are recomputed only by AddResults or
	/// a range edit.
	/// </summary>
	public DisplayType DisplayMode
	{
		set
		{
			displayType	= value;
			updateGraph();
		}
	}

	public void SaveGroupScales(string filename)
	{
		groupScaleEdit.Save(filename);
	}

	public void LoadGroupScales(string filename)
	{
		// The editor loads the file together with a point of (1, 1).
		groupScaleEdit.Load(filename, new OblelorPointD(1, 1));
	}
	#endregion

	//CONSTRUCTORS
	#region  constructors

	public AlignResultView()
	{
		// Must run first, because every control field used below is created there.
		InitializeComponent();

		// AddResults copies these columns by name, so a source table needs the same names. The
		// ROW(ZONE) and COL(ZONE) columns are Int32 because Run and the getters cast them with
		// (int).
		dispTable.Columns.Add("TIME",			Type.GetType("System.String"));
		dispTable.Columns.Add("JOB",			Type.GetType("System.String"));
		dispTable.Columns.Add("LOT",			Type.GetType("System.String"));
		dispTable.Columns.Add("ROW(ZONE)",		Type.GetType("System.Int32"));
		dispTable.Columns.Add("COL(ZONE)",		Type.GetType("System.Int32"));
		dispTable.Columns.Add("ROW(LOCAL)",		Type.GetType("System.Int32"));
		dispTable.Columns.Add("COL(LOCAL)",		Type.GetType("System.Int32"));
		dispTable.Columns.Add("TYPE",			Type.GetType("System.String"));
		dispTable.Columns.Add("STAT",			Type.GetType("System.String"));
		dispTable.Columns.Add("SCL(X0)",		Type.GetType("System.Double"));
		dispTable.Columns.Add("SCL(Y0)",		Type.GetType("System.Double"));
		dispTable.Columns.Add("SCL(X1)",		Type.GetType("System.Double"));
		dispTable.Columns.Add("SCL(Y1)",		Type.GetType("System.Double"));
		dispTable.Columns.Add("SCL(X)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("SCL(Y)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("SCL(DX)",		Type.GetType("System.Double"));
		dispTable.Columns.Add("SCL(DY)",		Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(X0)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(Y0)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(R0)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(X1)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(Y1)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(R1)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(X2)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(Y2)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(R2)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(X3)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(Y3)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("JE(R3)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("PE(01)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("PE(12)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("PE(23)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("PE(30)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("PE(02)",			Type.GetType("System.Double"));
		dispTable.Columns.Add("PE(13)",			Type.GetType("System.Double"));
		
		// Grouping Scale Setting
		centerX.Minimum			= 0.90M;
		centerX.Maximum			= 1.10M;
		centerX.Value			= 1.00M;
		centerX.Increment		= 0.00001M;
		// Handlers are attached only after limits and values are set, so the setup itself does not
		// trigger a rebuild of group cells.
		centerX.ValueChanged	+= new EventHandler(center_ValueChanged);
		centerY.Minimum			= 0.90M;
		centerY.Maximum			= 1.10M;
		centerY.Value			= 1.00M;
		centerY.Increment		= 0.00001M;
		centerY.ValueChanged	+= new EventHandler(center_ValueChanged);
		scaleRangeX.Minimum		= 0.00001M;
		scaleRangeX.Maximum		= 0.01M;
		scaleRangeX.Increment	= 0.00001M;
		scaleRangeX.Value		= 0.01M;
		// The X range, Y range and exclude range controls all share this handler, so editing any
		// of them reruns Run in GroupScale mode.
		scaleRangeX.ValueChanged+= new EventHandler(scaleRange_ValueChanged);
		scaleRangeY.Minimum		= 0.00001M;
		scaleRangeY.Maximum		= 0.01M;
		scaleRangeY.Increment	= 0.00001M;
		scaleRangeY.Value		= 0.01M;
		scaleRangeY.ValueChanged+= new EventHandler(scaleRange_ValueChanged);
		excludeRange.Minimum	= 0.00001M;
		excludeRange.Maximum	= 0.1M;
		excludeRange.Increment	= 0.00001M;
		excludeRange.Value		= 0.01M;
		excludeRange.ValueChanged+= new EventHandler(scaleRange_ValueChanged);
		
		// Fills all 150 x 150 zones so the GetAreaScale getters return defaults, not null-based
		// points, before any Run.
		for(int r = 0; r < 150; r++)
		{
			for(int c = 0; c < 150; c++)
			{
				scMinArea[r, c]		= new OblelorPointD( 0.985,  0.985);
				scMaxArea[r, c]		= new OblelorPointD( 1.015,  1.015);
				scStdevArea[r, c]	= new OblelorPointD(0, 0);
				scAveArea[r, c]		= new OblelorPointD(1, 1);
			}
		}

		// GridView
		gridView.AutoSizeColumnsMode	= DataGridViewAutoSizeColumnsMode.AllCells;
		gridView.SelectionMode			= DataGridViewSelectionMode.FullRowSelect;
		gridView.RowHeadersVisible		= false;

		// Binding generates the grid columns from dispTable, so the Columns["..."] lookups below
		// work only after this assignment.
		gridView.DataSource				= dispTable;
		gridView.Columns["TIME"].Frozen	= true;

		// Formats the SCL(X), SCL(Y), SCL(DX) and SCL(DY) columns from digit. Those four formats
		// are reassigned to eight places further down, so digit governs them only after
		// DecimalPlaces is set.
		changeScaleCellDigit();
		
		gridView.Columns["SCL(X0)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["SCL(Y0)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["SCL(X1)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["SCL(Y1)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		
		gridView.Columns["SCL(X)" ].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["SCL(Y)" ].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["SCL(DX)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["SCL(DY)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		
		gridView.Columns["JE(X0)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(Y0)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(R0)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
	
		gridView.Columns["JE(X1)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(Y1)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(R1)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
	
		gridView.Columns["JE(X2)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(Y2)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(R2)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
	
		gridView.Columns["JE(X3)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(Y3)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;
		gridView.Columns["JE(R3)"].DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight;

		gridView.Columns["SCL(X0)"].DefaultCellStyle.Format	= "0.00000000";
		gridView.Columns["SCL(Y0)"].DefaultCellStyle.Format	= "0.00000000";
		gridView.Columns["SCL(X1)"].DefaultCellStyle.Format	= "0.00000000";
		gridView.Columns["SCL(Y1)"].DefaultCellStyle.Format	= "0.00000000";
		
		gridView.Columns["SCL(X)" ].DefaultCellStyle.Format	= "0.00000000";
		gridView.Columns["SCL(Y)" ].DefaultCellStyle.Format	= "0.00000000";
		gridView.Columns["SCL(DX)"].DefaultCellStyle.Format	= "0.00000000";
		gridView.Columns["SCL(DY)"].DefaultCellStyle.Format	= "0.00000000";
		
		gridView.Columns["JE(X0)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(Y0)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(R0)"].DefaultCellStyle.Format	= "0.0000";
		
		gridView.Columns["JE(X1)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(Y1)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(R1)"].DefaultCellStyle.Format	= "0.0000";
		
		gridView.Columns["JE(X2)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(Y2)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(R2)"].DefaultCellStyle.Format	= "0.0000";
		
		gridView.Columns["JE(X3)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(Y3)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["JE(R3)"].DefaultCellStyle.Format	= "0.0000";

		gridView.Columns["PE(01)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["PE(12)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["PE(23)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["PE(30)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["PE(02)"].DefaultCellStyle.Format	= "0.0000";
		gridView.Columns["PE(13)"].DefaultCellStyle.Format	= "0.0000";


		
		// Checking the button fires scaleButton_CheckedChanged, which colours it and redraws. 3 x
		// 3 is the starting partition.
		part3x3Button.Checked = true;
		updateGraph();
	}
	#endregion
	
	
	#region methods

	/// <summary>
	/// Recomputes every statistic and the group cells from the OK rows. It throws when too many
	/// rows must be excluded. AddResults lets that exception propagate, and scaleRange_ValueChanged
	/// catches it.
	/// </summary>
	public void Run()
	{
		int		okCount = 0;
		// NG rows are left as they are. EXCLUDED rows from an earlier run go back to OK with their
		// colour cleared, so exclusion always starts fresh. okCount counts every row whose STAT is
		// not NG.
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "NG")
			{
			}
			else
			{
				if(dispTable.Rows[r]["STAT"].ToString() == "EXCLUDED")
				{
					dispTable.Rows[r] ["STAT"] = "OK";
					for(int c = 0; c < gridView.Rows[r].Cells.Count; c++)
					{
						gridView.Rows[r].Cells[c].Style.BackColor	= Color.Empty;
					}
				}
				okCount ++;
			}
		}
		
		//除外範囲外だったら、除外して再計算
		int	exCount = 0;
		// Each pass recomputes average, min and max over OK rows and stops once both spreads are
		// strictly below excludeRange. Example with exclude 0.01 and X values 1.000, 1.002 and
		// 1.020: the spread is 0.020 and the average 1.00733. The farthest value, 1.020 at
		// 0.01267, is excluded. The next spread is 0.002, so the loop stops. With no OK rows,
		// getMin and getMax both return (0, 0), the spread is 0 and the loop ends at once.
		while( true )
		{
			scAve	= getAve();
			scMin	= getMin();
			scMax	= getMax();
			
			if(	(scMax.X - scMin.X) < (double)excludeRange.Value	&&	(scMax.Y - scMin.Y) < (double)excludeRange.Value)
			{
				scStdev	= getStdev(scAve);
				break;
			}
			else
			{
				// Integer division caps exclusions. With okCount 5 the limit is 2, so after two
				// exclusions the third failing pass throws. Rows already marked EXCLUDED stay
				// marked, and zone statistics and group cells are not updated.
				if(okCount/2 <= exCount) 
				{
					throw new Exception("Many Scales are out of Range(" + excludeRange.Value.ToString("F7") + ")");
				}

				//平均値から一番遠いものを除外
				double	maxVal	= 0;
				// Starts at row 0. The strict comparison keeps the first row among equally distant
				// ones.
				int		maxRow	= 0;
				for(int r = 0; r < dispTable.Rows.Count; r++)
				{
					if(dispTable.Rows[r]["STAT"].ToString() == "OK")
					{
						double	val	= Math.Sqrt(
										  Math.Pow((double)dispTable.Rows[r]["SCL(X)"] - scAve.X, 2) 
										+ Math.Pow((double)dispTable.Rows[r]["SCL(Y)"] - scAve.Y, 2) 
										);
						if(maxVal < val)
						{
							maxVal	= val;
							maxRow	= r;
						}
					}
				}
				// Marks the farthest row and paints it pink so the grid shows what the next pass
				// leaves out.
				dispTable.Rows[maxRow] ["STAT"] = "EXCLUDED";
				for(int i = 0; i < gridView.Rows[maxRow].Cells.Count; i++)
				{
					gridView.Rows[maxRow].Cells[i].Style.BackColor	= Color.Pink;
				}
				exCount ++;
			}
		}
		
		//エリアごとで求める
		AreaScaleRows	= 0;
		AreaScaleColumns	= 0;
		// Zone extents come only from OK rows. For example, zones (0, 2) and (1, 0) give
		// AreaScaleRows 2 and AreaScaleColumns 3. Indices outside 0..149 throw before any array
		// write.
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK")
			{
				int		zoneRow	= (int)dispTable.Rows[r]["ROW(ZONE)"];
				int		zoneCol	= (int)dispTable.Rows[r]["COL(ZONE)"];
				
				if(zoneRow < 0			||	150 <= zoneRow)
					throw new Exception("Wrong Scale Row Index(" + zoneRow + ")");
				if(zoneCol  < 0			||	150 <= zoneCol)
					throw new Exception("Wrong Scale Column Index(" + zoneCol + ")");
				if(AreaScaleRows <= zoneRow)
					AreaScaleRows = zoneRow + 1;
				if(AreaScaleColumns <= zoneCol)
					AreaScaleColumns = zoneCol + 1;
			}
		}
		
		// Every zone in the rectangle is recomputed. A zone with no OK row gets min and max (0,
		// 0), average (1, 1) and stdev (0, 0) from the getters' empty cases.
		for(int r = 0; r < AreaScaleRows; r++)
		{
			for(int c = 0; c < AreaScaleColumns; c++)
			{
				scMinArea[r, c]		= getMin(r, c);
				scMaxArea[r, c]		= getMax(r, c);
				scAveArea[r, c]		= getAve(r, c);
				scStdevArea[r, c]	= getStdev(r, c, scAveArea[r, c]);
			}
		}

		// Group Scaling
		double					rangeX		= (double)scaleRangeX.Value;
		double					rangeY		= (double)scaleRangeY.Value;
		OblelorPointD				origScale	= null;
		int						partition;
		
		// Places the origin so that partition cells of rangeX by rangeY are centred on scAve. For
		// average 1.000, rangeX 0.01 and 3 x 3, the origin is 0.985 and the X cells start at
		// 0.985, 0.995 and 1.005.
		if( part1x1Button.Checked)
		{
			origScale	= new OblelorPointD(scAve.X - rangeX * 0.5, scAve.Y - rangeY * 0.5);
			partition	= 1;
		}
		else if( part3x3Button.Checked)
		{
			origScale	= new OblelorPointD(scAve.X - rangeX * 1.5, scAve.Y - rangeY * 1.5);
			partition	= 3;
		}
		else
		{
			origScale	= new OblelorPointD(scAve.X - rangeX * 2.5, scAve.Y - rangeY * 2.5);
			partition	= 5;
		}
		

		// Clears the editor first, then adds only the cells that contain at least one OK point.
		groupScaleEdit.ClearCells();
		bool[,]	scalesExist	= new bool[partition, partition];
		for(int r = 0; r < partition; r++)
		{
			for(int c = 0; c < partition; c++)
			{
				scalesExist[r, c]	= false;
			}
		}

		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK")
			{
				// Cell index by truncating the offset divided by the cell size. For SCL(X) 1.0012
				// with origin 0.985 and range 0.01, the quotient 1.62 gives 1. A cast truncates
				// toward zero, so quotients between -1 and 0 also give 0.
				int		idxX	= (int)(((double)dispTable.Rows[r]["SCL(X)"] - origScale.X) / rangeX);
				int		idxY	= (int)(((double)dispTable.Rows[r]["SCL(Y)"] - origScale.Y) / rangeY);
				if(0 <= idxX	&&	idxX < partition	&&	0 <= idxY	&&	idxY < partition)
				{
					// The first index is the X cell and the second the Y cell. The AddCell loop
					// below reads them in the same order.
					scalesExist[idxX, idxY]	= true;
				}
			}
		}
		
		for(int x = 0; x < partition; x++)
		{
			for(int y = 0; y < partition; y++)
			{
				if( ! scalesExist[x, y])	continue;
				
				// Cell bounds follow from the cell indices, and the third point passed is the cell
				// midpoint.
				OblelorPointD		minVal	= new OblelorPointD(origScale.X + rangeX * x, origScale.Y + rangeY * y);
				OblelorPointD		maxVal	= new OblelorPointD(origScale.X + rangeX * (x+1), origScale.Y + rangeY * (y+1));
				OblelorPointD		aveVal	= new OblelorPointD((minVal.X + maxVal.X)/2, (minVal.Y + maxVal.Y)/2);
				
				groupScaleEdit.AddCell(minVal, maxVal, aveVal);
			}
		}
		

		
		
		// center,scaleが変更された場合のイベントを無効にする
		centerX.ValueChanged	-= new EventHandler(center_ValueChanged);
		centerY.ValueChanged	-= new EventHandler(center_ValueChanged);
		
		// center scale value
		centerX.Value			= (decimal)scAve.X;
		// The handlers are detached around these writes so they do not re-enter
		// center_ValueChanged. NumericUpDown rejects values outside its limits, which are 0.90 to
		// 1.10 here.
		centerY.Value			= (decimal)scAve.Y;
		
		// center,scaleが変更された場合のイベントを有効にする
		centerX.ValueChanged	+= new EventHandler(center_ValueChanged);
		centerY.ValueChanged	+= new EventHandler(center_ValueChanged);
	}

	/// <summary>
	/// Appends rows to the existing table rather than replacing them. The grid is unbound while
	/// rows are added and rebound afterwards, then Run (GroupScale mode only) and the redraw
	/// follow.
	/// </summary>
	public void AddResults(DataTable results)
	{
		gridView.DataSource	= null;
		
		for(int r = 0; r < results.Rows.Count; r++)
		{
			// Rows whose zone row and column are both -1 are skipped. Both columns must hold Int32
			// values for these casts.
			if((int)results.Rows[r]["ROW(ZONE)"] == -1	&&	(int)results.Rows[r]["COL(ZONE)"] == -1)
			{
				continue;
			}
			else
			{
				DataRow	row		= dispTable.NewRow();
				row["TIME"]			= results.Rows[r]["TIME"];
				row["JOB"]			= results.Rows[r]["JOB"];
				// LOT and the SCL columns are copied only when not DBNull, so they stay DBNull
				// otherwise. The JE and PE values are copied as they are, DBNull included.
				if( ! results.Rows[r].IsNull("LOT"))
				{
					row["LOT"]		= results.Rows[r]["LOT"];
				}
				row["ROW(ZONE)"]	= results.Rows[r]["ROW(ZONE)"];
				row["COL(ZONE)"]	= results.Rows[r]["COL(ZONE)"];
				row["ROW(LOCAL)"]	= results.Rows[r]["ROW(LOCAL)"];
				row["COL(LOCAL)"]	= results.Rows[r]["COL(LOCAL)"];
				row["TYPE"]			= results.Rows[r]["TYPE"];
				row["STAT"]			= results.Rows[r]["STAT"];
				if( ! results.Rows[r].IsNull("SCL(X)"))
					row["SCL(X)"]	= (double)results.Rows[r]["SCL(X)"];
				if( ! results.Rows[r].IsNull("SCL(Y)"))
					row["SCL(Y)"]	= (double)results.Rows[r]["SCL(Y)"];
				if( ! results.Rows[r].IsNull("SCL(DX)"))
					row["SCL(DX)"]		= (double)results.Rows[r]["SCL(DX)"];
				if( ! results.Rows[r].IsNull("SCL(DY)"))
					row["SCL(DY)"]	= (double)results.Rows[r]["SCL(DY)"];
				// Copies SCL(X0), SCL(Y0), SCL(X1) and SCL(Y1), each only when present.
				for(int i = 0; i < 2; i++)
				{
					string	xname		= "SCL(X" + i + ")";
					string	yname		= "SCL(Y" + i + ")";
					if( ! results.Rows[r].IsNull(xname))
						row[xname]		= (double)results.Rows[r][xname];
					if( ! results.Rows[r].IsNull(yname))
						row[yname]		= (double)results.Rows[r][yname];
				}
				row["JE(X0)"]		= results.Rows[r]["JE(X0)"];
				row["JE(Y0)"]		= results.Rows[r]["JE(Y0)"];
				row["JE(R0)"]		= results.Rows[r]["JE(R0)"];
				row["JE(X1)"]		= results.Rows[r]["JE(X1)"];
				row["JE(Y1)"]		= results.Rows[r]["JE(Y1)"];
				row["JE(R1)"]		= results.Rows[r]["JE(R1)"];
				row["JE(X2)"]		= results.Rows[r]["JE(X2)"];
				row["JE(Y2)"]		= results.Rows[r]["JE(Y2)"];
				row["JE(R2)"]		= results.Rows[r]["JE(R2)"];
				row["JE(X3)"]		= results.Rows[r]["JE(X3)"];
				row["JE(Y3)"]		= results.Rows[r]["JE(Y3)"];
				row["JE(R3)"]		= results.Rows[r]["JE(R3)"];
				row["PE(01)"]		= results.Rows[r]["PE(01)"];
				row["PE(12)"]		= results.Rows[r]["PE(12)"];
				row["PE(23)"]		= results.Rows[r]["PE(23)"];
				row["PE(30)"]		= results.Rows[r]["PE(30)"];
				row["PE(02)"]		= results.Rows[r]["PE(02)"];
				row["PE(13)"]		= results.Rows[r]["PE(13)"];
				dispTable.Rows.Add(row);
			}

		}
		gridView.Visible	= false;
		gridView.DataSource	= dispTable;
		gridView.Visible	= true;
		
		// An exception from Run leaves AddResults here, before updateGraph, with the new rows
		// already in the table.
		if(displayType == DisplayType.GroupScale)
			Run();
		
		updateGraph();

	}

	/// <summary>
	/// Removes rows only. scAve, the other statistics and the group cells keep their last computed
	/// values.
	/// </summary>
	public void ClearResults()
	{
		dispTable.Clear();
		updateGraph();
	}
	

	#region max min ave getter

	/// <summary>
	/// Starts from 100 as a sentinel. If no row is OK, X stays 100 and the result becomes (0, 0).
	/// Only X is tested for the sentinel.
	/// </summary>
	OblelorPointD getMin()
	{
		OblelorPointD		minVal	= new OblelorPointD(100, 100);
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK")
			{
				minVal.X	= Math.Min(minVal.X, (double)dispTable.Rows[r]["SCL(X)"]);
				minVal.Y	= Math.Min(minVal.Y, (double)dispTable.Rows[r]["SCL(Y)"]);
			}
		}
		if(Math.Round(minVal.X, 1) == 100)
			minVal.SetXY(0, 0);

		return minVal;
	}
	
	/// <summary>
	/// Same as getMin but limited to OK rows in one zone, so an empty zone returns (0, 0).
	/// </summary>
	OblelorPointD getMin(int row, int col)
	{
		OblelorPointD		minVal	= new OblelorPointD(100, 100);
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK"		&&	(int)dispTable.Rows[r]["ROW(ZONE)"] == row	&&	(int)dispTable.Rows[r]["COL(ZONE)"] == col)
			{
				minVal.X	= Math.Min(minVal.X, (double)dispTable.Rows[r]["SCL(X)"]);
				minVal.Y	= Math.Min(minVal.Y, (double)dispTable.Rows[r]["SCL(Y)"]);
			}
		}
		if(Math.Round(minVal.X, 1) == 100)
			minVal.SetXY(0, 0);

		return minVal;
	}
	
	/// <summary>
	/// Mirror of getMin with -100 as the sentinel, returning (0, 0) when no row is OK.
	/// </summary>
	OblelorPointD getMax()
	{
		OblelorPointD		maxVal	= new OblelorPointD(-100, -100);
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK")
			{
				maxVal.X	= Math.Max(maxVal.X, (double)dispTable.Rows[r]["SCL(X)"]);
				maxVal.Y	= Math.Max(maxVal.Y, (double)dispTable.Rows[r]["SCL(Y)"]);
			}
		}
		if(Math.Round(maxVal.X, 1) == -100)
			maxVal.SetXY(0, 0);
			
			return maxVal;
	}

	/// <summary>
	/// Zone-limited getMax, with the same -100 sentinel and (0, 0) result for an empty zone.
	/// </summary>
	OblelorPointD getMax(int row, int col)
	{
		OblelorPointD		maxVal	= new OblelorPointD(-100, -100);
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK"		&&	(int)dispTable.Rows[r]["ROW(ZONE)"] == row	&&	(int)dispTable.Rows[r]["COL(ZONE)"] == col)
			{
				maxVal.X	= Math.Max(maxVal.X, (double)dispTable.Rows[r]["SCL(X)"]);
				maxVal.Y	= Math.Max(maxVal.Y, (double)dispTable.Rows[r]["SCL(Y)"]);
			}
		}
		if(Math.Round(maxVal.X, 1) == -100)
			maxVal.SetXY(0, 0);
			
		return maxVal;
	}

	/// <summary>
	/// Mean of OK rows. With no OK row it returns (1, 1) instead of dividing by zero.
	/// </summary>
	OblelorPointD getAve()
	{
		OblelorPointD		aveVal	= new OblelorPointD(0, 0);
		int				cntVal	= 0;
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK")
			{
				aveVal.X	+= (double)dispTable.Rows[r]["SCL(X)"];
				aveVal.Y	+= (double)dispTable.Rows[r]["SCL(Y)"];
				cntVal++;
			}
		}
		if(cntVal == 0)
			aveVal.SetXY(1, 1);
		else
		{
			aveVal.X	/= cntVal;
			aveVal.Y	/= cntVal;
		}
		return aveVal;
	}
	
	/// <summary>
	/// Zone-limited mean with the same (1, 1) fallback for an empty zone.
	/// </summary>
	OblelorPointD getAve(int row, int col)
	{
		OblelorPointD		aveVal	= new OblelorPointD(0, 0);
		int				cntVal	= 0;
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK"		&&	(int)dispTable.Rows[r]["ROW(ZONE)"] == row	&&	(int)dispTable.Rows[r]["COL(ZONE)"] == col)
			{
				aveVal.X	+= (double)dispTable.Rows[r]["SCL(X)"];
				aveVal.Y	+= (double)dispTable.Rows[r]["SCL(Y)"];
				cntVal++;
			}
		}
		if(cntVal == 0)
			aveVal.SetXY(1, 1);
		else
		{
			aveVal.X	/= cntVal;
			aveVal.Y	/= cntVal;
		}
		return aveVal;
	}
	
	/// <summary>
	/// Sample standard deviation, dividing the sum of squares by n - 1. For X values 1.000 and
	/// 1.002 with average 1.001, the sum is 2e-6, divided by 1 gives sqrt 0.001414. One row uses
	/// the square root of its own squared deviation, and zero rows give (0, 0).
	/// </summary>
	OblelorPointD getStdev(OblelorPointD ave)
	{
		OblelorPointD	power	= new OblelorPointD(0, 0);
		OblelorPointD	stdev	= new OblelorPointD(0, 0);
		
		int			cntVal	= 0;
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK")
			{
				power.X	+= Math.Pow((double)dispTable.Rows[r]["SCL(X)"] - ave.X, 2);
				power.Y	+= Math.Pow((double)dispTable.Rows[r]["SCL(Y)"] - ave.Y, 2);
				cntVal++;
			}
		}
		if(cntVal == 1)
		{
			stdev.X	= Math.Sqrt(power.X);
			stdev.Y	= Math.Sqrt(power.Y);
		}
		else if(2 <= cntVal)
		{
			stdev.X	= Math.Sqrt( power.X / (cntVal - 1) );
			stdev.Y	= Math.Sqrt( power.Y / (cntVal - 1) );
		}
		
		return stdev;
	}
	
	/// <summary>
	/// Zone-limited version of getStdev with the same handling of one row and of zero rows.
	/// </summary>
	OblelorPointD getStdev(int row, int col, OblelorPointD ave)
	{
		OblelorPointD	power	= new OblelorPointD(0, 0);
		OblelorPointD	stdev	= new OblelorPointD(0, 0);
		
		int			cntVal	= 0;
		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK"		&&	(int)dispTable.Rows[r]["ROW(ZONE)"] == row	&&	(int)dispTable.Rows[r]["COL(ZONE)"] == col)
			{
				power.X	+= Math.Pow((double)dispTable.Rows[r]["SCL(X)"] - ave.X, 2);
				power.Y	+= Math.Pow((double)dispTable.Rows[r]["SCL(Y)"] - ave.Y, 2);
				cntVal++;
			}
		}
		if(cntVal == 1)
		{
			stdev.X	= Math.Sqrt(power.X);
			stdev.Y	= Math.Sqrt(power.Y);
		}
		else if(2 <= cntVal)
		{
			stdev.X	= Math.Sqrt( power.X / (cntVal - 1) );
			stdev.Y	= Math.Sqrt( power.Y / (cntVal - 1) );
		}
		
		return stdev;
	}
	#endregion

	/// <summary>
	/// Builds "0." followed by digit zeros, so digit 6 gives "0.000000". Only the four combined and
	/// delta scale columns follow digit.
	/// </summary>
	void changeScaleCellDigit()
	{
		string	formatStr	= "0.";
		for(int i = 0; i < digit; i++)
		{
			formatStr	+= "0";
		}
		gridView.Columns["SCL(X)" ].DefaultCellStyle.Format   = formatStr;
		gridView.Columns["SCL(Y)" ].DefaultCellStyle.Format   = formatStr;
		gridView.Columns["SCL(DX)"].DefaultCellStyle.Format   = formatStr;
		gridView.Columns["SCL(DY)"].DefaultCellStyle.Format   = formatStr;
	}

	//Changes numeric digit
	void changeNumericDigit()
	{
		scaleRangeX.DecimalPlaces   = digit;
		scaleRangeY.DecimalPlaces   = digit;
		centerX.DecimalPlaces       = digit;
		centerY.DecimalPlaces       = digit;
		excludeRange.DecimalPlaces  = digit;
	}

	/// <summary>
	/// Single entry point for redraws. Every setter and handler goes through it so the drawing
	/// matches displayType.
	/// </summary>
	void updateGraph()
	{
		if(displayType == DisplayType.GroupScale)
			updateGroupScale();
		else
			updateCornerJE();
	}

	/// <summary>
	/// The graph window spans partition cells around scAve, matching Run's grid. Fixed-scale
	/// regions are drawn light blue, OK points blue and EXCLUDED points red. NG rows are not
	/// plotted.
	/// </summary>
	void updateGroupScale()
	{
		//Draws graph
		double			rangeX			= (double)scaleRangeX.Value;
		double			rangeY			= (double)scaleRangeY.Value;
		
		xyGraph.Clear();
		xyGraph.AxisXDecimalPlaces	= digit;
		xyGraph.AxisYDecimalPlaces	= digit;

		xyGraph.SetScaleLineX( rangeX, 0, 1 );
		xyGraph.SetScaleLineY( rangeY, 0, 1 );
		if( part1x1Button.Checked)
		{
			// For scAve.X 1.000 and rangeX 0.01, 1 x 1 shows 0.995 to 1.005 and 5 x 5 shows 0.975
			// to 1.025.
			xyGraph.RangeX	= new OblelorRangeD(scAve.X - rangeX * 0.5, scAve.X + rangeX * 0.5);
			xyGraph.RangeY	= new OblelorRangeD(scAve.Y - rangeY * 0.5, scAve.Y + rangeY * 0.5);
		}
		else if( part3x3Button.Checked)
		{
			xyGraph.RangeX	= new OblelorRangeD(scAve.X - rangeX * 1.5, scAve.X + rangeX * 1.5);
			xyGraph.RangeY	= new OblelorRangeD(scAve.Y - rangeY * 1.5, scAve.Y + rangeY * 1.5);
		}
		else
		{
			xyGraph.RangeX	= new OblelorRangeD(scAve.X - rangeX * 2.5, scAve.X + rangeX * 2.5);
			xyGraph.RangeY	= new OblelorRangeD(scAve.Y - rangeY * 2.5, scAve.Y + rangeY * 2.5);
		}

		// Each fixed-scale region of the editor is filled as one rectangle under the marks.
		for(int i = 0; i < groupScaleEdit.FixScales.Region.Count; i++)
		{
			OblelorPointD	minPos	= new OblelorPointD(groupScaleEdit.FixScales.Region[i].Min);
			OblelorPointD	maxPos	= new OblelorPointD(groupScaleEdit.FixScales.Region[i].Max);
			xyGraph.AddRectFill(new OblelorRegionD(minPos, maxPos), Color.LightBlue);
		}
		List<OblelorPointD>		okMarks	= new List<OblelorPointD>();
		List<OblelorPointD>		ngMarks	= new List<OblelorPointD>();
		for(int i = 0; i < dispTable.Rows.Count; i++)
		{
			if(dispTable.Rows[i]["STAT"].ToString() == "OK")
			{
				double		x	= (double)dispTable.Rows[i]["SCL(X)"];
				double		y	= (double)dispTable.Rows[i]["SCL(Y)"];
				okMarks.Add(new OblelorPointD(x, y));
			}
			else if(dispTable.Rows[i]["STAT"].ToString() == "EXCLUDED")
			{
				double		x	= (double)dispTable.Rows[i]["SCL(X)"];
				double		y	= (double)dispTable.Rows[i]["SCL(Y)"];
				ngMarks.Add(new OblelorPointD(x, y));
			}
		}
		xyGraph.AddMarks(okMarks, Color.Blue, 6);
		xyGraph.AddMarks(ngMarks, Color.Red, 6);
	}

	#region corner JE draw

	/// <summary>
	/// Reads FixScales.Region[0] only, so at least one fixed-scale region must exist. Axes use 3
	/// decimals here regardless of digit.
	/// </summary>
	void updateCornerJE()
	{
		// Grid spacing comes from the first region's width. With width 0.01 and AlignAreaSize
		// (410, 510), the pitches are 8.2 and 10.2, and jeSpace = 10.2 / 5 = 2.04. Rounding to 2
		// places could reach 0, so 0.01 is the floor.
		double		scalePitchX	= (groupScaleEdit.FixScales.Region[0].Max.X - groupScaleEdit.FixScales.Region[0].Min.X) * AlignAreaSize.X * 2;
		double		scalePitchY	= (groupScaleEdit.FixScales.Region[0].Max.Y - groupScaleEdit.FixScales.Region[0].Min.Y) * AlignAreaSize.Y * 2;
		double		jeSpace		= Math.Max(scalePitchX, scalePitchY) / 5;
		jeSpace		= Math.Round(jeSpace, 2);
		if(jeSpace < 0.01)	jeSpace = 0.01;

		//Draws graph
		xyGraph.Clear();
		xyGraph.AxisXDecimalPlaces	= 3;
		xyGraph.AxisYDecimalPlaces	= 3;
		
		int		partition;
		if(part1x1Button.Checked)	partition	= 1;
		else if(part3x3Button.Checked)	partition	= 3;
		else	partition	= 5;
		// The window spans plus or minus 2·partition·jeSpace on both axes, for example ±12.24 for
		// 3 x 3 with jeSpace 2.04.
		xyGraph.SetScaleLineX( jeSpace, partition*2, partition*2);
		xyGraph.SetScaleLineY( jeSpace, partition*2, partition*2);
		xyGraph.RangeX			= new OblelorRangeD(-jeSpace*partition*2, jeSpace*partition*2);
		xyGraph.RangeY			= new OblelorRangeD(-jeSpace*partition*2, jeSpace*partition*2);

		
		// One origin per quadrant centre, offset by jeSpace·partition. The first index picks the Y
		// sign and the second the X sign.
		OblelorPointD[,]		origin	= new OblelorPointD[2,2];
		origin[0, 0]	= new OblelorPointD(-jeSpace * partition,  -jeSpace * partition);
		origin[0, 1]	= new OblelorPointD( jeSpace * partition,  -jeSpace * partition);
		origin[1, 0]	= new OblelorPointD(-jeSpace * partition,   jeSpace * partition);
		origin[1, 1]	= new OblelorPointD( jeSpace * partition,   jeSpace * partition);
		OblelorRegionD[,]		area	= new OblelorRegionD[2,2];
		OblelorRegionD[,]		ngArea	= new OblelorRegionD[2,2];
		for(int r = 0; r < 2; r++)
		{
			for(int c = 0; c < 2; c++)
			{
				// These values do not depend on r or c. Each corner's acceptance area is its
				// origin plus the first region's Min - 1 to Max - 1, scaled by AlignAreaSize.
				double		aveR	= groupScaleEdit.FixScales.Region[0].Min.X - 1;
				double		aveC	= groupScaleEdit.FixScales.Region[0].Min.Y - 1;
				double		maxR	= groupScaleEdit.FixScales.Region[0].Max.X - 1;
				double		maxC	= groupScaleEdit.FixScales.Region[0].Max.Y - 1;
				area[r, c]		= new OblelorRegionD(origin[r, c].X + aveR * AlignAreaSize.X, origin[r, c].Y + aveC * AlignAreaSize.Y,
												 origin[r, c].X + maxR * AlignAreaSize.X, origin[r, c].Y + maxC * AlignAreaSize.Y);
				
				// The NG area is the whole quadrant around each origin, with half-width
				// jeSpace·partition.
				ngArea[r, c]	= new OblelorRegionD(origin[r, c].X - jeSpace * partition, origin[r, c].Y - jeSpace * partition, 
												 origin[r, c].X + jeSpace * partition, origin[r, c].Y + jeSpace * partition);
				
				xyGraph.AddRectFill(area[r, c], Color.LightBlue);
			}
		}
		

		//Plots scope
		List<OblelorPointD>		okMarks	= new List<OblelorPointD>();
		List<OblelorPointD>		ngMarks	= new List<OblelorPointD>();

		int		okCount	= 0;
		int		ngCount	= 0;
		// Rows that are not OK count as NG without plotting. For OK rows, JE 0 goes to
		// origin[0,1], JE 1 to [1,1], JE 2 to [1,0] and JE 3 to [0,0]. A point inside its area is
		// blue. A point that is only inside the quadrant is red and marks the row NG. A point
		// outside the quadrant is neither plotted nor counted against the row.
		for(int idx = 0; idx < dispTable.Rows.Count; idx++)
		{
			bool	isNG	= false;
			
			if(dispTable.Rows[idx]["STAT"].ToString() != "OK")
			{
				isNG	= true;
			}
			else
			{
				double	x	= (double)dispTable.Rows[idx]["JE(X0)"] + origin[0, 1].X;
				double	y	= (double)dispTable.Rows[idx]["JE(Y0)"] + origin[0, 1].Y;
				if(area[0, 1].Min.X <= x	&&	x <= area[0, 1].Max.X	&&	area[0, 1].Min.Y <= y	&&	y <= area[0, 1].Max.Y)
				{
					okMarks.Add(new OblelorPointD(x, y));
				}
				else if(ngArea[0, 1].Min.X <= x	&&	x <= ngArea[0, 1].Max.X	&&	ngArea[0, 1].Min.Y <= y	&&	y <= ngArea[0, 1].Max.Y)
				{
					ngMarks.Add(new OblelorPointD(x, y));
					isNG	= true;
				}
				x	= (double)dispTable.Rows[idx]["JE(X1)"] + origin[1, 1].X;
				y	= (double)dispTable.Rows[idx]["JE(Y1)"] + origin[1, 1].Y;
				if(area[1, 1].Min.X <= x	&&	x <= area[1, 1].Max.X	&&	area[1, 1].Min.Y <= y	&&	y <= area[1, 1].Max.Y)
				{
					okMarks.Add(new OblelorPointD(x, y));
				}
				else if(ngArea[1, 1].Min.X <= x	&&	x <= ngArea[1, 1].Max.X	&&	ngArea[1, 1].Min.Y <= y	&&	y <= ngArea[1, 1].Max.Y)
				{
					ngMarks.Add(new OblelorPointD(x, y));
					isNG	= true;
				}
				x	= (double)dispTable.Rows[idx]["JE(X2)"] + origin[1, 0].X;
				y	= (double)dispTable.Rows[idx]["JE(Y2)"] + origin[1, 0].Y;
				if(area[1, 0].Min.X <= x	&&	x <= area[1, 0].Max.X	&&	area[1, 0].Min.Y <= y	&&	y <= area[1, 0].Max.Y)
				{
					okMarks.Add(new OblelorPointD(x, y));
				}
				else if(ngArea[1, 0].Min.X <= x	&&	x <= ngArea[1, 0].Max.X	&&	ngArea[1, 0].Min.Y <= y	&&	y <= ngArea[1, 0].Max.Y)
				{
					ngMarks.Add(new OblelorPointD(x, y));
					isNG	= true;
				}
				x	= (double)dispTable.Rows[idx]["JE(X3)"] + origin[0, 0].X;
				y	= (double)dispTable.Rows[idx]["JE(Y3)"] + origin[0, 0].Y;
				if(area[0, 0].Min.X <= x	&&	x <= area[0, 0].Max.X	&&	area[0, 0].Min.Y <= y	&&	y <= area[0, 0].Max.Y)
				{
					okMarks.Add(new OblelorPointD(x, y));
				}
				else if(ngArea[0, 0].Min.X <= x	&&	x <= ngArea[0, 0].Max.X	&&	ngArea[0, 0].Min.Y <= y	&&	y <= ngArea[0, 0].Max.Y)
				{
					ngMarks.Add(new OblelorPointD(x, y));
					isNG	= true;
				}
			}

			// Colours the grid row with the same index, overwriting any colouring Run applied.
			if( ! isNG)
			{
				okCount ++;
				for(int i = 0; i < gridView.Rows[idx].Cells.Count; i++)
				{
					gridView.Rows[idx].Cells[i].Style.BackColor	= Color.Empty;
				}
			}
			else
			{
				ngCount++;
				for(int i = 0; i < gridView.Rows[idx].Cells.Count; i++)
				{
					gridView.Rows[idx].Cells[i].Style.BackColor	= Color.Pink;
				}
			}
		}

		//Plot Mark
		xyGraph.AddMarks(okMarks, Color.Blue, 6);
		xyGraph.AddMarks(ngMarks, Color.Red, 6);
		
		// The counts are written only in this mode, so in GroupScale mode the labels keep their
		// last values.
		okNum.Text	= "OK : " + okCount.ToString();
		ngNum.Text	= "NG : " + ngCount.ToString();
	}
    #endregion
	
	#region UI event

	/// <summary>
	/// Shared by the three partition buttons. It fires for the button losing its check and for the
	/// one gaining it, and each call redraws. Changing the partition does not rerun Run, so the
	/// group cells keep the old grid until the next Run or centre edit.
	/// </summary>
	void scaleButton_CheckedChanged(object sender, EventArgs e)
	{
		RadioButton	button	= (RadioButton)sender;

		if(button.Checked)
		{
			button.ForeColor	= Color.White;
			button.BackColor	= Color.Blue;
		}
		else
		{
			button.ForeColor	= Color.Black;
			button.BackColor	= Color.Transparent;
		}

		updateGraph();
	}
    
	/// <summary>
	/// A Run failure is reported in a message box, and the graph is still redrawn from whatever
	/// state Run left.
	/// </summary>
	void scaleRange_ValueChanged(object sender, EventArgs e)
	{
		try
		{
			if(displayType == DisplayType.GroupScale)
				Run();
		}
		catch(Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
		updateGraph();
	}

	/// <summary>
	/// Replaces scAve with the control values and rebuilds the group cells around it the same way
	/// Run does, without recomputing min, max, stdev or exclusions.
	/// </summary>
	void center_ValueChanged(object sender, EventArgs e)
	{
		scAve	= new OblelorPointD((double)centerX.Value, (double)centerY.Value);
		int			partition;
		double		rangeX		= (double)scaleRangeX.Value;
		double		rangeY		= (double)scaleRangeY.Value;
		OblelorPointD	origScale	= null;

		if( part1x1Button.Checked)
		{
			origScale	= new OblelorPointD(scAve.X - rangeX * 0.5, scAve.Y - rangeY * 0.5);
			partition	= 1;
		}
		else if( part3x3Button.Checked)
		{
			origScale	= new OblelorPointD(scAve.X - rangeX * 1.5, scAve.Y - rangeY * 1.5);
			partition	= 3;
		}
		else
		{
			origScale	= new OblelorPointD(scAve.X - rangeX * 2.5, scAve.Y - rangeY * 2.5);
			partition	= 5;
		}


		groupScaleEdit.ClearCells();
		bool[,]	scalesExist	= new bool[partition, partition];
		for(int r = 0; r < partition; r++)
		{
			for(int c = 0; c < partition; c++)
			{
				scalesExist[r, c]	= false;
			}
		}

		for(int r = 0; r < dispTable.Rows.Count; r++)
		{
			if(dispTable.Rows[r]["STAT"].ToString() == "OK")
			{
				int		idxX	= (int)(((double)dispTable.Rows[r]["SCL(X)"] - origScale.X) / rangeX);
				int		idxY	= (int)(((double)dispTable.Rows[r]["SCL(Y)"] - origScale.Y) / rangeY);
				if(0 <= idxX	&&	idxX < partition	&&	0 <= idxY	&&	idxY < partition)
				{
					scalesExist[idxX, idxY]	= true;
				}
			}
		}
		
		for(int x = 0; x < partition; x++)
		{
			for(int y = 0; y < partition; y++)
			{
				if( ! scalesExist[x, y])	continue;
				
				OblelorPointD		minVal	= new OblelorPointD(origScale.X + rangeX * x, origScale.Y + rangeY * y);
				OblelorPointD		maxVal	= new OblelorPointD(origScale.X + rangeX * (x+1), origScale.Y + rangeY * (y+1));
				OblelorPointD		aveVal	= new OblelorPointD((minVal.X + maxVal.X)/2, (minVal.Y + maxVal.Y)/2);
				
				groupScaleEdit.AddCell(minVal, maxVal, aveVal);
			}
		}
		
		
		
		
		// center,scaleが変更された場合のイベントを無効にする
		centerX.ValueChanged	-= new EventHandler(center_ValueChanged);
		centerY.ValueChanged	-= new EventHandler(center_ValueChanged);
		
		// center scale value
		centerX.Value			= (decimal)scAve.X;
		centerY.Value			= (decimal)scAve.Y;
		
		// center,scaleが変更された場合のイベントを有効にする
		centerX.ValueChanged	+= new EventHandler(center_ValueChanged);
		centerY.ValueChanged	+= new EventHandler(center_ValueChanged);
		
		updateGraph();
	}

	#endregion
#endregion

	/// <summary>
	/// Disposes the designer's component container, if one was created, before the base control.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}

}
