using JalriTia.Extension;
using System;
using System.Drawing;
using System.IO;

namespace Tools
{
    /// <summary>
    /// Every setting is read from the ini file on each access, so edits to the file take effect
    /// without a restart; nothing is cached here.
    /// </summary>
    public static class TDConfig
    {
        /// <summary>
        /// The path depends on the process working directory, not the executable's folder, so
        /// starting the client from another directory reads a different ini file.
        /// </summary>
        private static string iniPath = Environment.CurrentDirectory + "\\CalriVo.ini";
        private static IniFile iniFile = new IniFile(iniPath);

        /// <summary>
        /// 电子称的类型
        /// </summary>
        public static string WeightDevType
        {
            get
            {
                // Defaulting getters write the default back on first read, so opening the settings
                // once fills the ini file with every key that was missing.
                string weightDevType = iniFile.IniReadValue("WeightSet", "WeightDevType");
                if (weightDevType.IsNullOrEmpty())
                {
                    weightDevType = "顶尖OS2X";
                    iniFile.IniWriteValue("WeightSet", "WeightDevType", weightDevType);
                }
                return weightDevType;
            }
        }

        /// <summary>
        /// 电子称端口
        /// </summary>
        public static string WeightDevCom
        {
            get
            {
                string weightDevCom = iniFile.IniReadValue("WeightSet", "WeightDevCom");
                if (weightDevCom.IsNullOrEmpty())
                {
                    weightDevCom = "com2";
                    iniFile.IniWriteValue("WeightSet", "WeightDevCom", weightDevCom);
                }
                return weightDevCom;
            }
        }

        /// <summary>
        /// 电子称频率
        /// </summary>
        public static string WeightDevRate
        {
            get
            {
                string weightDevRate = iniFile.IniReadValue("WeightSet", "WeightDevRate");
                if (weightDevRate.IsNullOrEmpty())
                {
                    weightDevRate = "9600";
                    iniFile.IniWriteValue("WeightSet", "WeightDevRate", weightDevRate);
                }
                return weightDevRate;
            }
        }

        /// <summary>
        /// 电子称称重小数位数
        /// </summary>
        public static string WtDevRoundOp
        {
            get
            {
                string wtDevRoundOp = iniFile.IniReadValue("WeightSet", "WtDevRoundOp");
                if (wtDevRoundOp.IsNullOrEmpty())
                {
                    wtDevRoundOp = "0.000";
                    iniFile.IniWriteValue("WeightSet", "WtDevRoundOp", wtDevRoundOp);
                }
                return wtDevRoundOp;
            }
        }

        /// <summary>
        /// 电子称小于字段值立即计算并显示托盘重量
        /// </summary>
        public static decimal WeightDevSPValue
        {
            get
            {
                // An unreadable or non-positive value falls back to 1, so this threshold is always
                // greater than zero.
                decimal weightDevSPValue = iniFile.IniReadValue("WeightSet", "WeightDevSPValue").ConvertToDecimal(1);
                if (weightDevSPValue <= 0) weightDevSPValue = 1;
                return weightDevSPValue;
            }
        }

        /// <summary>
        /// 称重的货品编号
        /// </summary>
        public static string WeightFoodNo
        {
            get
            {
                string weightFoodNo = iniFile.IniReadValue("WeightSet", "WeightFoodNo");
                return weightFoodNo.NotNullOrTrimEmpty();
            }
        }

        /// <summary>
        /// 托盘重量
        /// </summary>
        public static decimal CanPanWeight
        {
            get
            {
                decimal canPanWeight = iniFile.IniReadValue("WeightSet", "CanPanWeight").ConvertToDecimal(0);
                // A negative tray weight is clamped to 0 so it never adds weight to a reading.
                return canPanWeight > 0 ? canPanWeight : 0;
            }
        }

        /// <summary>
        /// 称重后加的货品
        /// </summary>
        public static string AutoAddFoods
        {
            get
            {
                string autoAddFoods = iniFile.IniReadValue("WeightSet", "AutoAddFoods");
                return autoAddFoods.NotNullOrTrimEmpty();
            }
        }

