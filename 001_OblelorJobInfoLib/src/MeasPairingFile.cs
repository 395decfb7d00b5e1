/*
 * Reads measurement pairing files, where each Top or Bottom line names one data item; Save, Load
 * and initialize only forward to PairingFile.
 */
using System.Collections.Generic;

namespace Oblelor.JobInfoLib
{
    using Oblelor.McLibs;

    public class MeasPairingFile : PairingFile
    {
        public MeasPairingFile()
            : base()
        {
        }

        public override void Save(string path)
        {
            base.Save(path);
        }

        protected override void initialize()
        {
            base.initialize();
        }

        public override void Load(string path)
        {
            base.Load(path);
        }

		/// <summary>
		/// Unlike PairingFile.setParameter, there is no environment check or list form; the single
		/// name is passed to SetDataName after "none", and a Top line with more than one name still
		/// adds an empty item.
		/// </summary>
		protected override void setParameter(List<string> args)
        {
            int num_params = args.Count;
            if (num_params <= 1)
            {
                return;
            }

            if (args[0] == "DfrName")
            {
                return;
            }
            else if (args[0] == "Top")
            {
                this.NewTempItem();
                if (num_params == 2)
                {
                    this.setTempItem.SetDataName(0, "none", this.GetPathName(args[1]));
                }
            }
            else if (args[0] == "Bottom")
            {
                if (this.setTempItem == null)
                {
                    this.NewTempItem();
                }
                if (num_params == 2)
                {
                    this.setTempItem.SetDataName(1, "none", this.GetPathName(args[1]));
                }
            }
        }
    }
}
