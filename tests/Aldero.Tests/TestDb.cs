using System;
using System.IO;
using Aldero;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Aldero.Tests
{
    /// <summary>
    /// Runs the program's start-up once, as Program.Main does, in a new folder that holds only the
    /// files shipped beside the exe (templates and layouts; no database).
    /// </summary>
    static class TestDb
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "aldero-test-" + Guid.NewGuid().ToString("N"));
        static bool started;

        public static void Start()
        {
            if (started) return;
            started = true;
            string bin = Path.GetDirectoryName(typeof(TestDb).Assembly.Location);
            foreach (string dir in new[] { "data", "GridView", "PrintView" })
            {
                if (!Directory.Exists(Path.Combine(bin, dir))) continue;
                Directory.CreateDirectory(Path.Combine(Folder, dir));
                foreach (string f in Directory.GetFiles(Path.Combine(bin, dir)))
                    File.Copy(f, Path.Combine(Folder, dir, Path.GetFileName(f)));
            }
            Directory.CreateDirectory(Folder);
            bxInit.Init(Folder);
        }
    }
}
