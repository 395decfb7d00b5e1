/*
 * Shows a grid of up to 8 rows by 12 columns of MarkDisplay cells in a TableLayoutPanel, and lets
 * the user edit one cell's results in a shared MarkDisplayForm. SetCount builds the grid and must
 * run before the per-cell setters, Clear, Results or CreateBitmap, because those index the display
 * array that SetCount fills. Double-clicking a cell copies its image, shapes, results and times
 * into the editor and records the cell's row and column. When the editor closes with its Updated
 * flag set, those saved indices select the cell that receives the edited results and shapes.
 * CreateBitmap tiles every cell's rendered contents into one image.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Oblelor.McLibs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// MarkDisplay を行、および列に並べて表示するためのコントロール
    /// </summary>
    /// <remarks>
    /// 左上から { (0, 0) ... (0, 11) ... (7, 11) }(行は8つが最大)で表示
    /// 行、列のサイズは自動調整
    /// </remarks>
    public class MarkDisplayMatrix : UserControl
    {
        #region Definition

        /// <summary>行の最大値</summary>
        private const int MAX_ROWS = 8;
        /// <summary>列の最大値</summary>
        private const int MAX_COLUMNS = 12;

        #endregion Definition

        #region public method

        /// <summary>コンストラクタ</summary>
        public MarkDisplayMatrix()
        {
            // Creates layoutPanel, which SetCount later rebuilds, so it has to run before any
            // other member touches the panel.
            InitializeComponent();
            // A single editor form is shared by all cells, so one Closing handler writes edits
            // back to whichever cell opened it.
            markEdit.Closing += new EventHandler(dispForm_Closing);
        }

        /// <summary>ウィンドウを編集可能にするか</summary>
        public bool EditEnable
        {
            set
            {
                // Write-only: the value is only forwarded to the shared editor form.
                markEdit.EditEnable = value;
            }
        }

        /// <summary>画像の取得</summary>
        /// <returns>
        /// 保持している全てのMarkDisplay の画像を 分割して表示した場合の状態で取得
        /// </returns>
        public Bitmap CreateBitmap()
        {
            // サイズの取得
            int width = display[0, 0].Width;
            // Cell (0, 0) sets the tile size for every cell, so SetCount must already have run
            // with nonzero counts. For example, 100×80 cells in a 2×3 grid give a 300×160 bitmap.
            int height = display[0, 0].Height;

            // 新規の Bitmap 作成
            Bitmap bitmap = new Bitmap(width * columnCount, height * rowCount);

            // Graphics オブジェクトの設定
            Graphics g = Graphics.FromImage(bitmap);
            // DrawImage scales each cell's contents to fit its tile, so this mode controls the
            // resampling quality.
            g.InterpolationMode = InterpolationMode.High;

            // MarkDisplay の画像の取得・転写
            // 全てに対して行う
            for (int r = 0; r < rowCount; ++r)
            {
                for (int c = 0; c < columnCount; ++c)
                {
                    // Cells inside the current counts are always allocated by SetCount; this check
                    // only covers cells that have never been created.
                    if (display[r, c] != null)
                    {
                        // If one cell fails to render, its tile stays blank and the remaining
                        // cells are still drawn.
                        try
                        {
                            // 画像の取得
                            Bitmap cBitmap = display[r, c].CreateContents();

                            // Bitmap への転写
                            g.DrawImage(cBitmap, width * c, height * r, width, height);
                        }
                        catch
                        {
                            // 正常に動作しない時は無視する
                        }
                    }
                }
            }

            // The caller receives the new bitmap and is responsible for it.
            return bitmap;
        }

        /// <summary>行、列の数を設定</summary>
        /// <param name="rows">行</param>
        /// <param name="columns">列</param>
        /// <remarks>行、列の両方が0の場合、または現在と同じ場合は Clear() でページを消去する</remarks>
        public void SetCount(int rows, int columns)
        {
            // 限界値に設定
            if (MAX_ROWS < rows) rows = MAX_ROWS;
            // Sizes are clamped before the comparison below. SetCount(10, 20) becomes 8×12, and it
            // only clears if the grid is already 8×12.
            if (MAX_COLUMNS < columns) columns = MAX_COLUMNS;

            // 画像、状態を消去して終了（編集用途を意図）
            if ((rows == 0 && columns == 0)
                || ((rows == rowCount) && (columns == columnCount)))
            {
                // Both zero, or a size equal to the current one, clears images and results and
                // leaves the layout and cells unchanged.
                Clear();
                GC.Collect();
                return;
            }
            // Negative counts, or one count zero with the other nonzero, reach this point. For
            // example, (0, 3) throws here.
            if (rows <= 0) throw new Exception("Bad Row Count(row = " + rows + ")");
            if (columns <= 0) throw new Exception("Bad Column Count(column = " + columns + ")");

            // 消去していないものを消去（無いと思うが…）
            for (int r = 0; r < MAX_ROWS; ++r)
            {
                for (int c = 0; c < MAX_COLUMNS; ++c)
                {
                    // Every allocated cell is cleared, including cells outside the new size that
                    // stay in the array but are no longer placed in the panel.
                    if (display[r, c] != null) display[r, c].ClearImage();
                }
            }

            // countの保存
            rowCount = rows;
            // The counts are stored first because the style, allocation and placement loops below
            // all depend on them.
            columnCount = columns;

            // 行、列の再設定
            layoutPanel.Visible = false;
            // Old styles and child controls are removed so the new counts fully define the table.
            layoutPanel.ColumnStyles.Clear();
            layoutPanel.RowStyles.Clear();
            layoutPanel.Controls.Clear();
            // column
            layoutPanel.ColumnCount = columnCount;
            // This is integer division: 12 columns give 8 each and 7 columns give 14 each. All
            // columns still get equal values.
            float percent = 100 / columnCount;
            for (int i = 0; i < columnCount; ++i)
            {
                layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, percent));
            }

            // row
            layoutPanel.RowCount = rowCount;
            // Same integer division for rows: 8 rows give 12 each and 3 rows give 33 each.
            percent = 100 / rowCount;
            for (int i = 0; i < rowCount; ++i)
            {
                layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, percent));
            }

            // 表示用構造体の確保
            for (int r = 0; r < rowCount; ++r)
            {
                for (int c = 0; c < columnCount; ++c)
                {
                    // 確保
                    if (display[r, c] == null)
                    {
                        // 新規確保
                        display[r, c] = new MarkDisplay();
                        // AutoFit and the double-click handler are set only when a cell is
                        // created. Reused cells keep their handler, so it is never attached twice.
                        display[r, c].AutoFit = true;
                        display[r, c].DoubleClick += new EventHandler(MarkDisplayMatrix_DoubleClick);
                    }
                    else
                    {
                        // 画像などの消去
                        display[r, c].ClearImage();
                    }

                    // 初期化 
                    display[r, c].Dock = DockStyle.Fill;
                    display[r, c].Image = null;
                    display[r, c].MouseMode = CogDisplayMouseModeConstants.Pointer;
                    display[r, c].Name = "markDisplay1";
                    display[r, c].TabIndex = 0;
                    display[r, c].ScrollBarEnable = false;
                    display[r, c].Margin = new Padding(1);
                }
            }

            // テーブルに追加
            for (int r = 0; r < rowCount; ++r)
            {
                for (int c = 0; c < columnCount; ++c)
                {
                    // The overload takes column before row.
                    layoutPanel.Controls.Add(display[r, c], c, r);
                }
            }
            // The panel is shown again only after every cell has been placed.
            layoutPanel.Visible = true;
            GC.Collect();
        }

        /// <summary>スケールの限界値を再設定</summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="limit">限界値</param>
        public void SetScaleLimit(int row, int col, OblelorRangeD limit)
        {
            // Indices wrap by the maximum size, not the current counts. Row 9, column 13 addresses
            // cell (1, 1).
            display[row % MAX_ROWS, col % MAX_COLUMNS].ScaleLimit = limit;
        }

        /// <summary>設定されている評価値の限界値を再設定</summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="limit">限界値</param>
        public void SetScoreLimit(int row, int col, OblelorRangeD limit)
        {
            display[row % MAX_ROWS, col % MAX_COLUMNS].ScoreLimit = limit;
        }

        /// <summary>モデルのサイズを設定</summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="size">モデルのサイズ</param>
        public void SetModelSize(int row, int col, OblelorRectD size)
        {
            display[row % MAX_ROWS, col % MAX_COLUMNS].ModelSize = new OblelorRectD(size);
        }

        /// <summary>設定されている取得時間を設定</summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="time">撮影完了までの時間</param>
        public void SetCaptureTime(int row, int col, double time)
        {
            display[row % MAX_ROWS, col % MAX_COLUMNS].CaptureTime = time;
        }

        /// <summary>設定されている検索時間を設定</summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="time">検索時間</param>
        public void SetSearchTime(int row, int col, double time)
        {
            display[row % MAX_ROWS, col % MAX_COLUMNS].SearchTime = time;
        }

        /// <summary>画像を表示</summary>
        /// <param name="row">行位置（添え字）</param>
        /// <param name="col">列位置（添え字）</param>
        /// <param name="image">画像</param>
        /// <param name="records">VPP の 図形描画処理メタファイル</param>
        /// <param name="shapes">マークの形状</param>
        /// <param name="marks">検索マークの結果</param>
        public void SetResults(int row, int col, ICogImage image, List<ICogRecord> records, MarkShapes shapes, MarkResults marks)
        {
            // 結果などの消去
            display[row % MAX_ROWS, col % MAX_COLUMNS].ClearResults();

            // 表示
            display[row % MAX_ROWS, col % MAX_COLUMNS].Image = image;

            // 結果の形状と結果の結合
            display[row % MAX_ROWS, col % MAX_COLUMNS].Shapes = shapes;
            // Image and shapes are set before the results are added, and drawing runs last with
            // Merge alignment.
            display[row % MAX_ROWS, col % MAX_COLUMNS].AddResult(marks, records);

            // 描画
            display[row % MAX_ROWS, col % MAX_COLUMNS].DisplayResults(KindAlignShape.Merge);
        }

        /// <summary>手動で設定された円の結果</summary>
        /// <return>結果の配列</return>
        public MarkResults[,] Results
        {
            get
            {
                // Returns a new array sized to the current counts. Every entry is a MarkResults,
                // which is empty when the cell has no manual circle results.
                MarkResults[,] results = new MarkResults[rowCount, columnCount];
                for (int r = 0; r < rowCount; ++r)
                {
                    for (int c = 0; c < columnCount; ++c)
                    {
                        results[r, c] = new MarkResults();
                        for (int cnt = 0; cnt < display[r, c].Results.Count; ++cnt)
                        {
                            if (display[r, c].Results[cnt].Type == MarkResult.AlignType.ManualCircleCaliper
                                || display[r, c].Results[cnt].Type == MarkResult.AlignType.ManualCircle)
                            {
                                // Only ManualCircleCaliper and ManualCircle results are kept, each
                                // built through the MarkResult constructor from the cell's entry.
                                results[r, c].Add(new MarkResult(display[r, c].Results[cnt]));
                            }
                        }
                    }
                }
                return results;
            }
        }

        /// <summary>画像などを削除</summary>
        public void Clear()
        {
            // Only cells inside the current counts are cleared. Before the first SetCount both
            // counts are 0, so nothing happens.
            for (int r = 0; r < rowCount; ++r)
            {
                for (int c = 0; c < columnCount; ++c)
                {
                    display[r, c].ClearImage();
                    display[r, c].ClearResults();
                }
            }
        }

        /// <summary>画像を削除</summary>
        /// <param name="row">行位置（添え字）</param>
        /// <param name="col">列位置（添え字）</param>
        public void ClearImage(int row, int col)
        {
            // Unlike the setters, these indices are not wrapped. A row of 8 or more, or a column
            // of 12 or more, throws IndexOutOfRangeException.
            display[row, col].ClearImage();
        }
        #endregion public method

        #region private method

        /// <summary>ダブルクリックイベント</summary>
        private void MarkDisplayMatrix_DoubleClick(object sender, EventArgs e)
        {
            // senderが誰か確認
            MarkDisplay ctrl = (MarkDisplay)sender;
            // Finds the sender's grid position and stores it in the editor, where dispForm_Closing
            // reads it back to choose the target cell.
            for (int r = 0; r < rowCount; ++r)
            {
                for (int c = 0; c < columnCount; ++c)
                {
                    if (sender.Equals(display[r, c]))
                    {
                        // 行位置と列位置を保存
                        markEdit.RowNo = r;
                        markEdit.ColumnNo = c;

                        // 画像最大サイズの設定
                        markEdit.SetModelSize(display[r, c].ModelSize);

                        // ウィンドウタイトルに保存
                        markEdit.Text = "Mark Editor(Row = " + r + ", Column = " + c + ")";
                    }
                }
            }

            // 画像の転写
            if (ctrl.Image != null)
            {
                // The image is copied only when the cell has one; otherwise the editor keeps
                // whatever image it already held.
                markEdit.Image = ctrl.Image;
            }

            // 結果の転写
            markEdit.SetResults(ctrl.Shapes, ctrl.Results);

            // 計測時間の転写
            markEdit.CaptureTime = ctrl.CaptureTime;
            // Times, shapes and results are copied on every double-click, so the editor always
            // reflects the clicked cell.
            markEdit.SearchTime = ctrl.SearchTime;

            // 編集用フォームを表示する
            if (!markEdit.Visible) markEdit.Show();
            else markEdit.BringToFront();
        }

        /// <summary>画像、情報表示ウィンドウが消える時のイベント</summary>
        private void dispForm_Closing(object sender, EventArgs e)
        {
            // 更新するか
            if (markEdit.Updated)
            {
                // These are the indices stored at double-click time, so the edit returns to the
                // cell that opened the editor.
                int r = markEdit.RowNo;
                int c = markEdit.ColumnNo;
                display[r, c].ClearResults();
                // Old results are cleared first, then the editor's full result and shape sets
                // replace them, and the cell is redrawn with fitting.
                display[r, c].Results = markEdit.AllResults;
                display[r, c].Shapes = markEdit.AllShapes;
                display[r, c].DisplayResultsWithFit();
            }
        }
        #endregion private method

        #region Dispose

        /// <summary> 使用されているリソースに後処理を実行します。 </summary>
        protected override void Dispose(bool disposing)
        {
            // components is left null in this class, so in practice only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();

            // layoutPanel
            this.layoutPanel.ColumnCount = 1;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 1;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 344F));
            this.layoutPanel.Size = new System.Drawing.Size(353, 344);
            this.layoutPanel.TabIndex = 0;

            // MarkDisplayMatrix
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutPanel);
            this.Name = "MarkDisplayMatrix";
            this.Size = new System.Drawing.Size(353, 344);
            this.ResumeLayout(false);
        }

        #region メンバ変数

        /// <summary>レイアウト用</summary>
        private TableLayoutPanel layoutPanel;

        #endregion メンバ変数

        #endregion Windows フォーム デザイナで生成されたコード

        #endregion Dispose

        #region メンバ変数

        /// <summary>表示用</summary>
        private int rowCount = 0;
        /// <summary>表示用</summary>
        private int columnCount = 0;
        /// <summary>表示用のディスプレイ</summary>
        private MarkDisplay[,] display = new MarkDisplay[MAX_ROWS, MAX_COLUMNS];
        /// <summary>拡大表示用のフォーム</summary>
        private MarkDisplayForm markEdit = new MarkDisplayForm();

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion メンバ変数
    }
}
