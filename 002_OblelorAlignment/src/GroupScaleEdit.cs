/*
 * Provides a user control that edits a table of per-group scale rows, each holding a group number,
 * x and y low and high bounds and x and y scale factors, plus eight numeric boxes for a center, an
 * add offset and a limit region. The FixScales property links the control to FixScale: its getter
 * builds a new object from the rows and boxes, and its setter clamps values into the boxes and
 * rebuilds the rows. Load and Save both go through that property. Grid edits are guarded by saving
 * a cell's value when editing begins and writing it back when the new value is empty, out of
 * range, a duplicate group number or not convertible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
	/// <summary>
	/// GroupScaleEdit の概要の説明です。
	/// </summary>
	public class GroupScaleEdit : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Group numbers must lie in 0 to 999. AddCell keeps a usage array of this length indexed
		/// by group number, and gridView_CellEndEdit rejects numbers outside it.
		/// </summary>
		private const int MAX_ROWS = 1000;

		private System.Data.DataTable scaleTab;		//位置調整用データテーブル

		/// <summary>
		/// Only one saved value of each type exists, so these always refer to the cell most
		/// recently entered for editing.
		/// </summary>
		private int cellEditInt;					//グループ番号のセル退避用
		private double cellEditDouble;				//倍率のセル退避用
		private int digit = 7;


		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.DataGridView gridView;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.NumericUpDown limitMinX;
		private System.Windows.Forms.NumericUpDown limitMinY;
		private System.Windows.Forms.NumericUpDown limitMaxX;
		private System.Windows.Forms.NumericUpDown limitMaxY;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown addX;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown addY;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.NumericUpDown centerX;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown centerY;


		/// <summary>
		/// GroupScaleEdit クラスのインスタンスを初期化します。
		/// </summary>
		public GroupScaleEdit()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//=================================================
			//位置調整用データテーブル初期値

			scaleTab = new DataTable("GroupScale");

			//列を追加
			scaleTab.Columns.Add("GNO", System.Type.GetType("System.Int32"));			//グループ番号
			// Adding the columns in this order gives XLO to YSC the indexes 1 to 6, which
			// gridView_CellEndEdit checks by number. Inserting a column here would shift those
			// checks.
			scaleTab.Columns.Add("XLO", System.Type.GetType("System.Double"));			//ｘ座標下限
			scaleTab.Columns.Add("XHI", System.Type.GetType("System.Double"));			//ｘ座標上限
			scaleTab.Columns.Add("YLO", System.Type.GetType("System.Double"));			//ｙ座標下限
			scaleTab.Columns.Add("YHI", System.Type.GetType("System.Double"));			//ｙ座標上限
			scaleTab.Columns.Add("XSC", System.Type.GetType("System.Double"));			//ｘ座標倍率
			scaleTab.Columns.Add("YSC", System.Type.GetType("System.Double"));			//ｙ座標倍率

			gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Binding makes the grid generate its columns from scaleTab, so
			// gridView.Columns["GNO"] and the DecimalPlaces setter only work after this line.
			gridView.DataSource = scaleTab;
			gridView.Columns["GNO"].ReadOnly = true;		//グループ番号は編集不可

			// The value argument is computed from the designer value before the range changes. For
			// example, a box left at 0 becomes 0/100 + 1 = 1.0 for center and limit boxes and 0
			// for add boxes. The result must fall inside the new range, or setting Value throws.
			setNumericSetting(centerX, (decimal)0.99, (decimal)1.01, (decimal)0.00001, centerX.Value / 100 + (decimal)1.0);
			setNumericSetting(centerY, (decimal)0.99, (decimal)1.01, (decimal)0.00001, centerY.Value / 100 + (decimal)1.0);
			setNumericSetting(addX, (decimal)-0.01, (decimal)0.01, (decimal)0.00001, addX.Value / 100);
			setNumericSetting(addY, (decimal)-0.01, (decimal)0.01, (decimal)0.00001, addY.Value / 100);
			setNumericSetting(limitMinX, (decimal)0.99, (decimal)1.01, (decimal)0.00001, limitMinX.Value / 100 + (decimal)1.0);
			setNumericSetting(limitMinY, (decimal)0.99, (decimal)1.01, (decimal)0.00001, limitMinY.Value / 100 + (decimal)1.0);
			setNumericSetting(limitMaxX, (decimal)0.99, (decimal)1.01, (decimal)0.00001, limitMaxX.Value / 100 + (decimal)1.0);
			setNumericSetting(limitMaxY, (decimal)0.99, (decimal)1.01, (decimal)0.00001, limitMaxY.Value / 100 + (decimal)1.0);

			DecimalPlaces = 7;
		}

		public int DecimalPlaces
		{
			set
			{
				digit = value;

				// Builds "0." followed by digit zeros, so 3 gives "0.000" and every grid cell
				// shows exactly three decimals.
				String format = "0.";
				for(int i = 0 ; i < digit ; i++) format += "0";

				gridView.Columns["XLO"].DefaultCellStyle.Format = format;
				gridView.Columns["XHI"].DefaultCellStyle.Format = format;
				gridView.Columns["YLO"].DefaultCellStyle.Format = format;
				gridView.Columns["YHI"].DefaultCellStyle.Format = format;
				gridView.Columns["XSC"].DefaultCellStyle.Format = format;
				gridView.Columns["YSC"].DefaultCellStyle.Format = format;

				centerX.DecimalPlaces = digit;
				centerY.DecimalPlaces = digit;
				addX.DecimalPlaces = digit;
				addY.DecimalPlaces = digit;
				limitMinX.DecimalPlaces = digit;
				limitMinY.DecimalPlaces = digit;
				limitMaxX.DecimalPlaces = digit;
				limitMaxY.DecimalPlaces = digit;
			}
		}

		/// <summary>
		/// ファイルからグループごとにスケーリング
		/// また、呼出側で指定した center を設定
		/// </summary>
		public void Load(String path, OblelorPointD center)
		{
			//グループスケールをファイルパスから取得(デフォルトのlimitRegion、center)
			FixScale align = new FixScale();
			// Values read from the file are replaced by the caller's center, and the setter below
			// then clamps it: a center of (1.5, 1.0) shows as (1.01, 1.0).
			align.Load(path);

			align.Center = center;

			//グループスケールをこのコントロールにセット
			this.FixScales = align;
		}

		/// <summary>
		/// 指定したファイルにグループスケールを保存します
		/// </summary>
		/// <param name="path"></param>
		public void Save(String path)
		{
			// Saves a FixScale rebuilt from the current rows and boxes, so unsaved grid edits that
			// are already committed are included.
			this.FixScales.Save(path);
		}


		/// <summary>
		/// 現在のグループスケールをFixScale型で取得、各グループをFixScale型でセット
		/// </summary>
		public FixScale FixScales
		{
			get
			{
				// A new object is built on each call, so changing the returned FixScale does not
				// change the control.
				FixScale align = new FixScale();
				for(int i = 0 ; i < scaleTab.Rows.Count ; i++)
				{
					//認識制御ファイル用データ
					DataRow rowBuf = scaleTab.Rows[i];
					// GroupNo, Region, FX and FY are parallel lists: entry i of each comes from
					// table row i in table order, and the setter reads them back by the same
					// index.
					align.GroupNo.Add((int)rowBuf["GNO"]);
					double xLow = (double)rowBuf["XLO"];
					double xHigh = (double)rowBuf["XHI"];
					double yLow = (double)rowBuf["YLO"];
					double yHigh = (double)rowBuf["YHI"];
					double fx = (double)rowBuf["XSC"];
					double fy = (double)rowBuf["YSC"];

					// OblelorRegionD takes its arguments as x low, y low, x high, y high, not in the
					// order the columns are stored.
					align.Region.Add(new OblelorRegionD(xLow, yLow, xHigh, yHigh));
					align.FX.Add(fx);
					align.FY.Add(fy);
				}
				double centerX = (double)this.centerX.Value;
				double centerY =(double)this.centerY.Value;
				double limitMinX = (double)this.limitMinX.Value;
				double limitMaxX = (double)this.limitMaxX.Value;
				double limitMinY = (double)this.limitMinY.Value;
				double limitMaxY = (double)this.limitMaxY.Value;
				double addX = (double)this.addX.Value;
				double addY = (double)this.addY.Value;

				align.LimitRegion.Min.X = limitMinX;
				align.LimitRegion.Min.Y = limitMinY;
				align.LimitRegion.Max.X = limitMaxX;
				align.LimitRegion.Max.Y = limitMaxY;
				align.ADDX = addX;
				align.ADDY = addY;

				//中心座標
				align.Center = new OblelorPointD(centerX, centerY);

				return align;
			}

			set
			{
				// A null value leaves the boxes and the rows unchanged.
				if(value == null) return;

				FixScale align = value;

				double centerX = align.Center.X;
				double centerY = align.Center.Y;
				double limitMinX = align.LimitRegion.Min.X;
				double limitMinY = align.LimitRegion.Min.Y;
				double limitMaxX = align.LimitRegion.Max.X;
				double limitMaxY = align.LimitRegion.Max.Y;
				double addX = align.ADDX;
				double addY = align.ADDY;

				// setNumericValue clamps rather than throws, so an addX of 0.05 from a file shows
				// as 0.01, and a later save writes the clamped value.
				setNumericValue(this.centerX, (decimal)centerX);
				setNumericValue(this.centerY, (decimal)centerY);
				setNumericValue(this.limitMinX, (decimal)limitMinX);
				setNumericValue(this.limitMinY, (decimal)limitMinY);
				setNumericValue(this.limitMaxX, (decimal)limitMaxX);
				setNumericValue(this.limitMaxY, (decimal)limitMaxY);
				setNumericValue(this.addX, (decimal)addX);
				setNumericValue(this.addY, (decimal)addY);

				//取得済みの行データをクリア
				scaleTab.Clear();

				// Region, FX and FY must have an entry for every index of GroupNo. Group numbers
				// are copied without the range and duplicate checks that grid edits get, so
				// AddCell throws later if a loaded number lies outside 0 to 999.
				for(int i = 0 ; i < align.GroupNo.Count ; i++)
				{
					DataRow rowBuf = scaleTab.NewRow();

					int groupNo = align.GroupNo[i];
					double xLow = align.Region[i].Min.X;
					double xHigh = align.Region[i].Max.X;
					double yLow = align.Region[i].Min.Y;
					double yHigh = align.Region[i].Max.Y;
					double fx = align.FX[i];
					double fy = align.FY[i];

					rowBuf["GNO"]= groupNo;
					rowBuf["XLO"]= xLow;
					rowBuf["XHI"]= xHigh;
					rowBuf["YLO"]= yLow;
					rowBuf["YHI"]= yHigh;
					rowBuf["XSC"]= fx;
					rowBuf["YSC"]= fy;

					scaleTab.Rows.Add(rowBuf);
				}
			}
		}

		public OblelorRegionD LimitRegion
		{
			get
			{
				return new OblelorRegionD((double)limitMinX.Value, (double)limitMinY.Value, (double)limitMaxX.Value, (double)limitMaxY.Value);
			}

			set
			{
				//渡されるOrcRegionD型にはMin,Maxにそれぞれ0が入っている可能性がある、その場合はスルー
				OblelorRegionD limitRegion = value;
				// An all-zero region leaves the boxes unchanged. Other values are assigned without
				// clamping, so each must lie within the boxes' 0.99 to 1.01 range.
				if(limitRegion.Min.X == 0 && limitRegion.Min.Y == 0 && limitRegion.Max.X == 0 && limitRegion.Max.Y == 0) return;

				limitMinX.Value = (decimal)limitRegion.Min.X;
				limitMinY.Value = (decimal)limitRegion.Min.Y;
				limitMaxX.Value = (decimal)limitRegion.Max.X;
				limitMaxY.Value = (decimal)limitRegion.Max.Y;
			}
		}

		//グリッドの編集可能、不可をセットするプロパティ
		public bool Editable
		{
			set
			{
				// Passing true also unlocks GNO, which the constructor makes read-only, and
				// changed group numbers are then checked in gridView_CellEndEdit. Until this
				// setter is used, GNO stays locked while the other columns and both buttons are
				// usable.
				if(value == true)
				{
					gridView.Columns["GNO"].ReadOnly = false;
					gridView.Columns["XLO"].ReadOnly = false;
					gridView.Columns["XHI"].ReadOnly = false;
					gridView.Columns["YLO"].ReadOnly = false;
					gridView.Columns["YHI"].ReadOnly = false;
					gridView.Columns["XSC"].ReadOnly = false;
					gridView.Columns["YSC"].ReadOnly = false;

					addButton.Enabled = true;
					deleteButton.Enabled = true;
				}
				else
				{
					gridView.Columns["GNO"].ReadOnly = true;
					gridView.Columns["XLO"].ReadOnly = true;
					gridView.Columns["XHI"].ReadOnly = true;
					gridView.Columns["YLO"].ReadOnly = true;
					gridView.Columns["YHI"].ReadOnly = true;
					gridView.Columns["XSC"].ReadOnly = true;
					gridView.Columns["YSC"].ReadOnly = true;

					addButton.Enabled = false;
					deleteButton.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Gives the new row the smallest group number in 0 to Count-1 that no row uses, or Count
		/// if none is free. With rows numbered 0, 1 and 3, Count is 3 and slot 2 is free, so the
		/// new row gets 2. With rows 0, 1 and 2 it gets 3.
		/// </summary>
		public void AddCell(OblelorPointD min, OblelorPointD max, OblelorPointD sc)
		{
			bool[] useFlag = new bool[MAX_ROWS];
			DataRow rowBuf;

			for(int i = 0 ; i < useFlag.Length ; i++) useFlag[i] = false;
			for(int i = 0 ; i < scaleTab.Rows.Count ; i++)
			{
				rowBuf = scaleTab.Rows[i];
				int groupNo = (int)rowBuf["GNO"];
				if(groupNo < 0 || MAX_ROWS <= groupNo) throw new Exception("Bad Group Scale No(" + groupNo + ")");
				useFlag[groupNo] = true;
			}

			// If the numbers are distinct and fill 0 to Count-1, Count itself cannot be in use.
			int newGroupNo = scaleTab.Rows.Count;				//追加番号初期値

			for(int i = 0 ; i < scaleTab.Rows.Count ; i++)
			{
				if(useFlag.Length <= i) throw new Exception("Group Scale No is Over " + MAX_ROWS);

				if(useFlag[i] == false)
				{
					if(i < newGroupNo) newGroupNo = i;
				}
			}

			rowBuf = scaleTab.NewRow();

			// The new row is appended at the end of the table whatever its number.
			rowBuf["GNO"]= newGroupNo;
			rowBuf["XLO"] = min.X;
			rowBuf["XHI"]= max.X;
			rowBuf["XSC"]= sc.X;
			rowBuf["YLO"]= min.Y;
			rowBuf["YHI"] = max.Y;
			rowBuf["YSC"]= sc.Y;

			scaleTab.Rows.Add(rowBuf);
		}

		public void ClearCells()
		{
			// Removing from the last index down keeps each remaining index valid while the
			// collection shrinks.
			for(int i = scaleTab.Rows.Count -1;0 <= i;i--)
			{
				scaleTab.Rows.Remove(scaleTab.Rows[i]);
			}
		}


		//数値指定のコントローラ設定
		private void setNumericSetting(NumericUpDown num, decimal min, decimal max, decimal inc, decimal val)
		{
			num.Minimum = min;
			num.Maximum = max;
			num.Increment = inc;
			num.Value = val;
		}

		private void setNumericValue(NumericUpDown num, decimal val)
		{
			// Pulls an out-of-range value to the nearest bound, so 1.2 in a box with Maximum 1.01
			// becomes 1.01.
			if(num.Minimum > val) val = num.Minimum;
			else if(num.Maximum < val)	val = num.Maximum;

			num.Value = val;
		}

		/// <summary>
		/// Returns the table row shown at the given grid row index.
		/// </summary>
		private DataRow tableRow(int gridRowIndex)
		{
			// The grid shows the table through its default view, so after sorting by a header a
			// grid row index no longer matches scaleTab.Rows. This maps the index through the
			// bound DataRowView instead.
			return ((DataRowView)gridView.Rows[gridRowIndex].DataBoundItem).Row;
		}

		private void gridView_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
		{
			DataRow rowBuf = tableRow(e.RowIndex);
			// GNO is the only Int32 column, so group numbers are saved in cellEditInt and every
			// other column in cellEditDouble.
			if(rowBuf[e.ColumnIndex].GetType() == System.Type.GetType("System.Int32"))
			{
				cellEditInt = (int)rowBuf[e.ColumnIndex];
			}
			else
			{
				cellEditDouble = (double)rowBuf[e.ColumnIndex];
			}
		}

		private void gridView_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			DataRow rowBuf = tableRow(e.RowIndex);
			// A cleared cell is stored as null, and the value saved at edit start is written back.
			if(rowBuf.IsNull(e.ColumnIndex) == true)
			{
				if(scaleTab.Columns[e.ColumnIndex].DataType == System.Type.GetType("System.Int32"))
				{
					rowBuf[e.ColumnIndex] = 0;
					rowBuf[e.ColumnIndex] = cellEditInt;
				}
				else
				{
					rowBuf[e.ColumnIndex] = 0.0;
					rowBuf[e.ColumnIndex] = cellEditDouble;
				}
				return;
			}

			// The grid column index is used as the table column index, which holds because the
			// grid columns were generated in table order.
			if(rowBuf[e.ColumnIndex].GetType() == System.Type.GetType("System.Int32"))
			{
				int val = (int)rowBuf[e.ColumnIndex];

				if(val < 0 || MAX_ROWS <= val) 
				{
					rowBuf[e.ColumnIndex] = cellEditInt;
					return;
				}

				// A number already used by another row is rejected. If rows are 0, 1 and 2 and row
				// 2 is changed to 1, it reverts to 2.
				for(int i = 0 ; i < scaleTab.Rows.Count ; i++)
				{
					if(scaleTab.Rows[i] != rowBuf && val == (int)scaleTab.Rows[i]["GNO"])
					{
						rowBuf[e.ColumnIndex] = cellEditInt;
						break;
					}
				}
			}
			else
			{
				double val = (double)rowBuf[e.ColumnIndex];

				// Bounds and scale factors all use 0.9 to 1.1 here, a wider range than the boxes'
				// 0.99 to 1.01. Entering 1.2 in XSC puts back the saved value.
				if((e.ColumnIndex == 1 && (val < 0.9 || 1.1 < val)) || (e.ColumnIndex == 2 && (val < 0.9 || 1.1 < val)) ||
					(e.ColumnIndex == 3 && (val < 0.9 || 1.1 < val)) || (e.ColumnIndex == 4 && (val < 0.9 || 1.1 < val)) ||
					(e.ColumnIndex == 5 && (val < 0.9 || 1.1 < val)) || (e.ColumnIndex == 6 && (val < 0.9 || 1.1 < val)))
				{
					rowBuf[e.ColumnIndex] = cellEditDouble;
				}
			}
		}

		private void gridView_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
		{
			int rowIndex = e.RowIndex;
			int columnIndex = e.ColumnIndex;
			DataRow rowBuf = tableRow(rowIndex);

			// A DataError is raised when typed text cannot be converted, for example letters in a
			// number cell. The row still holds its old value, so its type selects which saved
			// value to write back. Handling the event also stops the grid's default error dialog.
			if(rowBuf[columnIndex].GetType() == System.Type.GetType("System.Int32"))
			{
				rowBuf[columnIndex] = cellEditInt;
			}
			else
			{
				rowBuf[columnIndex] = cellEditDouble;
			}
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			// The limit boxes give the new row's bounds and the center boxes give its x and y
			// scale factors.
			AddCell(
				new OblelorPointD((double)limitMinX.Value, (double)limitMinY.Value), 
				new OblelorPointD((double)limitMaxX.Value, (double)limitMaxY.Value),
				new OblelorPointD((double)centerX.Value, (double)centerY.Value));
		}

		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			DataGridViewSelectedRowCollection rowBuf = gridView.SelectedRows;

			for(int i = 0 ; i < rowBuf.Count ; i++)
			{
				// Each selected grid row is mapped to its table row through tableRow, so deletion
				// is correct even when the grid is sorted.
				scaleTab.Rows.Remove(tableRow(rowBuf[i].Index));
			}
		}


		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the designer container; the base call handles the
			// child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。 
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gridView = new System.Windows.Forms.DataGridView();
			this.addButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.limitMinX = new System.Windows.Forms.NumericUpDown();
			this.limitMinY = new System.Windows.Forms.NumericUpDown();
			this.limitMaxX = new System.Windows.Forms.NumericUpDown();
			this.limitMaxY = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.addX = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.addY = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.centerX = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.centerY = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMinX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMinY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMaxX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMaxY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addX)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.addY)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.centerX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.centerY)).BeginInit();
			this.SuspendLayout();
			// 
			// gridView
			// 
			this.gridView.AllowUserToAddRows = false;
			this.gridView.AllowUserToDeleteRows = false;
			this.gridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridView.DefaultCellStyle = dataGridViewCellStyle3;
			this.gridView.Location = new System.Drawing.Point(0, 0);
			this.gridView.Name = "gridView";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.gridView.RowTemplate.Height = 21;
			this.gridView.Size = new System.Drawing.Size(550, 193);
			this.gridView.TabIndex = 0;
			this.gridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);
			this.gridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEndEdit);
			this.gridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridView_DataError);
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.addButton.Location = new System.Drawing.Point(8, 19);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(80, 25);
			this.addButton.TabIndex = 2;
			this.addButton.Text = "Add Cell";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.deleteButton.Location = new System.Drawing.Point(8, 49);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(80, 26);
			this.deleteButton.TabIndex = 3;
			this.deleteButton.Text = "Delete Cells";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// limitMinX
			// 
			this.limitMinX.Location = new System.Drawing.Point(190, 20);
			this.limitMinX.Name = "limitMinX";
			this.limitMinX.Size = new System.Drawing.Size(100, 19);
			this.limitMinX.TabIndex = 4;
			// 
			// limitMinY
			// 
			this.limitMinY.Location = new System.Drawing.Point(296, 20);
			this.limitMinY.Name = "limitMinY";
			this.limitMinY.Size = new System.Drawing.Size(100, 19);
			this.limitMinY.TabIndex = 5;
			// 
			// limitMaxX
			// 
			this.limitMaxX.Location = new System.Drawing.Point(190, 48);
			this.limitMaxX.Name = "limitMaxX";
			this.limitMaxX.Size = new System.Drawing.Size(100, 19);
			this.limitMaxX.TabIndex = 6;
			// 
			// limitMaxY
			// 
			this.limitMaxY.Location = new System.Drawing.Point(296, 48);
			this.limitMaxY.Name = "limitMaxY";
			this.limitMaxY.Size = new System.Drawing.Size(100, 19);
			this.limitMaxY.TabIndex = 7;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "Limit Min";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 12);
			this.label2.TabIndex = 9;
			this.label2.Text = "Limit Max";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// addX
			// 
			this.addX.Location = new System.Drawing.Point(190, 52);
			this.addX.Name = "addX";
			this.addX.Size = new System.Drawing.Size(100, 19);
			this.addX.TabIndex = 10;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.limitMaxX);
			this.groupBox1.Controls.Add(this.limitMaxY);
			this.groupBox1.Controls.Add(this.limitMinY);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.limitMinX);
			this.groupBox1.Location = new System.Drawing.Point(109, 291);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(425, 83);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Group Scale Limit";
			// 
			// addY
			// 
			this.addY.Location = new System.Drawing.Point(296, 52);
			this.addY.Name = "addY";
			this.addY.Size = new System.Drawing.Size(100, 19);
			this.addY.TabIndex = 12;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox3.Controls.Add(this.addButton);
			this.groupBox3.Controls.Add(this.deleteButton);
			this.groupBox3.Location = new System.Drawing.Point(5, 202);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(98, 83);
			this.groupBox3.TabIndex = 10;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Cells";
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox4.Controls.Add(this.centerX);
			this.groupBox4.Controls.Add(this.addY);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.addX);
			this.groupBox4.Controls.Add(this.centerY);
			this.groupBox4.Location = new System.Drawing.Point(109, 199);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(425, 86);
			this.groupBox4.TabIndex = 15;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Scale Method";
			// 
			// centerX
			// 
			this.centerX.DecimalPlaces = 7;
			this.centerX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            458752});
			this.centerX.Location = new System.Drawing.Point(190, 24);
			this.centerX.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.centerX.Name = "centerX";
			this.centerX.Size = new System.Drawing.Size(100, 19);
			this.centerX.TabIndex = 11;
			this.centerX.Value = new decimal(new int[] {
            1,
            0,
            0,
            327680});
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(95, 12);
			this.label5.TabIndex = 14;
			this.label5.Text = "Scale Adjustment";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(69, 12);
			this.label6.TabIndex = 13;
			this.label6.Text = "Scale Offset";
			// 
			// centerY
			// 
			this.centerY.DecimalPlaces = 7;
			this.centerY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            458752});
			this.centerY.Location = new System.Drawing.Point(296, 24);
			this.centerY.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.centerY.Name = "centerY";
			this.centerY.Size = new System.Drawing.Size(100, 19);
			this.centerY.TabIndex = 12;
			this.centerY.Value = new decimal(new int[] {
            1,
            0,
            0,
            327680});
			// 
			// GroupScaleEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gridView);
			this.Name = "GroupScaleEdit";
			this.Size = new System.Drawing.Size(550, 379);
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMinX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMinY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMaxX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitMaxY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addX)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.addY)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.centerX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.centerY)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
