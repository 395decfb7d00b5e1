/*
 * Reads a configuration text file in two passes: the base class Read first, then readOtherParam
 * scans the same file again for DataRpt, CorrectRange and AdjustRange lines. DataRpt lines fill
 * two lists of data names and report names, one entry in each per line, so index i pairs them.
 * IsVernierFile checks a data name, or a queue entry's top and bottom data names, against that
 * list with CompareString.Lower. initialize resets the lists and ranges to their defaults, and
 * ParamToString and ParamToStringAf dump the values as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Oblelor.McLibs;
using Oblelor.RecipeFile;

namespace Oblelor.JobInfoLib
{
	public class VernierFile : OblelorBeamCfgFile
	{
		#region Define

		/// <summary>
		/// バニヤンファイル名
		/// </summary>
		public const string DefVernierName = "OblelorVernier.txt";

		#endregion

		#region Local variables

		public OblelorRangeD correctRange;
		public OblelorRangeD adjustRange;

		/// <summary>
		/// 補正する/しない 変更するパターン名
		/// </summary>
		private List<string> dataName = new List<string>();

		/// <summary>
		/// 補正する 変更するReportファイル
		/// </summary>
		private List<string> rptName = new List<string>();

		/// <summary>
		/// Number of HeadCorrect entries that ParamToString prints, starting at index 0.
		/// </summary>
		public int TotalBandCount = 8;

		#endregion

		#region Constructor

		public VernierFile()
		{ }

		#endregion

		#region Methods

		public override void Read(string fname)
		{
			try {
				base.Read(fname);
			}
			catch (Exception e) {
				throw e;
			}

			try {
				readOtherParam(fname);
			}
			catch (Exception e) {
				throw e;
			}
		}

		private void readOtherParam(string fname)
		{
			StreamReader sr = null;
			try {
				sr = new StreamReader(fname, Encoding.Default);
			}
			catch (Exception e) {
				throw e;
			}

			// Keys and values may be separated by any of these characters, so a space inside a
			// path also splits it into separate tokens.
			char[] sep = { ',', '=', ':', ' ', '\n', '\t', '\r' };

			try {
				while (true) {
					string buf = sr.ReadLine();
					if (buf == null) {
						break;
					}

					List<string> ss = OblelorStringToken.StrToken(buf, sep);
					// A line needs a key and at least one value; a bare key or a blank line is
					// ignored.
					if (ss.Count <= 1) {
						continue;
					}

					if (CompareString.Lower("DataRpt", ss[0])) {
						dataName.Add(ss[1]);

						// A third token is taken as the report name; otherwise the report name is
						// derived from the data name, for example "C:\job\a.dat" gives
						// "C:\job\a.rpt".
						if (ss.Count >= 3) {
							rptName.Add(ss[2]);
						}
						else if (ss.Count == 2) {
							string path = Path.GetDirectoryName(ss[1]);
							string fileName = Path.GetFileNameWithoutExtension(ss[1]);
							rptName.Add(path + Path.DirectorySeparatorChar + fileName + ".rpt");
						}
					}
					else if (CompareString.Lower("CorrectRange", ss[0])) {
						// A range needs both bounds; a line with only one bound is ignored, and
						// the previous range is kept.
						if (ss.Count >= 3) {
							correctRange = new OblelorRangeD(ss[1], ss[2]);
						}
					}
					else if (CompareString.Lower("AdjustRange", ss[0])) {
						if (ss.Count >= 3) {
							adjustRange = new OblelorRangeD(ss[1], ss[2]);
						}
					}
				}
			}
			catch (Exception e) {
				throw e;
			}
			finally {
				// Runs on success and on error, so the reader is closed before any exception
				// leaves the method.
				if (sr != null) {
					sr.Close();
					sr = null;
				}
			}
		}

		protected override void initialize()
		{
			dataName.Clear();
			rptName.Clear();
			// Default limits: correction from -10.0 to 10.0 and adjustment from -20.0 to 20.0,
			// used until a file line replaces them.
			correctRange = new OblelorRangeD(-10.0, 10.0);
			adjustRange = new OblelorRangeD(-20.0, 20.0);
		}

		public string ParamToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine();
			sb.AppendLine("=== VernierFile.txt ===");
			sb.AppendLine("CorrectRange = " + correctRange.ToString());
			sb.AppendLine("AdjustRange = " + adjustRange.ToString());
			for (int i = 0; i < dataName.Count; i++) {
				sb.AppendLine("Data&Rpt[" + i + "] = " + dataName[i] + "," + rptName[i]);
			}
			for (int i = 0; i < TotalBandCount; i++) {
				sb.AppendLine("MaskCorrection = " + i + ", " + HeadCorrect[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// バニヤン処理専用ファイルか
		/// </summary>
		/// <param name="qinfo">PlottingQueueFileの参照</param>
		/// <returns>TRUE:バニヤン処理専用 FALSE:一般</returns>
		public bool IsVernierFile(PlottingQueueFile qinfo)
		{
			if (qinfo == null)
				return false;

			string[] data = new string[] { qinfo.Info.TopName, qinfo.Info.BotName };
			string[] rpt = new string[] { qinfo.Info.TopReportName, qinfo.Info.BotReportName };

			// Returns true as soon as either the top or the bottom data name matches a DataRpt
			// entry.
			for (int i = 0; i < 2; i++) {
				for (int j = 0; j < dataName.Count; j++) {
					if (CompareString.Lower(data[i], dataName[j])) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// バニヤン処理専用ファイルか
		/// </summary>
		/// <param name="dname">データ名</param>
		/// <returns>TRUE:バニヤン処理専用 FALSE:一般</returns>
		public bool IsVernierFile(string dname)
		{
			// A null or empty name never matches, even if an entry is empty.
			if (string.IsNullOrEmpty(dname)) {
				return false;
			}

			for (int i = 0; i < dataName.Count; i++) {
				if (CompareString.Lower(dname, dataName[i])) {
					return true;
				}
			}
			return false;
		}

		public string ParamToStringAf()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine();
			// Lists only the data and report pairs, under a different heading from ParamToString,
			// with no ranges or band values.
			sb.AppendLine("=== AfOffJobName.txt ===");
			for (int i = 0; i < dataName.Count; i++) {
				sb.AppendLine("Data&Rpt[" + i + "] = " + dataName[i] + "," + rptName[i]);
			}
			return sb.ToString();
		}

		#endregion
	}
}
