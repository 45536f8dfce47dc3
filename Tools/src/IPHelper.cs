/*
 * Checks whether a host or a TCP port can be reached and finds a local IPv4 address. Each method
 * wraps its outcome in an Rslt: the success form carries the value, and the error form carries a
 * message with false or null. PingIp sends an ICMP echo, PingIpAndPort tries a TCP connection, and
 * GetLocalIP resolves the machine's own host name. All three catch exceptions and return them as
 * error results instead of throwing.
 */
using CL.BaseModel;
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Tools
{
    public class IPHelper
    {
        public static Rslt<bool> PingIp(string ipStr,int timeOut = 200)
        {
            try
            {
                Ping ping = new Ping();
                // timeOut is in milliseconds; any reply status other than Success, including a
                // timeout, becomes an error result carrying false.
                PingReply pr = ping.Send(ipStr, timeOut);
                if (pr.Status == IPStatus.Success)
                {
                    return new Rslt<bool>().BizSuccessRslt(null, true);
                }
                return new Rslt<bool>().BizErrorRslt("连接不到主机(" + ipStr + ")", false);
            }
            catch (Exception ex)
            {
                return new Rslt<bool>().BizErrorRslt(ex.Message, false);
            }
        }

        public static Rslt<bool> PingIpAndPort(string ipStr,int port,int timeOut = 200)
        {
            TcpClient t = new TcpClient();
            t.SendTimeout = t.ReceiveTimeout = timeOut;
            try
            {
                t.Connect(ipStr, port);
                // Connect either returns connected or throws, so a refused or unreachable port
                // normally arrives through the catch with the socket's own message.
                if (t.Connected)
                {
                    return new Rslt<bool>().BizSuccessRslt(null, true);
                }
                else
                {
                    return new Rslt<bool>().BizErrorRslt("服务未找到", false);
                }
            }
            catch (Exception ex)
            {
                return new Rslt<bool>().BizErrorRslt(ex.Message, false);
            }
            finally
            {
                // Close runs on every path, including the returns inside try, so the client is
                // released whether the connection succeeded or threw.
                t.Close();
            }
           
        }

        public static Rslt<string> GetLocalIP()
        {
            try
            {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(Dns.GetHostName());//获得本地计算机名        
                for (int i = 0; i < ipHostEntry.AddressList.Length; i++)
                {
                    // Returns the first IPv4 entry in the order DNS lists them; IPv6 entries are
                    // skipped, and a host with only IPv6 addresses falls through to the error
                    // result.
                    if (ipHostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)//InterNetwork值表示IPv4（InterNetwork值代表了“IPv4”）    
                    {
                        return new Rslt<string>().BizSuccessRslt(null, ipHostEntry.AddressList[i].ToString());//获取IPv4地址  
                    }
                }
                return new Rslt<string>().BizErrorRslt("未能获取本机IP", null);
            }
            catch (Exception ex)
            {
                return new Rslt<string>().BizErrorRslt(ex.Message, null);
            }
        }
    }
}
