/*
 * Library exception for a null argument or setting, derived from OblelorException, not
 * System.ArgumentNullException.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 引数・設定値が null
    /// </summary>
    [Serializable]
    public class ArgumentNullException : OblelorException
    {
        public ArgumentNullException()
        {
        }

        public ArgumentNullException(string message)
            : base(message)
        {
        }
    }
}