        /// <summary>
        /// 多少秒自动关闭吊牌授权窗口
        /// </summary>
        public static int CloseZhaoLingFormSecondes
        {
            get
            {
                // The string falls back to "10" and the parse falls back to 10, so a non-numeric
                // value in the file still yields 10 but is not rewritten.
                string autoAddFoods = iniFile.IniReadValue("SysSet", "CloseZhaoLingFormSecondes");
                if (string.IsNullOrEmpty(autoAddFoods))
                {
                    autoAddFoods = "10";
                    iniFile.IniWriteValue("SysSet", "CloseZhaoLingFormSecondes", autoAddFoods);
                }
                return autoAddFoods.ConvertToInt(10);
            }
        }

        /// <summary>
        /// AI识别次数(1-10次，每次2秒)
        /// </summary>
        public static int AICheckTimes
        {
            get
            {
                string autoAddFoods = iniFile.IniReadValue("SysSet", "AICheckTimes");
                if (string.IsNullOrEmpty(autoAddFoods))
                {
                    autoAddFoods = "1";
                    iniFile.IniWriteValue("SysSet", "AICheckTimes", autoAddFoods);
                }
                return autoAddFoods.ConvertToInt(1);
            }
        }

        /// <summary>
        /// 查询的最大结果集 横
        /// </summary>
        public static int ChooseFoodsX
        {
            get
            {
                string autoAddFoods = iniFile.IniReadValue("SysSet", "ChooseFoodsX");
                if (string.IsNullOrEmpty(autoAddFoods))
                {
                    autoAddFoods = "5";
                    iniFile.IniWriteValue("SysSet", "ChooseFoodsX", autoAddFoods);
                }
                return autoAddFoods.ConvertToInt(5);
            }
        }

        /// <summary>
        /// 查询的最大结果集 列
        /// </summary>
        public static int ChooseFoodsY
        {
            get
            {
                string autoAddFoods = iniFile.IniReadValue("SysSet", "ChooseFoodsY");
                if (string.IsNullOrEmpty(autoAddFoods))
                {
                    autoAddFoods = "6";
                    iniFile.IniWriteValue("SysSet", "ChooseFoodsY", autoAddFoods);
                }
                return autoAddFoods.ConvertToInt(6);
            }
        }

        /// <summary>
        /// 主界面背景色
        /// </summary>
        public static Color BackColor
        {
            get
            {
                string ss = iniFile.IniReadValue("SysSet", "BackColor");
                // Empty and unparsable values both give the same default color; ColorTranslator
                // accepts forms such as "#11C6DC" or a named color.
                if (string.IsNullOrEmpty(ss)) return Color.FromArgb(17, 198, 220);
                try
                {
                    return ColorTranslator.FromHtml(ss);
                }
                catch (Exception ex)
                {
                    return Color.FromArgb(17, 198, 220);
                }

            }
        }

        /// <summary>
        /// 主界面前景色
        /// </summary>
        public static Color ForeColor
        {
            get
            {
                string ss = iniFile.IniReadValue("SysSet", "ForeColor");
                if (string.IsNullOrEmpty(ss)) return Color.Black;
                try
                {
                    return ColorTranslator.FromHtml(ss);
                }
                catch (Exception eess)
                {

                    return Color.Black;
                }
            }
        }

        /// <summary>
        /// 后台服务地址
        /// </summary>
        public static string SaaSUrl
        {
            get
            {
                // Addresses are not written back, so the ini file only holds one that was set on
                // purpose. Callers append "/api/...", so a trailing slash is dropped.
                string saasUrl = iniFile.IniReadValue("BaseSet", "SaaSUrl");
                if (saasUrl.IsNullOrTrimEmpty()) return "https://saas.vendor.example";
                return saasUrl.Trim().TrimEnd('/');
            }
        }

        /// <summary>
        /// 主服务器地址(短信、支付域名)
        /// </summary>
        public static string MasterSvrUrl
        {
            get
            {
                string masterSvrUrl = iniFile.IniReadValue("BaseSet", "MasterSvrUrl");
                if (masterSvrUrl.IsNullOrTrimEmpty()) return "https://master.sms-service.example/handler/SaasClientHandler.ashx";
                return masterSvrUrl.Trim();
            }
        }

        /// <summary>
        /// 调试模式的主服务器地址
        /// </summary>
        public static string MasterSvrTestUrl
        {
            get
            {
                // Without its own key the test address follows MasterSvrUrl when that key is set,
                // so one key is enough to point both at the same server.
                string masterSvrTestUrl = iniFile.IniReadValue("BaseSet", "MasterSvrTestUrl");
                if (!masterSvrTestUrl.IsNullOrTrimEmpty()) return masterSvrTestUrl.Trim();
                if (!iniFile.IniReadValue("BaseSet", "MasterSvrUrl").IsNullOrTrimEmpty()) return MasterSvrUrl;
                return "https://mastertest.sms-service.example/handler/SaasClientHandler.ashx";
            }
        }

