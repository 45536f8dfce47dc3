using System;
using System.IO;
using System.Reflection;
using CalriVo.Stubs.Servers;
using Tools;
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
        // TDConfig keeps the ini path of the directory it was first used in: point it at this test's one.
        private readonly IniFile ini = (IniFile)typeof(TDConfig).GetField("iniFile", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        private readonly string oldIni;
        private StubServer server;
        protected readonly string Dir;

        protected TempDirTest()
        {
            Dir = Path.Combine(Path.GetTempPath(), "calrivo-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            oldIni = ini.ipath;
            ini.ipath = Path.Combine(Dir, "CalriVo.ini");
        }

        /// <summary>Writes a setting to this test's CalriVo.ini.</summary>
        protected void Setting(string section, string key, string value)
        {
            ini.IniWriteValue(section, key, value);
        }

        /// <summary>
        /// Hosts the outside servers' stand-in (seed data, state in memory) and points the
        /// settings at it.
        /// </summary>
        protected StubServer StartServer()
        {
            server = new StubServer();
            server.Start(0);
            // PayClientRouter keeps each account's pay address for the process; each test has its own server.
            var domains = (System.Collections.IDictionary)typeof(MELMEMEX.Common.Client.Pay.PayClientRouter).GetField("payDomains", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (domains)
            {
                domains.Clear();
            }
            ini.IniWriteValue("BaseSet", "SaaSUrl", server.BaseUrl);
            ini.IniWriteValue("BaseSet", "MasterSvrUrl", server.BaseUrl + "/handler/SaasClientHandler.ashx");
            ini.IniWriteValue("BaseSet", "SmsChengLiYeUrl", server.BaseUrl + "/smsSend.do");
            ini.IniWriteValue("BaseSet", "SmsJiXinTongUrl", server.BaseUrl + "/sys_port/gateway?id={0}&pwd={1}&to={2}&content={3}&time={4}");
            return server;
        }

        public virtual void Dispose()
        {
            if (server != null) server.Stop();
            ini.ipath = oldIni;
            Environment.CurrentDirectory = oldDir;
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
