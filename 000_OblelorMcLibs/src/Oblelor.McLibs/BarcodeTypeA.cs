/*
 * Holds a fixed-width barcode string with its digit definition, and the five fields cut out of it
 * once SubString runs. The copy constructor builds a new digit definition from the source's rather
 * than sharing the reference. Thickness stays as text until ThickToInt or ThickToDouble parses it.
 */
namespace Oblelor.McLibs
{
    /// <summary>
    /// 2次元バーコード（タイプA）：固定桁のバーコードから、ジョブ名・品番・基板サイズ・板厚・レシピを切り出す。
    /// </summary>
    public class BarcodeTypeA
    {
        /// <summary>読み取ったバーコード文字列</summary>
        public string Barcode = string.Empty;

        /// <summary>桁定義</summary>
        public BarcodeDigitInfo DigitInfo = null;

        public string JobName = string.Empty;
        public string PartNo = string.Empty;
        /// <summary>基板サイズコード（BsizeTable.txt のキー）</summary>
        public string Bsize = string.Empty;
        /// <summary>板厚（0.01mm 単位の整数文字列）</summary>
        public string Thick = string.Empty;
        /// <summary>レシピコード（RecipeTable.txt のキー）</summary>
        public string Recipe = string.Empty;

        public BarcodeTypeA() { }

        public BarcodeTypeA(BarcodeTypeA src)
        {
            Barcode = src.Barcode;
            DigitInfo = (src.DigitInfo != null) ? new BarcodeDigitInfo(src.DigitInfo) : null;
            JobName = src.JobName;
            PartNo = src.PartNo;
            Bsize = src.Bsize;
            Thick = src.Thick;
            Recipe = src.Recipe;
        }

        /// <summary>
        /// DigitInfo に従い Barcode から各項目を切り出す。
        /// </summary>
        public void SubString()
        {
            // Without a digit definition every field keeps its previous value; otherwise each
            // field is cut by its own DigitInfo entry and trimmed of padding.
            if (DigitInfo == null) return;
            JobName = DigitInfo.JobName.Cut(Barcode).Trim();
            PartNo = DigitInfo.PartNo.Cut(Barcode).Trim();
            Bsize = DigitInfo.Bsize.Cut(Barcode).Trim();
            Thick = DigitInfo.Thick.Cut(Barcode).Trim();
            Recipe = DigitInfo.Recipe.Cut(Barcode).Trim();
        }

        /// <summary>板厚（0.01mm 単位）。数値でなければ例外。</summary>
        public int ThickToInt()
        {
            return int.Parse(Thick);
        }

        /// <summary>板厚 [mm]</summary>
        public double ThickToDouble()
        {
            // Example: Thick "125" gives 125 / 100.0 = 1.25 mm, while a non-numeric Thick throws
            // from int.Parse.
            return ThickToInt() / 100.0;
        }
    }
}
