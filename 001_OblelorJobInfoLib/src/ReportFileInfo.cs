/*
 * Keeps report parameters in two forms: a two-slot cache indexed by di_no, which reloads a slot
 * only when a different file name is given, and one standalone parameter rebuilt on every Load
 * call. Slot loads clear the slot and rethrow on failure, while standalone loads swallow failures
 * and leave GetParam() returning null.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;

namespace Oblelor.JobInfoLib
{
	public class ReportFileInfo
	{
		/// <summary>
		/// Only slots 0 and 1 exist, so any other di_no throws IndexOutOfRangeException here and in
		/// rptFileName.
		/// </summary>
		private ReportParameter[] report = new ReportParameter[2];
		private ReportParameter rpt = new ReportParameter();
		private string[] rptFileName = new string[2];

		public void Load(int di_no, string fname, bool read)
		{
			try {
				if (rptFileName[di_no] != fname) {
					report[di_no] = new ReportParameter(read);
					report[di_no].Load(fname);
					rptFileName[di_no] = fname;
				}
			}
			catch (Exception e) {
				report[di_no] = null;
				// Clearing the recorded name makes a later call with the same fname load again
				// instead of being skipped.
				rptFileName[di_no] = null;
				throw new Exception(e.Message);
			}
		}

		public void Load(string fname, bool read)
		{
			try {
				rpt = new ReportParameter(read);
				rpt.Load(fname);
			}
			catch {
				rpt = null;
			}
		}

		public void Load(string fname, bool read, List<string> info)
		{
			try {
				rpt = new ReportParameter(read);
				rpt.Load(fname, null, info);
			}
			catch {
				rpt = null;
			}
		}

		public ReportParameter GetParam(int di_no)
		{
			return report[di_no];
		}

		public ReportParameter GetParam()
		{
			return rpt;
		}

		/// <summary>
		/// Reportファイル名のチェック
		/// </summary>
		/// <param name="di_no">Di番号</param>
		/// <param name="fname">Reportファイル名</param>
		/// <returns>TRUE:同じファイル名がセットされている</returns>
		public bool FileNameCheck(int di_no, string fname)
		{
			bool flg = false;
			if (rptFileName[di_no] == fname) {
				flg = true;
			}
			return flg;
		}
	}
}
