using System;
using System.IO;
using Aldero;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Aldero.Tests
{
    /// <summary>
    /// Runs the program's start-up once, in a new empty folder, as Program.Main does.
    /// </summary>
    static class TestDb
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "aldero-test-" + Guid.NewGuid().ToString("N"));
        static bool started;

        public static void Start()
        {
            if (started) return;
            started = true;
            Directory.CreateDirectory(Folder);
            bxInit.Init(Folder);
        }
    }
}
