/*
 * Lets the user build the scale bands of a FixScale for one axis at a time and shows both axes in
 * two grids. The X and Y grids are bound to DataTables that mirror the lists LX, HX, FX and LY,
 * HY, FY of the assigned FixScale, in the Low, High and Fix columns. Length spinners and scale
 * spinners are kept in step through ValueChanged handlers, with scale equal to length divided by
 * the base length. The Update button rebuilds the lists of the chosen axis and its table together,
 * and UpdateView copies the lists of both axes back into the tables. Both do nothing until
 * FixScale is assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Oblelor.Alignment
{
    /// <summary>
    /// 固定倍率编辑用户控件
    /// </summary>
    public partial class FixScaleEdit : UserControl
    {
        /// <summary>
        /// X轴方向标尺的数据表
        /// </summary>
        public DataTable xScaleTab = new DataTable("scaleX");
        /// <summary>
        /// Y轴方向标尺的数据表
        /// </summary>
        public DataTable yScaleTab = new DataTable("scaleY");
        /// <summary>
        /// 窗口的数据区
        /// </summary>
        public FixScale FixScale = null;

        /// <summary>
        /// 初始化控件
        /// </summary>
        public FixScaleEdit()
        {
            // The grids and spinners are created here, so this must run before any column setup or
            // value use below.
            InitializeComponent();

            //设定X轴方向标尺的数据表
            xScaleTab.Columns.Add("No", typeof(int));
            xScaleTab.Columns.Add("Low", typeof(double));
            xScaleTab.Columns.Add("High", typeof(double));
            xScaleTab.Columns.Add("Fix", typeof(double));
            xScaleGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            xScaleGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            xScaleGridView.DataSource = xScaleTab;
            // Grid columns by these names exist only once DataSource is set, because the grid
            // generates them from the table's columns.
            xScaleGridView.Columns["Low"].DefaultCellStyle.Format = "0.00000000";
            xScaleGridView.Columns["High"].DefaultCellStyle.Format = "0.00000000";
            xScaleGridView.Columns["Fix"].DefaultCellStyle.Format = "0.00000000";

            //设定Y轴方向标尺的数据表
            yScaleTab.Columns.Add("No", typeof(int));
            yScaleTab.Columns.Add("Low", typeof(double));
            yScaleTab.Columns.Add("High", typeof(double));
            yScaleTab.Columns.Add("Fix", typeof(double));
            yScaleGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            yScaleGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            yScaleGridView.DataSource = yScaleTab;
            yScaleGridView.Columns["Low"].DefaultCellStyle.Format = "0.00000000";
            yScaleGridView.Columns["High"].DefaultCellStyle.Format = "0.00000000";
            yScaleGridView.Columns["Fix"].DefaultCellStyle.Format = "0.00000000";

            //初始化
            minScale.Value = minLength.Value / baseLength.Value;
            maxScale.Value = maxLength.Value / baseLength.Value;
            incScale.Value = incLength.Value / baseLength.Value;
            // Index 1 is "Middle", which places each Fix value half an increment above its band's
            // low edge.
            fixScaleCombo.SelectedIndex = 1;

            //背景色初始
            xScaleGridView.BackgroundColor = Color.DarkBlue;
            yScaleGridView.BackgroundColor = Color.Gray;

            //打开数据有效事件确认
            enableValueChangedEvent();
        }

        /// <summary>
        /// 数据变动时，刷新视图
        /// </summary>
        public void UpdateView()
        {
            if (FixScale == null) return;
            //刷新X轴方向标尺的数据表
            xScaleTab.Rows.Clear();
            // The row count follows FX, and LX and HX are read with the same index.
            for (int i = 0; i < FixScale.FX.Count; ++i)
            {
                DataRow r = xScaleTab.NewRow();
                r[0] = i + 1;
                r[1] = FixScale.LX[i];
                r[2] = FixScale.HX[i];
                r[3] = FixScale.FX[i];
                xScaleTab.Rows.Add(r);
            }

            //刷新Y轴方向标尺的数据表
            yScaleTab.Rows.Clear();
            for (int i = 0; i < FixScale.FY.Count; ++i)
            {
                DataRow r = yScaleTab.NewRow();
                r[0] = i + 1;
                r[1] = FixScale.LY[i];
                r[2] = FixScale.HY[i];
                r[3] = FixScale.FY[i];
                yScaleTab.Rows.Add(r);
            }
        }

        /// <summary>
        /// 有效数据变动使能确认
        /// </summary>
        void enableValueChangedEvent()
        {
            // Setting Value raises ValueChanged only when the value differs, so the length and
            // scale handlers setting each other stop once the values settle.
            baseLength.ValueChanged += new EventHandler(length_ValueChanged);
            minLength.ValueChanged += new EventHandler(length_ValueChanged);
            maxLength.ValueChanged += new EventHandler(length_ValueChanged);
            incLength.ValueChanged += new EventHandler(length_ValueChanged);
            minScale.ValueChanged += new EventHandler(scale_ValueChanged);
            maxScale.ValueChanged += new EventHandler(scale_ValueChanged);
            incScale.ValueChanged += new EventHandler(scale_ValueChanged);
        }

        /// <summary>
        /// 长度变动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void length_ValueChanged(object sender, EventArgs e)
        {
            // Base length has a minimum of 100, so this division never divides by zero.
            minScale.Value = minLength.Value / baseLength.Value;
            maxScale.Value = maxLength.Value / baseLength.Value;
            incScale.Value = incLength.Value / baseLength.Value;
        }

        /// <summary>
        /// 标尺变动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void scale_ValueChanged(object sender, EventArgs e)
        {
            // Results must lie within the length spinners' range of 100 to 630, or setting Value
            // throws. Increment length is not recomputed here.
            minLength.Value = baseLength.Value * minScale.Value;
            maxLength.Value = baseLength.Value * maxScale.Value;
        }

        /// <summary>
        /// 参数更新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateButton_Click(object sender, EventArgs e)
        {
            if (FixScale == null) return;
            //采集用户设定的数据
            DataTable tab; List<double> L, H, F;
            if (selScaleX.Checked)
            {
                tab = xScaleTab;
                L = FixScale.LX;
                H = FixScale.HX;
                F = FixScale.FX;
            }
            else
            {
                tab = yScaleTab;
                L = FixScale.LY;
                H = FixScale.HY;
                F = FixScale.FY;
            }

            // The chosen axis's lists and table are emptied first, so a new run replaces the old
            // bands.
            L.Clear();
            H.Clear();
            F.Clear();
            tab.Clear();
            // Band edges are computed in decimal and only cast to double when stored.
            decimal min = minScale.Value, max = maxScale.Value, inc = incScale.Value, number;
            // Index 0 puts Fix at the low edge, index 1 in the middle, and any other index,
            // including -1 for no selection, at the high edge.
            switch (fixScaleCombo.SelectedIndex)
            {
                case 0:
                    number = 0;
                    break;
                case 1:
                    number = inc / 2;
                    break;
                default:
                    number = inc;
                    break;
            }
            // A zero increment would loop forever; returning here leaves the axis with no bands.
            if (inc <= 0) return;
            for (int i = 0; ; ++i)
            {
                // With min 0.998, max 1.002 and increment 0.001, bands are built for i from 0 to
                // 3. At i = 4 the low edge reaches 1.002 and the loop ends. With Middle mode the
                // first Fix is 0.9985.
                if (max <= min + inc * i)
                {
                    break;
                }
                else
                {
                    L.Add((double)(min + inc * i));
                    H.Add((double)(min + inc * (i + 1)));
                    F.Add((double)(min + inc * i + number));
                    DataRow r = tab.NewRow();
                    r[0] = i + 1;
                    // Row i is read back from the lists, which line up with i because they were
                    // cleared above.
                    r[1] = L[i];
                    r[2] = H[i];
                    r[3] = F[i];
                    tab.Rows.Add(r);
                }
            }
        }

        /// <summary>
        /// X轴方向的标尺编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selScaleX_CheckedChanged(object sender, EventArgs e)
        {
            // The selected axis's grid is shaded dark blue and the other grey.
            if (selScaleX.Checked)
            {
                xScaleGridView.BackgroundColor = Color.FromArgb(9, 9, 99);
                yScaleGridView.BackgroundColor = Color.Gray;
            }
            else
            {
                xScaleGridView.BackgroundColor = Color.Gray;
                yScaleGridView.BackgroundColor = Color.FromArgb(9, 9, 99);
            }
        }
    }
}
