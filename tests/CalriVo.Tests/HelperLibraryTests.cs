/*
 * Exercises helper libraries against real local endpoints. LocalHttp serves a fixed reply on a
 * free loopback port and records the request it got, so the HTTP helper tests can assert both what
 * was sent and what came back. Pure helpers are checked with known values and round trips. Tests
 * deriving from TempDirTest read files such as the daily logs back from its Dir, and
 * ServiceClientTests reads what a started server recorded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using JalriTia.Algorithms;
using JalriTia.Extension;
using JalriTia.Geo;
using JalriTia.Http;
using CalriVo.Stubs.Servers;
using MELMEMEX.Common.Client;
using MELMEMEX.Common.Client.Pay;
using MELMEMEX.Common.Client.Sms;
using MELMEMEX.Common.Client.Sms.Client;
using MELMEMEX.Common.Client.PosServer;
using MELMEMEX.Common.Client.PosServer.Parser;
using Tools;
using Tools.Weight;
using Xunit;

namespace CalriVo.Tests
{
    /// <summary>A one-reply HTTP server on 127.0.0.1 that keeps the last request it got.</summary>
    internal sealed class LocalHttp : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Url is fixed at construction from FreePort; its trailing slash is needed because
        /// HttpListener prefixes must end in '/'.
        /// </summary>
        public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";
        /// <summary>
        /// The server task writes these for each request before it sends the reply, so a test that
        /// reads them after the client call has returned sees that request.
        /// </summary>
        public string Method, PathAndQuery, ContentType, Body;
        public System.Collections.Specialized.NameValueCollection Headers;

        public LocalHttp(string reply, int status = 200)
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            // The loop answers every request with the same reply and status, not only the first,
            // and each request overwrites the recorded fields.
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext c;
                    // Dispose closes the listener, which makes GetContext throw; that ends the
                    // loop and the task.
                    try { c = listener.GetContext(); } catch (Exception) { return; }
                    Method = c.Request.HttpMethod;
                    PathAndQuery = c.Request.Url.PathAndQuery;
                    ContentType = c.Request.ContentType;
                    Headers = c.Request.Headers;
                    // The body is read as UTF-8, which is what the form-encoding and multipart
                    // assertions compare against.
                    using (var r = new StreamReader(c.Request.InputStream, Encoding.UTF8)) Body = r.ReadToEnd();
                    var bytes = Encoding.UTF8.GetBytes(reply);
                    c.Response.StatusCode = status;
                    c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    c.Response.Close();
                }
            });
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick a free loopback port; it is released at once, so the
        /// caller can bind it or use it as a port with no listener.
        /// </summary>
        public static int FreePort()
        {
            var t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            var port = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            return port;
        }

        public void Dispose() => listener.Close();
    }

    public class JalriTiaHelperTests
    {
        [Fact]
        public void SHAHelper_GivesTheKnownDigests_InTheChosenEncoding()
        {
            // SHA-1 and SHA-256 of "abc" come back as lower-case hex; the third call hashes the
            // text's GB2312 bytes.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", SHAHelper.ComputeSHA1Hash("abc"));
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", SHAHelper.ComputeSHA256Hash("abc"));
            Assert.Equal("aa69bdc9b44746ab5705f2e0c854184bc308e848", SHAHelper.ComputeSHA1Hash("称重收银", EncodingExt.GB2312));
        }

        [Fact]
        public void GeographyHelper_OneDegreeOfLatitudeIsAbout111Km_AndACellExpandsToItsEightNeighbours()
        {
            // Distances are in metres, and the precision argument rounds both sides to one decimal
            // place, so 111201.8 must match to within 0.05 m.
            Assert.Equal(111201.8, GeographyHelper.ComputeDistance(0, 0, 1, 0), 1);
            // Swapping the two points must give the same distance to six decimal places.
            Assert.Equal(GeographyHelper.ComputeDistance(31.23, 121.47, 39.9, 116.4), GeographyHelper.ComputeDistance(39.9, 116.4, 31.23, 121.47), 6);

            // wx4g0 sits on its parent's south and west edges, so those neighbours carry into the parent cell.
            var cells = GeographyHelper.GetGeoHashExpand("wx4g0");
            // Only the first cell's place is fixed; the other eight are compared after sorting.
            Assert.Equal("wx4g0", cells[0]);
            Assert.Equal(new[] { "wx4dz", "wx4ep", "wx4er", "wx4fb", "wx4fc", "wx4g0", "wx4g1", "wx4g2", "wx4g3" }, cells.OrderBy(c => c));
        }

        [Fact]
        public void MoneyToUpper_WritesCapitalFigures_WithNoZeroBeforeAnEmptyLowerSection()
        {
            // 20000.50 gives 贰万元伍角 with no 零 before 元 because its lower four digits are all zero.
            // 10500.30 keeps 零 for the empty thousands place before 伍佰. 1001.05 writes 零 once for
            // the empty hundreds and tens and again for the empty 角 before 伍分.
            var amounts = new[] { "10000", "100000", "20000.50", "100000000", "10500.30", "1001.05" };
            Assert.Equal(new[] { "壹万元整", "壹拾万元整", "贰万元伍角", "壹亿元整", "壹万零伍佰元叁角", "壹仟零壹元零伍分" },
                amounts.Select(JalriTia.MoneyToUpperHelper.MoneyToUpper));
        }

        [Fact]
        public void GB2312_EncodesChinese_AndAWriterWithItDeclaresItInXml()
        {
            // GB2312 maps 中 to two bytes and decodes them back.
            Assert.Equal(new byte[] { 0xD6, 0xD0 }, EncodingExt.GB2312.GetBytes("中"));
            Assert.Equal("中", EncodingExt.GB2312.GetString(new byte[] { 0xD6, 0xD0 }));

            // XmlWriter takes the encoding it declares from the writer's Encoding, so this writer
            // makes the declaration read gb2312 although the output is still a .NET string.
            var sw = new StringWriterWithEncoding(EncodingExt.GB2312);
            using (var xw = XmlWriter.Create(sw)) xw.WriteElementString("a", "中");
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"gb2312\"?>", sw.ToString());
        }

        [Fact]
        public void SimpleHttp_GetSendsTheHeaders_AndReadsTheReply()
        {
            using (var srv = new LocalHttp("称重 ok"))
            {
                // The custom header is passed as a dictionary and must arrive unchanged; the reply
                // holds Chinese, so it must also be decoded as UTF-8.
                var got = SimpleHttpHelper.SyncGetRequest(srv.Url + "q?x=1", headerKeyValues: new Dictionary<string, string> { { "X-Till", "01" } });
                Assert.Equal("称重 ok", got);
                Assert.Equal("GET /q?x=1", srv.Method + " " + srv.PathAndQuery);
                Assert.Equal("01", srv.Headers["X-Till"]);

                string async = null;
                var done = new System.Threading.ManualResetEventSlim();
                // The async call reports through callbacks, so the test waits on the event for up
                // to ten seconds. The error callback also sets the event and puts the message into
                // the compared value, so a failure shows up in the assertion instead of a hang.
                SimpleHttpHelper.AsyncGetRequest(srv.Url + "a", s => { async = s; done.Set(); }, whenError: e => { async = "error: " + e.ErrorMessage; done.Set(); });
                Assert.True(done.Wait(10000));
                Assert.Equal("称重 ok", async);
            }
        }

        [Fact]
        public void SimpleHttp_PostFormEncodesTheFields()
        {
            using (var srv = new LocalHttp("done"))
            {
                // AddData chains, so one form holds both fields.
                var form = SimpleHttpHelper.NewFormData().AddData("a", "1 2").AddData("b", "中");
                Assert.Equal("done", SimpleHttpHelper.SyncPostSimpleFormRequest(srv.Url, form));
                Assert.Equal("POST", srv.Method);
                Assert.Equal("application/x-www-form-urlencoded", srv.ContentType);
                // The space becomes '+', and 中 becomes its three UTF-8 bytes as lower-case percent
                // escapes.
                Assert.Equal("a=1+2&b=%e4%b8%ad", srv.Body);
            }
        }

        [Fact]
        public void SimpleHttp_PostMultipartCarriesFieldsAndFile()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "scale log");
            using (var srv = new LocalHttp("up"))
            {
                // Fields and files are both built with NewFormData. A file entry's value is the
                // file's path, and its part carries that file's name and contents.
                var r = SimpleHttpHelper.SyncPostMultipartFormRequest(srv.Url, SimpleHttpHelper.NewFormData().AddData("store", "01"), SimpleHttpHelper.NewFormData().AddData("f", file), authorization: "Bearer t1");
                Assert.Equal("up", r);
                Assert.StartsWith("multipart/form-data; boundary=", srv.ContentType);
                Assert.Equal("Bearer t1", srv.Headers["Authorization"]);
                Assert.Contains("name=\"store\"\r\n\r\n01", srv.Body);
                // The file part carries the bare file name and an octet-stream type ahead of the
                // contents.
                Assert.Contains("filename=\"" + Path.GetFileName(file) + "\"\r\nContent-Type: application/octet-stream\r\n\r\nscale log", srv.Body);
            }
            File.Delete(file);
        }

        [Fact]
        public void SimpleHttp_AFailedCallReturnsEmptyAndReportsTheError()
        {
            using (var srv = new LocalHttp("gone", 500))
            {
                string err = null;
                // A 500 reply gives an empty string, not the body, and the error callback receives
                // the URL that failed.
                Assert.Equal("", SimpleHttpHelper.SyncPostStringRequest(srv.Url, "{}", "application/json", whenError: e => err = e.Url));
                Assert.Equal(srv.Url, err);
            }
        }
    }

    /// <summary>
    /// Plain data class used as the round-trip subject for both the XML and JSON serializers.
    /// </summary>
    public class XmlParcel
    {
        public string Name { get; set; }
        public decimal Weight { get; set; }
    }

    public class ToolsHelperTests : TempDirTest
    {
        /// <summary>
        /// Each log kind writes one file per day under Syslog in the test directory, named by
        /// prefix and local date; this reads today's file.
        /// </summary>
        private string Log(string prefix) => File.ReadAllText(Path.Combine(Dir, "Syslog", prefix + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"));

        [Fact]
        public void PictureHelper_Base64RoundTrip_KeepsSizeAndColour()
        {
            var bmp = new Bitmap(40, 20);
            // A single fill colour lets any pixel be checked after the round trip.
            using (var g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(200, 30, 30));
            var b64 = PictureHelper.GetPicBase64(bmp);
            // Both decoders are checked; the first returns an Image and is cast to Bitmap.
            foreach (var back in new[] { (Bitmap)PictureHelper.GetImageFromBase64(b64), PictureHelper.GetBitmapFromBase64(b64) })
            {
                Assert.Equal(new Size(40, 20), back.Size);
                var p = back.GetPixel(20, 10);
                // Channels are checked within a range, so the round trip need not keep the colour
                // exactly.
                Assert.InRange(p.R, 180, 220);
                Assert.InRange(p.G, 10, 50);
            }
            // Base64 that does not decode to a picture yields null instead of throwing.
            Assert.Null(PictureHelper.GetImageFromBase64("bm90IGFuIGltYWdl"));
        }

        [Fact]
        public void PictureHelper_ResizesAndSquaresAPicture()
        {
            // Each call builds a new 300×200 picture, red on x 0–149 and blue on x 150–299.
            Bitmap RedBlue()
            {
                var b = new Bitmap(300, 200);
                using (var g = Graphics.FromImage(b)) { g.Clear(Color.Blue); g.FillRectangle(Brushes.Red, 0, 0, 150, 200); }
                return b;
            }
            // Resizing to width 150 keeps the 3:2 ratio, so the height becomes 200 × 150 / 300 =
            // 100.
            Assert.Equal(new Size(150, 100), PictureHelper.ResizeImge(RedBlue(), 150).Size);

            // The 300×200 picture sits 50 pixels down in the 300×300 square. So y 10 is white
            // padding, while at y 150 x 60 falls on the red half and x 240 on the blue half.
            var padded = PictureHelper.DoMakeSquareImage(RedBlue()).Data; // long side: the picture centred on white
            Assert.Equal(new Size(300, 300), padded.Size);
            Assert.Equal(new[] { Color.White, Color.Red, Color.Blue }.Select(c => c.ToArgb()), new[] { padded.GetPixel(150, 10), padded.GetPixel(60, 150), padded.GetPixel(240, 150) }.Select(c => c.ToArgb()));

            // Cropping keeps x 50–249 of the original, so cropped x 10 is original x 60 (red) and
            // cropped x 190 is original x 240 (blue).
            var cropped = PictureHelper.DoMakeSquareImage(RedBlue(), false).Data; // short side: the middle of the picture
            Assert.Equal(new Size(200, 200), cropped.Size);
            Assert.Equal(new[] { Color.Red, Color.Blue }.Select(c => c.ToArgb()), new[] { cropped.GetPixel(10, 100), cropped.GetPixel(190, 100) }.Select(c => c.ToArgb()));
        }

        [Fact]
        public void XMLHelper_ObjectAndFileRoundTrips()
        {
            // The Chinese name and the decimal weight must both survive serializing to XML and
            // back.
            var xml = XMLHelper.serializer(new XmlParcel { Name = "苹果", Weight = 1.25m });
            var back = XMLHelper.deserialize<XmlParcel>(xml);
            Assert.Equal("苹果", back.Name);
            Assert.Equal(1.25m, back.Weight);

            // The text read back must equal the text written exactly, with no XML declaration
            // added.
            XMLHelper.StringToXmlFile("<Set><Scale Com=\"COM2\" /></Set>", "scale.xml");
            Assert.Equal("<Set><Scale Com=\"COM2\" /></Set>", XMLHelper.XmlToString("scale.xml"));
        }

        [Fact]
        public void JsonHelper_RoundTrips_AndBadJsonIsLoggedAsDefault()
        {
            var json = JsonHelper.serializer(new XmlParcel { Name = "苹果", Weight = 1.25m });
            var back = JsonHelper.deserialize<XmlParcel>(json);
            Assert.Equal("苹果", back.Name);
            Assert.Equal(1.25m, back.Weight);

            // Malformed JSON gives null, the default for a class, and the bad text is written to
            // today's error log.
            Assert.Null(JsonHelper.deserialize<XmlParcel>("{oops"));
            Assert.Contains("{oops", Log("Err_log"));
        }

        [Fact]
        public void WebSignHelper_SignsTheSortedParameters()
        {
            // The keys are given out of order, and both signatures sort them so a comes before b.
            // GetMd5 returns upper-case hex and GetAIMd5 lower-case.
            var p = new Dictionary<string, string> { { "b", "2" }, { "a", "1" } };
            Assert.Equal("B41AB19144A0A94A02D36EFEF0782AA5", WebSignHelper.GetMd5(p, "K")); // MD5("a=1&b=2&key=K")
            Assert.Equal("c3ade36f19be6d39bae19ed4e8673071", WebSignHelper.GetAIMd5(p, "K")); // md5("a=1&b=2K")
        }

        [Fact]
        public void IPHelper_ReachesThisMachine_AndTellsAnOpenPortFromAClosedOne()
        {
            // A ping to loopback with a 1000 timeout must succeed, and the reported local address
            // must be IPv4.
            Assert.True(IPHelper.PingIp("127.0.0.1", 1000).Data);
            Assert.True(IPAddress.TryParse(IPHelper.GetLocalIP().Data, out var ip) && ip.AddressFamily == AddressFamily.InterNetwork);

            // An OS-chosen port with a live listener gives a known open port; stopping it in
            // finally frees the port even if the assert fails.
            var open = new TcpListener(IPAddress.Loopback, 0);
            open.Start();
            try { Assert.True(IPHelper.PingIpAndPort("127.0.0.1", ((IPEndPoint)open.LocalEndpoint).Port).IsDefaultBizSuccess); }
            finally { open.Stop(); }
            // A port just bound and released by FreePort has no listener, so the probe must fail.
            Assert.False(IPHelper.PingIpAndPort("127.0.0.1", LocalHttp.FreePort()).IsDefaultBizSuccess);
        }

        [Fact]
        public void Logs_WriteDailyFilesUnderSyslog_DebugOnlyWithDebugTest()
        {
            // The error log joins the message and the next argument with CRLF and ends the entry
            // with a newline, as the assertion below checks.
            _ErrorLog.Insert("scale lost", "COM2", null, "");
            _ActionLog.Insert("shift opened");
            _DebugLog.Insert("too early");
            // Debug entries are written only once debug.test exists in the test directory. So "too
            // early" is missing from the debug log and "frame read" is present.
            File.WriteAllText(Path.Combine(Dir, "debug.test"), "");
            _DebugLog.Insert("frame read");

            Assert.Contains("scale lost\r\nCOM2" + Environment.NewLine, Log("Err_log"));
            Assert.Contains("shift opened", Log("Act_log"));
            Assert.Contains("frame read", Log("Debug_log"));
            Assert.DoesNotContain("too early", Log("Debug_log"));
        }

        // Without a serial port, ReadInfo never reaches the frame parser, so the test calls the reader's own parser on frames it makes.
        [Theory]
        [InlineData("智崎/中崎SMART-A18*系列", "ST,GS,  1.250kg\r\nST,GS,  1.250kg\r\n", "1.25")]
        [InlineData("麟罗 ACS-PC", "ST,GS\r\nU.W. 0.0\r\nNET 1.250kg\r\n", "1.25")]
        [InlineData("七华-A 连续式", "=ST,+1.250,kg=ST,+1.250,kg", "1.25")]
        [InlineData("七华 连续式", "ST+001.250NT+001.250N", "1.25")]
        [InlineData("顶尖OS2X", "ST,GS,+001.250kg\r\n", "1.25")]
        [InlineData("迪宝G100/G310", "ST 1.250 kg", "1.25")]
        [InlineData("容大", "ST,GS,N001.250kg", "1.25")]
        [InlineData("容大协议2", "=001.250KT=001.250KT", "1.25")]
        [InlineData("容大Y2机器", "001250KG", "1.25")]
        [InlineData("大华ACS-15Ab", "12500 kg", "1.25")]
        [InlineData("浩顺T-76-70", "01250 00000", "1.25")]
        [InlineData("映拓GL-A622", "55 AA 00 00 00 00 00 04 E2 E6 ", "1.25")]
        [InlineData("映拓GL-A622", "55 AA 00 00 00 01 00 04 E2 E7 ", "-1.25")]
        public void WeightReader_DecodesEachModelsFrame(string model, string frame, string kg)
        {
            // DecodeWeightData is private, so it is reached by reflection and invoked with the
            // frame first and the model name second.
            var decode = typeof(WeightReader).GetMethod("DecodeWeightData", BindingFlags.NonPublic | BindingFlags.Instance);
            var wdata = (string)decode.Invoke(new WeightReader(), new object[] { frame, model });
            // Both sides are parsed as decimals, so 1.250 and 1.25 compare equal.
            Assert.Equal(decimal.Parse(kg), decimal.Parse(wdata));
        }

        [Fact]
        public void WeightReader_ChecksumAcceptsAGoodFrame_AndRejectsACorruptOne()
        {
            // The two frames differ in a single byte, which the check must catch.
            Assert.True(WeightReader.checkSum("55 AA 00 00 00 00 00 04 E2 E6"));
            Assert.False(WeightReader.checkSum("55 AA 00 00 00 00 00 04 E3 E6"));
        }
    }

    public class PosServerCommandTests
    {
        /// <summary>
        /// Exposes the protected attribute reader so the test can call it.
        /// </summary>
        private class ReplyParser : BaseParser
        {
            public string Attr(XmlNode n, string name) => GetXmlNodeAttributeValue(n, name);
        }

        [Fact]
        public void ClientCommand_WritesTheCommandAsEscapedXml()
        {
            // Remark holds XML-special characters, BeginDate includes a time, CustName is only a
            // space, and UserPass is left unset.
            var cmd = new ClientCommand { Command = "QueryMenu", UserID = "1001", Remark = "a<b&c", BeginDate = "2026-12-14 08:00", CustName = " " };
            var doc = new XmlDocument();
            // LoadXml succeeds only if the special characters were escaped, and InnerText gives
            // them back unescaped.
            doc.LoadXml(cmd.ToCommandXml());
            var root = doc.DocumentElement;
            Assert.Equal("ClientCommand", root.Name);
            Assert.Equal("20150908", root["Ver"].InnerText);
            // By default the command is wrapped: Command holds RC_Command, and the real name goes
            // in RC_CMD.
            Assert.Equal("RC_Command", root["Command"].InnerText);
            Assert.Equal("QueryMenu", root["RC_CMD"].InnerText);
            Assert.Equal("gb2312", root["CharSet"].InnerText);
            Assert.Equal("R", root["ServiceType"].InnerText);
            Assert.Equal("a<b&c", root["Remark"].InnerText);
            // The time part is dropped from the date. EndDate, never set, and the blank CustName
            // still appear as empty elements, but the unset UserPass is left out.
            Assert.Equal("2026-12-14", root["BeginDate"].InnerText);
            Assert.Equal("", root["EndDate"].InnerText);
            Assert.Equal("", root["CustName"].InnerText);
            Assert.Null(root["UserPass"]);

            // Passing false writes the name straight into Command, with no RC_CMD element.
            doc.LoadXml(cmd.ToCommandXml(false));
            Assert.Equal("QueryMenu", doc.DocumentElement["Command"].InnerText);
            Assert.Null(doc.DocumentElement["RC_CMD"]);
        }

        [Fact]
        public void BaseParser_ReadsAReplyAttribute_AndEmptyWhenMissing()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Reply Result=\"1\" Msg=\"成功\" />");
            var p = new ReplyParser();
            Assert.Equal("成功", p.Attr(doc.DocumentElement, "Msg"));
            // A missing attribute reads as an empty string, not null.
            Assert.Equal("", p.Attr(doc.DocumentElement, "Token"));
        }
    }

    public class ServiceClientTests : TempDirTest
    {
        private readonly StubServer srv;

        public ServiceClientTests()
        {
            // StartServer returns the running server, whose State records the requests received on
            // each channel for the tests to read.
            srv = StartServer();
        }

        [Fact]
        public void ChengLiYe_SendsTheMessage_AndReadsTheGatewaysCode()
        {
            var sms = new SmsClientChengLiYe();
            // The content mixes Chinese, a currency sign, '&' and '+', so the text the server
            // records shows it was encoded and decoded intact.
            var sent = sms.SendSmsMessage(new SmsInfo { UserName = "calrivo", Password = "sms123", Mobile = "13800000000", Content = "您的余额 ¥12.50 & 积分+3" });
            // On success the client returns a positive number as text and sets BizCode to Success.
            Assert.True(long.Parse(sent) > 0);
            Assert.Equal(SmsResp.Success, sms.BizCode);
            var got = srv.State.Received("sms").Last();
            Assert.Equal("13800000000", (string)got["Mobile"]);
            Assert.Equal("您的余额 ¥12.50 & 积分+3", (string)got["Content"]);

            // A wrong password makes the client return -1, set Failed and take BizMessage from the
            // gateway's reply.
            Assert.Equal("-1", sms.SendSmsMessage(new SmsInfo { UserName = "calrivo", Password = "wrong", Mobile = "13800000000", Content = "x" }));
            Assert.Equal(SmsResp.Failed, sms.BizCode);
            Assert.Equal("用户名或者密码不正确", sms.BizMessage);
        }

        [Fact]
        public void SimpleHttpClient_PostsEveryKey_AndAFailedCallIsAnError()
        {
            using (var http = new LocalHttp("busy", 503))
            {
                // A null value is sent as an empty field, not dropped, and the 503 makes the
                // result a failure that carries a message.
                var r = SimpleHttpClient.StartPostRequest(http.Url, new Dictionary<string, object> { { "n", 3 }, { "empty", null } });
                Assert.Equal("n=3&empty=", http.Body);
                Assert.False(r.IsDefaultBizSuccess);
                Assert.False(string.IsNullOrEmpty(r.Message));
            }
        }
    }
}
