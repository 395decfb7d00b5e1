using System;
using System.IO;

namespace Oblelor.Tests.Alignment
{
    /// <summary>Base of the test classes that write files: a new temp folder per test, removed after it</summary>
    public abstract class TempDirTests : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "p002_" + Guid.NewGuid().ToString("N"));

        protected TempDirTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
