/*
 * Registers a till with BindPosDef against the server started in the constructor, then checks one
 * user's log-in online, where success yields a token, and offline after DownloadUsers, where a
 * right password passes and a wrong one fails.
 */
using BLL.App;
using BLL.QianTai;
using BLL.Sys;
using Xunit;

namespace CalriVo.Tests
{
    /// <summary>
    /// The log-in that goes through the back office, run from the BLL as FormLogIn calls it,
    /// against the hosted stand-in.
    /// </summary>
    public class BackOfficeJobTests : TempDirTest
    {
        public BackOfficeJobTests()
        {
            // The server is started before InitDB creates the local database, so Register can bind
            // the till at once.
            StartServer();
            new ActApp().InitDB();
        }

        private void Register()
        {
            Assert.True(new ActPosDef().BindPosDef("1001", "01", "01", "PC", "001", "123456").IsDefaultBizSuccess);
        }

        [Fact]
        public void LogIn_OnlineGetsAToken_OfflineChecksTheDownloadedUsers_AndAWrongPasswordIsRefused()
        {
            Register();
            // Online, a right password returns a non-empty token in Data, while a wrong one fails.
            Assert.False(string.IsNullOrEmpty(new ActUsers().CheckUsers("1001", "01", "01", "002", "888888").Data));
            Assert.False(new ActUsers().CheckUsers("1001", "01", "01", "002", "123456").IsDefaultBizSuccess);

            Assert.True(new ActUsers().DownloadUsers().IsDefaultBizSuccess);
            // The trailing true checks against the users stored by DownloadUsers, so that call
            // must come first.
            Assert.True(new ActUsers().CheckUsers("1001", "01", "01", "002", "888888", true).IsDefaultBizSuccess);
            Assert.False(new ActUsers().CheckUsers("1001", "01", "01", "002", "123456", true).IsDefaultBizSuccess);
        }
    }
}
