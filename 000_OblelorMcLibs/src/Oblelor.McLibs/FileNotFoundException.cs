/*
 * Missing-file exception derived from OblelorException; inside this namespace it takes the place
 * of System.IO.FileNotFoundException.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// ファイルが見つからない
    /// </summary>
    [Serializable]
    public class FileNotFoundException : OblelorException
    {
        public FileNotFoundException()
        {
        }

        public FileNotFoundException(string message)
            : base(message)
        {
        }
    }
}