        /// <summary>
        /// 吉信通短信网关地址格式:{0}用户 {1}密码 {2}手机号 {3}内容 {4}定时
        /// </summary>
        public static string SmsJiXinTongUrl
        {
            get
            {
                string smsUrl = iniFile.IniReadValue("BaseSet", "SmsJiXinTongUrl");
                if (smsUrl.IsNullOrTrimEmpty()) return "http://service.winic.org:8009/sys_port/gateway?id={0}&pwd={1}&to={2}&content={3}&time={4}";
                return smsUrl.Trim();
            }
        }

        /// <summary>
        /// 诚立业短信网关地址
        /// </summary>
        public static string SmsChengLiYeUrl
        {
            get
            {
                string smsUrl = iniFile.IniReadValue("BaseSet", "SmsChengLiYeUrl");
                if (smsUrl.IsNullOrTrimEmpty()) return "http://sms-cly.cn/smsSend.do";
                return smsUrl.Trim();
            }
        }
        #region 基础配置

        /// <summary>
        /// 仅能选择IC卡会员吊牌
        /// </summary>
        public static bool ChooseNotICCard
        {
            get
            {
                string s = iniFile.IniReadValue("SysSet", "ChooseNotICCard");
                if (string.IsNullOrEmpty(s))
                {
                    s = "N";
                    iniFile.IniWriteValue("SysSet", "ChooseNotICCard", s);
                }
                // Flags compare case-insensitively with "Y"; any other non-empty value, including
                // "yes", reads as false.
                return s.ToUpper() == "Y";
            }
        }

        /// <summary>
        /// 是否允许0元购下单
        /// </summary>
        public static bool CanOrderZeroPay
        {
            get
            {
                string s = iniFile.IniReadValue("SysSet", "CanOrderZeroPay");
                if (string.IsNullOrEmpty(s))
                {
                    s = "N";
                    iniFile.IniWriteValue("SysSet", "CanOrderZeroPay", s);
                }
                return s.ToUpper() == "Y";
            }
        }

        /// <summary>
        /// 下单是否发送短信
        /// </summary>
        public static bool SendMbSms
        {
            get
            {
                string s = iniFile.IniReadValue("SysSet", "SendMbSms");
                if (string.IsNullOrEmpty(s))
                {
                    s = "N";
                    iniFile.IniWriteValue("SysSet", "SendMbSms", s);
                }
                return s.ToUpper() == "Y";
            }
        }

        /// <summary>
        /// 吊牌授权时默认查询吊牌类型
        /// </summary>
        public static string MbAddDefaultType
        {
            get
            {
                string dd = iniFile.IniReadValue("SysSet", "MbAddDefaultType");
                // This maps null to an empty string, so callers never receive null from this
                // getter.
                if (string.IsNullOrEmpty(dd)) dd = "";
                return dd;
            }
        }

        /// <summary>
        /// 是否允许搜索会员手机号
        /// </summary>
        public static bool AddMbOnlyMbMobile
        {
            get
            {
                string dd = iniFile.IniReadValue("SysSet", "AddMbOnlyMbMobile");
                if (string.IsNullOrEmpty(dd))
                {
                    dd = "Y";
                    iniFile.IniWriteValue("SysSet", "AddMbOnlyMbMobile", dd);
                }
                return dd.ToUpper() == "Y";
            }
        }

        /// <summary>
        /// 打印机
        /// </summary>
        public static string PrinterName
        {
            get
            {
                return iniFile.IniReadValue("SysSet", "PrinterName");
            }
        }

        /// <summary>
        /// 打印模版
        /// </summary>
        public static string PosBill
        {
            get
            {
                return iniFile.IniReadValue("SysSet", "PosBill");
            }
        }

        /// <summary>
        /// 打印小票标题
        /// </summary>
        public static string PrintTitle
        {
            get
            {
                return iniFile.IniReadValue("SysSet", "PrintTitle");
            }
        }

        /// <summary>
        /// 下单显示价格所用的类型
        /// </summary>
        public static int OrderAmtType
        {
            get
            {
                return iniFile.IniReadValue("SysSet", "OrderAmtType").ConvertToInt(0);
            }
        }

