/*
 * Fills the pair grid and the OVF grid of the job window from the pair files of a product folder.
 * readPairRows reads every pair file into one PairRowInfo per pair and takes the recipe names and
 * the barcode from each face's report. setPairInfo2Grid shows those rows, filtered by barcode, and
 * can pick a pair by keywords. SetOvfData2Grid shows one row per face data file and marks the rows
 * chosen by selectedOvfIndex. A null product name reuses selectedProductName, and the pair grid
 * refreshes the OVF grid when ovfSelectMode is on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Oblelor.McLibs;

namespace Oblelor.JobInfoLib
{
    /// <summary>
    /// ペアグリッド・OVFグリッドへの表示
    /// </summary>
    public partial class JobWinControl
    {
        /// <summary>
        /// ペアグリッド・OVFグリッドの1行分（ペアファイルの1ペアの片面）
        /// </summary>
        private class PairRowInfo
        {
            public string PairFile;         // ペアファイル名（拡張子なし）
            public int PairNo;              // ペア番号（1～）
            public PairingParameter Param;  // ペア情報
            /// <summary>
            /// Index 0 is the top face and index 1 the bottom face. A face without a usable report
            /// keeps an empty name.
            /// </summary>
            public string[] Recipe = new string[2] { string.Empty, string.Empty };
            /// <summary>
            /// The barcode comes from the first face whose report has one, so the top face wins.
            /// </summary>
            public string Barcode = string.Empty;
        }

        #region pair grid
        /// <summary>
        /// 製品の Info フォルダのペアファイルをすべて読み、ペアごとに1行をペアグリッドに表示します。
        /// prdname は製品フォルダのフルパス、null は選択中の製品、空文字はグリッドのクリアです。
        /// </summary>
        public bool SetPairInfo2Grid(string prdname)
        {
            return setPairInfo2Grid(prdname, null);
        }

        /// <summary>
        /// SetPairInfo2Grid(string) に加えて、キーワードをすべて含むペア（ペアファイル名かデータ名）を探し、
        /// 選択ペアにします。一致したペアがなければ layerNoPairSelection4Ecs は -1 のまま、
        /// 複数一致したときは dupLayerNoPairSelection4Ecs が true になります。
        /// </summary>
        public bool SetPairInfo2Grid(string prdname, List<string> pairSelKeyword)
        {
            return setPairInfo2Grid(prdname, pairSelKeyword);
        }

        private bool setPairInfo2Grid(string prdname, List<string> pairSelKeyword)
        {
            if (prdname == null)
            {
                prdname = selectedProductName;
            }

            pairGridView.SuspendLayout();
            // The rows are cleared before the empty-name check, which is how an empty name clears
            // the grid.
            pairGridView.Rows.Clear();

            if (string.IsNullOrEmpty(prdname))
            {
                pairGridView.ResumeLayout();
                return false;
            }
            // 製品名だけ（SelectJobName で入力されたジョブ名）は検索ベースディレクトリの製品フォルダとする
            if (!Path.IsPathRooted(prdname))
            {
                // For example, "PRD01" becomes baseDir + separator + "PRD01". The full path is
                // then kept as selectedProductName.
                prdname = baseDir + Path.DirectorySeparatorChar + prdname;
            }
            selectedProductName = prdname;

            // BKC（バーコード）フィルタ：'*' は英数字1文字
            Regex bkcFilter = null;
            string bkcText = filterTextBoxArray[1] != null ? filterTextBoxArray[1].Text.Trim() : string.Empty;
            if (bkcSearchEnabled && bkcText.Length > 0)
            {
                // The text is rewritten in place by CreateRegexPattern and then compiled
                // case-insensitively. With an empty box, or with bkcSearchEnabled off, every pair
                // is shown.
                CreateRegexPattern(ref bkcText);
                bkcFilter = new Regex(bkcText, RegexOptions.IgnoreCase);
            }

            List<PairRowInfo> rows = readPairRows(prdname);
            int matchRow = -1;
            for (int i = 0; i < rows.Count; i++)
            {
                PairRowInfo row = rows[i];
                // A row removed by the filter is neither shown nor matched against the keywords.
                if (bkcFilter != null && !bkcFilter.IsMatch(row.Barcode))
                {
                    continue;
                }

                int rowIndex = pairGridView.Rows.Add(new object[] {
                    row.PairFile,
                    row.Barcode,
                    row.PairNo.ToString(),
                    row.Param.TopBaseName,
                    row.Param.BotBaseName,
                    row.Recipe[0],
                    row.Recipe[1],
                    reportBaseName(row.Param.TopReportName),
                    reportBaseName(row.Param.BotReportName) });

                // Only the first match sets the selection. rowIndex is the grid row, which differs
                // from the pair list index when the barcode filter hides rows. Neither selection
                // field is reset here.
                if (pairSelKeyword != null && pairSelKeyword.Count > 0 && keywordMatch(row, pairSelKeyword))
                {
                    if (matchRow < 0)
                    {
                        matchRow = rowIndex;
                        layerNoPairSelection4Ecs = rowIndex;
                        selectedPair.Name = pairFileName(prdname, row.PairFile);
                        // Pno counts from zero, while PairNo counts from 1.
                        selectedPair.Pno = row.PairNo - 1;
                    }
                    else
                    {
                        dupLayerNoPairSelection4Ecs = true;
                    }
                }
            }

            pairGridView.ClearSelection();
            pairGridView.CurrentCell = null;
            pairGridView.ResumeLayout();

            // OVF選択モードでは製品のデータファイルを OVF グリッドに表示する
            if (ovfSelectMode)
            {
                // The OVF grid reads the pair files again and is not narrowed by the barcode
                // filter.
                SetOvfData2Grid(prdname);
            }

            // 製品が１件でペアが１件なら、次画面へ遷移するペア選択を通知する
            if (NextPanelWhenPairIsOne && jobNameKeyPressed && pairGridView.RowCount == 1)
            {
                // The flag is cleared first, so the automatic move to the next panel happens only
                // once for each typed job name.
                jobNameKeyPressed = false;
                GetPairInfo_New(0);
            }
            return pairGridView.RowCount > 0;
        }

        /// <summary>
        /// キーワードがすべてペアファイル名かデータ名に含まれるか（大文字小文字を区別しない）
        /// </summary>
        private bool keywordMatch(PairRowInfo row, List<string> keywords)
        {
            // The names are joined with newlines so that a keyword cannot match across two names.
            // For example, keywords "ab" and "12" match PairFile "AB_01" with TopBaseName "x12".
            string text = (row.PairFile + "\n" + row.Param.TopBaseName + "\n" + row.Param.BotBaseName).ToLower();
            foreach (string keyword in keywords)
            {
                // An empty keyword fails the whole match, so a keyword list that contains one
                // never selects a pair.
                if (string.IsNullOrEmpty(keyword) || !text.Contains(keyword.ToLower()))
                {
                    return false;
                }
            }
            return true;
        }

        private string pairFileName(string prdname, string pairFile)
        {
            return prdname + Path.DirectorySeparatorChar + "Info" + Path.DirectorySeparatorChar + pairFile + (measMode ? ".mpr" : ".par");
        }

        private static string reportBaseName(string rptname)
        {
            if (FileUtil.IsNameNone(rptname))
            {
                // A name that FileUtil.IsNameNone rejects is shown as "none".
                return "none";
            }
            return FileUtil.BasenameWithoutExtension(rptname);
        }

        /// <summary>
        /// 製品の Info フォルダのペアファイルを名前順に読み、ペアごとの情報を返します。
        /// レシピとバーコードは各面のレポートから取ります。読めないペアファイルは飛ばします。
        /// </summary>
        private List<PairRowInfo> readPairRows(string prdname)
        {
            List<PairRowInfo> rows = new List<PairRowInfo>();
            PairingFileList pairList = new PairingFileList();
            // A count of zero or less gives an empty list, which leaves the grid being filled
            // empty.
            if (pairList.GetList(InfoPath(prdname), measMode ? ".mpr" : ".par") <= 0)
            {
                return rows;
            }

            foreach (string file in pairList.files)
            {
                // measMode picks both the file extension and the reader type, so .mpr files are
                // read by MeasPairingFile.
                PairingFile pairFile = measMode ? new MeasPairingFile() : new PairingFile();
                if (!pairFile.Read(file))
                {
                    // An unreadable pair file is skipped with a console message, and the other
                    // files still fill the grid.
                    Console.WriteLine("Read error : " + file + "@JobWinControl.readPairRows()");
                    continue;
                }

                for (int n = 0; n < pairFile.Count; n++)
                {
                    PairRowInfo row = new PairRowInfo();
                    row.PairFile = Path.GetFileNameWithoutExtension(file);
                    row.PairNo = n + 1;
                    row.Param = pairFile[n];
                    for (int face = 0; face < 2; face++)
                    {
                        string rptname = row.Param.GetReportName(face);
                        // Each skip leaves the recipe of that face empty, but the pair row is
                        // still added.
                        if (FileUtil.IsNameNone(rptname))
                        {
                            continue;
                        }
                        if (!File.Exists(rptname))
                        {
                            continue;
                        }
                        ReportParameter report = GetReportParam(rptname);
                        if (report == null)
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(report.plotRecipe))
                        {
                            row.Recipe[face] = report.plotRecipe;
                        }
                        if (row.Barcode.Length == 0 && !string.IsNullOrEmpty(report.Barcode))
                        {
                            row.Barcode = report.Barcode;
                        }
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }
        #endregion

        #region ovf grid
        /// <summary>
        /// 製品のペアファイルにあるデータファイル（OVF）を面ごとに1行で OVF グリッドに表示し、
        /// 選択された行（selectedOvfIndex）に面の印と色を付けて selectedPairParam に入れます。
        /// prdname は製品フォルダのフルパス、null は選択中の製品、空文字はグリッドのクリアです。
        /// </summary>
        public void SetOvfData2Grid(string prdname)
        {
            if (prdname == null)
            {
                prdname = selectedProductName;
            }

            ovfGridView.SuspendLayout();
            // The previous choice in selectedPairParam is cleared even when prdname is empty, so
            // an empty call also drops the OVF selection.
            ovfGridView.Rows.Clear();
            if (selectedPairParam != null)
            {
                selectedPairParam.Initialize();
            }

            if (string.IsNullOrEmpty(prdname))
            {
                ovfGridView.ResumeLayout();
                return;
            }

            string[] faceAttr = new string[] { "Top", "Bot" };
            foreach (PairRowInfo row in readPairRows(prdname))
            {
                for (int face = 0; face < 2; face++)
                {
                    string data = row.Param.GetDataName(face);
                    if (FileUtil.IsNameNone(data))
                    {
                        // Faces without a data name get no row, so OVF row indices count only the
                        // faces that are shown.
                        continue;
                    }

                    // This is the index the new row will get, and it is compared with the top (0)
                    // and bottom (1) selections. For example, pair 1 with both faces and pair 2
                    // with the top face only give rows 0, 1 and 2. With selectedOvfIndex {2, 0},
                    // row 0 is marked "Bot" and row 2 "Top".
                    int rowIndex = ovfGridView.Rows.Count;
                    bool top = selectedOvfIndex[0] == rowIndex;
                    bool bot = selectedOvfIndex[1] == rowIndex;
                    string mark = string.Empty;
                    if (top && bot) mark = "Both";
                    else if (top) mark = "Top";
                    else if (bot) mark = "Bot";

                    ovfGridView.Rows.Add(new object[] {
                        mark,
                        FileUtil.Basename(data),
                        reportBaseName(row.Param.GetReportName(face)),
                        row.Recipe[face],
                        row.PairNo.ToString(),
                        faceAttr[face] });

                    if (mark.Length > 0)
                    {
                        // A row chosen for both slots gets the Both colour.
                        int colorIdx = (top && bot) ? (int)SelectedOvfFaceID.Both : (top ? (int)SelectedOvfFaceID.Top : (int)SelectedOvfFaceID.Bottom);
                        ovfGridView.Rows[rowIndex].DefaultCellStyle.BackColor = ovfSelColor[colorIdx];
                        if (selectedPairParam != null)
                        {
                            // The slot comes from the selection and not from the row's face, so a
                            // bottom-face row can fill the top slot.
                            if (top) setSelectedOvf(0, row, face);
                            if (bot) setSelectedOvf(1, row, face);
                        }
                    }
                }
            }

            ovfGridView.ClearSelection();
            ovfGridView.CurrentCell = null;
            ovfGridView.ResumeLayout();
        }

        /// <summary>
        /// 選択された OVF 行を selectedPairParam の idx 面（0:TOP, 1:BOT）に入れる
        /// </summary>
        private void setSelectedOvf(int idx, PairRowInfo row, int face)
        {
            // Copies the data name, report name and recipe of the row's own face into slot idx.
            selectedPairParam.SetDataName(idx, row.Param.GetDataName(face), row.Param.GetReportName(face));
            selectedPairParam.SetRecipeName(idx, row.Recipe[face]);
        }
        #endregion
    }
}
