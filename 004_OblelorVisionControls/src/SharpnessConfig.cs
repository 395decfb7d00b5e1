/*
 * Reads and writes rows of four numbers, H, X, Y and Zoffset, stored as four parallel lists that
 * share one index per row.
 */
using Oblelor.McLibs;
using System.Collections.Generic;

namespace Oblelor.VisionControls
{
	public class SharpnessConfig : ConfigFile
	{
		public List<double> H = new List<double>();

		public List<double> X = new List<double>();

		public List<double> Y = new List<double>();

		public List<double> Zoffset = new List<double>();

		protected override void initialize()
		{
			this.H.Clear();
			this.X.Clear();
			this.Y.Clear();
			this.Zoffset.Clear();
		}

		protected override void setParameter(List<string> args)
		{
			// Only a first field of exactly "#" is skipped; lines without exactly four fields are
			// dropped, so the four lists stay the same length.
			if (args[0] == "#")
			{
				return;
			}
			if (args.Count == 4)
			{
				this.H.Add(base.getDouble(args, 0));
				this.X.Add(base.getDouble(args, 1));
				this.Y.Add(base.getDouble(args, 2));
				this.Zoffset.Add(base.getDouble(args, 3));
			}
		}

		protected override void storeParameters(System.IO.StreamWriter writer)
		{
			writer.WriteLine("# Z Offset for Focus Checkr");
			for (int i = 0; i < this.H.Count; i++)
			{
				// H uses default formatting, while X, Y and Zoffset are written with three
				// decimals.
				writer.WriteLine(this.H[i].ToString() + ", " + this.X[i].ToString("F3") + ", " + this.Y[i].ToString("F3") + ", " + this.Zoffset[i].ToString("F3"));
			}
		}

		/// <summary>
		/// Empties all four lists together, the same reset initialize performs.
		/// </summary>
		public void Clear()
		{
			this.H.Clear();
			this.X.Clear();
			this.Y.Clear();
			this.Zoffset.Clear();
		}
	}
}
