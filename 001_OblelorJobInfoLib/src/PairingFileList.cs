/*
 * Lists pairing files in a folder by building a wildcard pattern from an extension, with ".par" as
 * the default. The search itself is delegated to the base FileList, and the result is the number
 * of entries in the inherited files collection. Any exception during the search is turned into -1.
 */
using System;

using Oblelor.McLibs;

namespace Oblelor.JobInfoLib
{
    /// <summary>
    /// ペアリングファイルリストクラス
    /// </summary>
    public class PairingFileList : FileList
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PairingFileList()
        {
        }

        /// <summary>
        /// ペアリングファイルリスト作成
        /// </summary>
        /// <param name="path">パス名</param>
        /// <returns>0：正常、-1：異常</returns>
        public int GetList(string path)
        {
            try
            {
                // The pattern becomes "*.par", the same as passing ".par" to the overload below.
                return GetList(path, ".par");
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// ペアリングファイルリスト作成
        /// </summary>
        /// <param name="path">パス名</param>
        /// <param name="extention">拡張子</param>
        /// <returns>0：正常、-1：異常</returns>
        public int GetList(string path, string extention)
        {
            try
            {
                // The pattern is "*" plus the extension, so ".csv" gives "*.csv", while "csv"
                // without a dot gives "*csv".
                string ex = "*";
                if (!string.IsNullOrEmpty(extention))
                {
                    ex += extention;
                }
                else
                {
                    // A null or empty extension falls back to the default pairing extension.
                    ex += ".par";
                }
                // The base call's return value is not used; the count is read from files
                // afterwards.
                base.GetList(path, ex);

                // A null files collection is reported as 0 found, not as an error.
                if (files == null)
                    return 0;

                // The result is the entry count, so 0 also means the search succeeded with no
                // matches.
                return files.Count;
            }
            catch (System.Exception)
            {
                // Any exception, including one from the base search, becomes -1.
                return -1;
            }
        }
    }
}
