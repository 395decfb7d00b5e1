using System;
using System.IO;
using System.Windows.Forms;

using Oblelor.JobInfoLib;
using Oblelor.McLibs;

namespace Oblelor.Example
{
    /// <summary>
    /// 001 JobInfoLib: JobWinControl on the sample jobs under SampleData/001/Jobs. Choose a product
    /// (type a name or part of it and press Enter, or click one), then click a pair; the box below
    /// shows what OnPairSelected reported and the pair's files read back through PairingFile.
    /// </summary>
    public class JobInfoPage : LogPage
    {
        private JobWinControl jobWin;

        public JobInfoPage()
            : base(140)
        {
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData", "001");
            string common = Path.Combine(sample, "Settings", "Common");
            OblelorEnvParamEDi.DefaultFileName = Path.Combine(common, "Init", "OblelorEnvParamEDi.txt");

            jobWin = new JobWinControl();
            jobWin.Dock = DockStyle.Fill;
            jobWin.SettingsPath = Path.Combine(sample, "Settings");
            jobWin.CommonPath = common;
            jobWin.CommonInitPath = Path.Combine(common, "Init");
            jobWin.CommonRcpPath = Path.Combine(common, "Recipe");
            jobWin.BaseDir(Path.Combine(sample, "Jobs"));
            jobWin.OvfSelectionMode = false;
            jobWin.ShowProductNameSearchError = true;
            jobWin.JobSearchType = JobWinControl.JobSearchTypeID.PartialAgreement;
            jobWin.InitializeLayout();
            jobWin.ChangeLabel();

            jobWin.OnPairSelected += new PairSelectEvent(jobWin_OnPairSelected);
            jobWin.OnPairSelClearEvent += new PairSelectEvent(jobWin_OnPairSelClearEvent);
            jobWin.OnErrorEvent += new JobWinErrorEvent(jobWin_OnErrorEvent);

            Controls.Add(jobWin);
            Controls.Add(logBox);
            Text = "001 JobInfo";
            log("Base folder: " + Path.Combine(sample, "Jobs") + "  (type e.g. ABC and press Enter)");
        }

        private void jobWin_OnPairSelected(string pairname, int layno)
        {
            log("OnPairSelected: pair file = " + pairname + ", pair no (0-based) = " + layno);
            PairingFile pairFile = new PairingFile();
            if (pairFile.Read(pairname) && pairFile[layno] != null)
            {
                log("  Top = " + pairFile[layno].TopName + "  /  Bottom = " + pairFile[layno].BotName);
            }
        }

        private void jobWin_OnPairSelClearEvent(string pairname, int layno)
        {
            log("OnPairSelClearEvent");
        }

        private void jobWin_OnErrorEvent(string msg)
        {
            log("OnErrorEvent: " + msg.Replace(Environment.NewLine, " "));
        }
    }
}
