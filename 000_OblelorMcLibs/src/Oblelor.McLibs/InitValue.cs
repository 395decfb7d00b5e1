/*
 * Fills arrays of any rank, either clearing them to defaults or setting every element to one value
 * converted to the element type.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 配列の初期化（多次元配列も可）
    /// </summary>
    public static class InitValue
    {
        /// <summary>全要素を既定値 (0 / null) にする</summary>
        public static void Set(Array array)
        {
            if (array != null) Array.Clear(array, 0, array.Length);
        }

        /// <summary>全要素を value にする</summary>
        public static void Set(Array array, object value)
        {
            if (array == null) return;
            // The value is converted once, so a value that cannot convert throws before any
            // element changes.
            object v = Convert.ChangeType(value, array.GetType().GetElementType());
            int[] idx = new int[array.Rank];
            for (int n = 0; n < array.Length; n++)
            {
                int rest = n;
                // The flat counter becomes indices with the last dimension changing fastest; in a
                // 2×3 array, n = 4 gives [1, 1].
                for (int d = array.Rank - 1; d >= 0; d--)
                {
                    int len = array.GetLength(d);
                    idx[d] = rest % len;
                    rest /= len;
                }
                array.SetValue(v, idx);
            }
        }
    }
}
