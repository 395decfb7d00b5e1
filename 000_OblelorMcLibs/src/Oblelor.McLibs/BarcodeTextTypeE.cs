/*
 * Splits a scanned QR text into trimmed words and exposes the first three as job name, revision
 * and lot number. A position past the end reads as an empty string, so a short or empty text never
 * throws on access.
 */
using System;
using System.Collections.Generic;

namespace Oblelor.McLibs
{
    /// <summary>
    /// QRコード（タイプE）：「ジョブ名 区切り リビジョン 区切り ロット番号」。
    /// 区切り文字は QRCodeParamFile.Delimiter（パラメータなしは ","）。
    /// </summary>
    public class BarcodeTextTypeE
    {
        private List<string> words = new List<string>();

        public BarcodeTextTypeE() { }

        public BarcodeTextTypeE(string text, QRCodeParamFile param)
        {
            // Each character of the delimiter is its own split character, so ";," splits on either
            // one; with a null param a comma is used.
            string delimiter = (param != null) ? param.Delimiter : ",";
            if (string.IsNullOrEmpty(text)) return;
            foreach (string word in text.Split(delimiter.ToCharArray()))
            {
                words.Add(word.Trim());
            }
        }

        /// <summary>QRコードの項目数</summary>
        public int NumOfWords
        {
            get { return words.Count; }
        }

        public string JobName
        {
            get { return getWord(0); }
        }

        public string Revision
        {
            get { return getWord(1); }
        }

        public string LotNo
        {
            get { return getWord(2); }
        }

        private string getWord(int idx)
        {
            return idx < words.Count ? words[idx] : string.Empty;
        }
    }
}
