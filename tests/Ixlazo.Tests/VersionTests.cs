/*
 * Checks that Ixlazo.Server.Web.Version reports the expected revision and a FileVersion equal to
 * the file version read from its assembly file on disk.
 */
using System.Diagnostics;
using Xunit;

namespace Ixlazo.Tests
{
    public class VersionTests
    {
        [Fact]
        public void ServerWebVersionReadsRevisionAndFileVersion()
        {
            Assert.Equal("5171", Ixlazo.Server.Web.Version.SvnRevision);
            string location = typeof(Ixlazo.Server.Web.Version).Assembly.Location;
            Assert.Equal(FileVersionInfo.GetVersionInfo(location).FileVersion, Ixlazo.Server.Web.Version.FileVersion);
            Assert.Equal("3.0.0.0", Ixlazo.Server.Web.Version.FileVersion);
        }
    }
}
