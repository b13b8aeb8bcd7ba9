/*
 * Checks that the shared start-up, run in an empty temporary folder, creates the main and initial
 * databases and the backup folder, and opens both connections. It also checks that DataPath ends
 * with a separator.
 */
using System.Data;
using System.IO;
using System.Linq;
using Aldero;
using Xunit;

namespace Aldero.Tests
{
    public class StartUpTests
    {
        [Fact]
        public void StartUpInEmptyFolderCreatesDatabasesAndFillsGlobals()
        {
            TestDb.Start();
            Assert.True(File.Exists(Path.Combine(TestDb.Folder, "data", "gl.mdb")));
            Assert.True(File.Exists(Path.Combine(TestDb.Folder, "data", "gl-初始.mdb")));
            Assert.True(Directory.Exists(bxInit.BakPath));
            Assert.Equal(ConnectionState.Open, bxInit.HrConn.State);
            Assert.Equal(ConnectionState.Open, bxInit.conn.State);
            // the seeded attendance items reach the global dictionary
            Assert.NotEmpty(bxInit.KqXiangMuDict);
            // The dictionary holds exactly one entry per visible kqXiangMu row.
            Assert.Equal(DbHelp.FillTable_Sqlite("Select kqCode From kqXiangMu Where VisibleYn=true").Rows.Count, bxInit.KqXiangMuDict.Count);
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), bxInit.DataPath);
        }
    }
}
