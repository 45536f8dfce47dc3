using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalriVo.Tests
{
    /// <summary>
    /// Each test runs in a fresh working directory, where the till keeps CalriVo.ini and CalriVo.db.
    /// </summary>
    public abstract class TempDirTest : IDisposable
    {
        private readonly string oldDir = Environment.CurrentDirectory;
        protected readonly string Dir;

        protected TempDirTest()
        {
            Dir = Path.Combine(Path.GetTempPath(), "calrivo-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