        /// <summary>
        /// 选择钱柜类型和钱柜打开打印机端口
        /// </summary> 
        public static string CashBox
        {
            get
            {
                string cashBox = iniFile.IniReadValue("SysSet", "CashBox");
                if (cashBox.IsNullOrEmpty())
                {
                    // The default is returned without being written back, unlike most settings
                    // here, so the key stays absent from the ini file.
                    return "27,112,0,128,128";
                }
                return cashBox;
            }
        }

        public static int ScanBarcodeTimes
        {
            get
            {
                string scanTimes = iniFile.IniReadValue("SysSet", "ScanBarcodeTimes");
                // Zero or a non-numeric value counts as unset, so this always returns a non-zero
                // number; a negative value is passed through unchanged.
                if (scanTimes.IsNullOrEmpty() || scanTimes.ConvertToInt(0) == 0)
                {
                    scanTimes = "200";
                    iniFile.IniWriteValue("SysSet", "ScanBarcodeTimes", scanTimes);
                }
                return scanTimes.ConvertToInt(200);
            }
        }
        #endregion

        #region 顾客显示屏配置

        /// <summary>
        /// 顾客显示屏
        /// </summary>
        public static string GuestDisplay
        {
            get
            {
                return iniFile.IniReadValue("SysSet", "GuestDisplay");
            }
        }

        /// <summary>
        /// 顾客显示屏端口
        /// </summary>
        public static string GuestDisplayComPort
        {
            get
            {
                return iniFile.IniReadValue("SysSet", "GuestDisplayComPort");
            }
        }

        /// <summary>
        /// 顾客显示屏波特率
        /// </summary>
        public static string GuestDisplayComBtl
        {
            get
            {
                return iniFile.IniReadValue("SysSet", "GuestDisplayComBtl");
            }
        }

        public static bool DownMbInfo
        {
            get
            {
                string s = iniFile.IniReadValue("SysSet", "DownMbInfo");
                if (string.IsNullOrEmpty(s))
                {
                    s = "N";
                    iniFile.IniWriteValue("SysSet", "DownMbInfo", s);
                }
                return s.ToUpper() == "Y";
            }
        }
        #endregion

        #region 快捷键配置
        /// <summary>
        /// 快捷键配置
        /// </summary>
        public static string SimpleFoodStr
        {
            get
            {
                string simpleFoodStr = iniFile.IniReadValue("SysSet", "SimpleFoodStr");
                if (simpleFoodStr.IsNullOrEmpty())
                {
                    // An empty key is written so the entry appears in the file for editing;
                    // callers get an empty string, never null.
                    iniFile.IniWriteValue("SysSet", "SimpleFoodStr", "");
                    return "";
                }
                return simpleFoodStr;
            }
        }
        /// <summary>
        /// 改价快捷键列表
        /// </summary>
        public static string SimplePriceFoodStr
        {
            get
            {
                string SimplePriceFoodStr = iniFile.IniReadValue("SysSet", "SimplePriceFoodStr");
                if (SimplePriceFoodStr.IsNullOrEmpty())
                {
                    iniFile.IniWriteValue("SysSet", "SimplePriceFoodStr", "");
                    return "";
                }
                return SimplePriceFoodStr;
            }
        }

        /// <summary>
        /// 自动播放请支付语音
        /// </summary>
        public static bool PlayPayPlease
        {
            get
            {
                string playPayPlease = iniFile.IniReadValue("SysSet", "PlayPayPlease");
                if (string.IsNullOrEmpty(playPayPlease))
                {
                    playPayPlease = "Y";
                    iniFile.IniWriteValue("SysSet", "PlayPayPlease", playPayPlease);
                }
                return playPayPlease.ToUpper() == "Y";
            }
        }

        /// <summary>
        /// 自动播放数量和金额（多项计入时播放）
        /// </summary>
        public static bool PlayOrderAmt
        {
            get
            {
                string playPayPlease = iniFile.IniReadValue("SysSet", "PlayOrderAmt");
                if (string.IsNullOrEmpty(playPayPlease))
                {
                    playPayPlease = "N";
                    iniFile.IniWriteValue("SysSet", "PlayOrderAmt", playPayPlease);
                }
                return playPayPlease.ToUpper() == "Y";
            }
        }

