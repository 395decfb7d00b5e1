/*
 * Wraps one AlignType value in a class so that it can be shared and copied, for example one per
 * board face.
 */
using Oblelor.McLibs.Values;

namespace Oblelor.McLibs
{
    /// <summary>
    /// アライメント種別の保持（面ごとの設定など）
    /// </summary>
    public class OblelorAlignType
    {
        /// <summary>
        /// A public field that starts as NONE.
        /// </summary>
        public AlignType Value = AlignType.NONE;

        public OblelorAlignType()
        {
        }

        public OblelorAlignType(AlignType value)
        {
            Value = value;
        }

        public void CopyFrom(OblelorAlignType src)
        {
            // Copies only Value. src must not be null.
            Value = src.Value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
