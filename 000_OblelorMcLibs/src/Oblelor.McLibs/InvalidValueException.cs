/*
 * Thrown by ConfigFile and BoardSizeD when text cannot be read as the needed value; it derives
 * from OblelorException.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 値が不正
    /// </summary>
    [Serializable]
    public class InvalidValueException : OblelorException
    {
        public InvalidValueException()
        {
        }

        public InvalidValueException(string message)
            : base(message)
        {
        }
    }
}