        /// <summary>
        /// 自动播放折扣金额（金额低于10元时播放）
        /// </summary>
        public static bool PlayOrderDiscAmt
        {
            get
            {
                string playPayPlease = iniFile.IniReadValue("SysSet", "PlayOrderDiscAmt");
                if (string.IsNullOrEmpty(playPayPlease))
                {
                    playPayPlease = "N";
                    iniFile.IniWriteValue("SysSet", "PlayOrderDiscAmt", playPayPlease);
                }
                return playPayPlease.ToUpper() == "Y";
            }
        }
        #endregion


        public static string Sound_PayPlease
        {
            get
            {
                return Environment.CurrentDirectory + "\\Sounds\\PayPlease.wav";
            }
        }
        public static string Sound_PayTogether
        {
            get
            {
                return Environment.CurrentDirectory + "\\Sounds\\PayTogether.wav";
            }
        }
        public static string Sound_PaySuccess
        {
            get
            {
                return Environment.CurrentDirectory + "\\Sounds\\PaySuccess.wav";
            }
        }
        /// <summary>
        /// 结账时先生成订单再付款
        /// </summary>
        public static bool PayAfterPayButton
        {
            get
            {
                string b = iniFile.IniReadValue("WeightSet", "PayAfterPayButton");
                // Unlike the other flags, a missing value is not written back and defaults to
                // false.
                if (b.IsNullOrEmpty()) return false;
                return b.ToUpper() == "Y";
            }
        }


        /// <summary>
        /// AI识别时，自动关闭识别窗体
        /// </summary>
        public static bool AutoCloseFoodForm
        {
            get
            {
                string b = iniFile.IniReadValue("SysSet", "AutoCloseFoodForm");
                if (b.IsNullOrEmpty())
                {
                    b = "Y";
                    iniFile.IniWriteValue("SysSet", "AutoCloseFoodForm", b);
                }
                return b.ToUpper() == "Y";
            }
        }
        /// <summary>
        /// AI识别后再编辑已加的货品
        /// </summary>
        public static bool AIEditingAfterAI
        {
            get
            {
                string b = iniFile.IniReadValue("WeightSet", "AIEditingAfterAI");
                if (b.IsNullOrEmpty())
                {
                    b = "N";
                    iniFile.IniWriteValue("WeightSet", "AIEditingAfterAI", b);
                }
                return b.ToUpper() == "Y";
            }
        }

        /// <summary>
        /// 当前操作员的Token
        /// </summary>
        public static string LoginToken { set; get; }
        /// <summary>
        /// 当前操作员的ID
        /// </summary>
        public static string LoginUserID { set; get; }
        /// <summary>
        /// 当前操作员的名称
        /// </summary>
        public static string LoginUserName { set; get; }

        /// <summary>
        /// 货品下载每页数量
        /// </summary>
        public static int DownLoadPageSize
        {
            get
            {
                int b;
                // When parsing fails, b holds the fallback 5000 and the default is written back; a
                // parsed value of zero or a negative number is returned as is.
                if (!ConvertHelper.TryParseInt(iniFile.IniReadValue("BaseSet", "DownLoadPageSize"), out b, 5000))
                {
                    iniFile.IniWriteValue("BaseSet", "DownLoadPageSize", "5000");
                }
                return b;
            }
        }


        /// <summary>
        /// 打印小票的样式 true=19.5cm，false=23.5cm
        /// 指针式19.5cm/热敏式23.5cm
        /// </summary>
        public static bool PrintType
        {
            get
            {
                string ss = iniFile.IniReadValue("BaseSet", "PrintType");
                // A missing value counts as true, so only an explicit non-"Y" value selects the
                // 23.5cm style.
                if (ss.IsNullOrEmpty() || ss.ToUpper() == "Y") return true;
                return false;
            }
        }

        /// <summary>
        /// 调试模式的开关文件
        /// </summary>
        public static bool IsDebugMode
        {
            get
            {
                // Debug mode is on while this file exists in the working directory, and it is
                // checked on every access.
                return File.Exists(Environment.CurrentDirectory + "\\debug.test");
            }
        }


        /// <summary>
        /// 本机名称
        /// </summary>
        public static string PcName
        {
            get
            {
                // This is the DNS host name of the machine, which can differ from the NetBIOS
                // computer name.
                return System.Net.Dns.GetHostName();
            }
        }
    }
}
