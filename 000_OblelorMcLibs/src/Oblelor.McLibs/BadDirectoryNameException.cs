/*
 * Library exception for an invalid directory name, derived from OblelorException with optional
 * message.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ディレクトリ名が不正
    /// </summary>
    [Serializable]
    public class BadDirectoryNameException : OblelorException
    {
        public BadDirectoryNameException()
        {
        }

        public BadDirectoryNameException(string message)
            : base(message)
        {
        }
    }
}
