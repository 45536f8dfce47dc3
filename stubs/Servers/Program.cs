/* STAND-IN for the outside servers the till talks to (see StubServer.cs): the console program.
 *   mono Servers.exe PORT [STATEFILE]
 * listens on http://127.0.0.1:PORT/ until Enter or Ctrl+C. STATEFILE (default
 * servers-state.json in the working directory) keeps the state; when it does not exist it starts
 * from seed.json beside the program. */
using System;
using System.Threading;

namespace CalriVo.Stubs.Servers
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: Servers.exe PORT [STATEFILE]");
                return 2;
            }
            string stateFile = args.Length > 1 ? args[1] : "servers-state.json";
            var server = new StubServer(stateFile);
            server.Start(port);
            Console.WriteLine("listening on " + server.BaseUrl + "/ (state: " + stateFile + ")");
            Console.WriteLine("  back office SaaSUrl:    " + server.BaseUrl);
            Console.WriteLine("  master server:          " + server.BaseUrl + "/handler/SaasClientHandler.ashx");
            Console.WriteLine("  JiXinTong SMS format:   " + server.BaseUrl + SmsGateways.JiXinTongPath + "?id={0}&pwd={1}&to={2}&content={3}&time={4}");
            Console.WriteLine("  ChengLiYe SMS:          " + server.BaseUrl + "/smsSend.do");

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            // Without a console (started in the background) ReadLine returns null at once, so then
            // only Ctrl+C or a kill ends the program.
            new Thread(() =>
            {
                if (Console.ReadLine() != null)
                {
                    stop.Set();
                }
            }) { IsBackground = true }.Start();
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
