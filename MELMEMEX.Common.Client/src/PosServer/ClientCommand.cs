/*
 * Builds the XML request document for the POS server from a flat bag of string properties. The
 * caller fills the properties it needs and then calls ToCommandXml. That method writes a fixed
 * gb2312 declaration and then one element per serialized property, in a fixed order, inside a
 * ClientCommand root. Each element goes through AppendIfNotNull, so a null property leaves its
 * element out, a blank one gives an empty element, and any other value is XML-escaped. A few
 * elements get defaults or fixed values, and the two date fields are normalized by FormatDate
 * first.
 */
using System;
using System.Security;
using System.Text;
using JalriTia.Extension;
using JalriTia.Http;

namespace MELMEMEX.Common.Client.PosServer
{
    public class ClientCommand
    {
        /// <summary>
        /// Used as the CharSet element value when CharSet is null or blank.
        /// </summary>
        private const string DEFAULT_CHARSET = "gb2312";

        /// <summary>
        /// Prepended to every document as is, so the declared encoding stays gb2312 whatever
        /// CharSet holds.
        /// </summary>
        private const string XML_DECLARATION = "<?xml version=\"1.0\" encoding=\"gb2312\"?>";

        private const string DesIV = "<DES_IV>";
        private const string DesKey = "<DES_KEY>";

        /// <summary>
        /// Sent as the Ver element when Ver is null or blank.
        /// </summary>
        public const string RequestVer = "20150908";

        #region Public props

        public string ClientVer { get; set; }

        public string ClientSign { get; set; }

        public string CharSet { get; set; }

        #region 快点餐部分

        public string CashierID { get; set; }
        public string PosNo { get; set; }
        public string DevSerial { get; set; }
        public string OrderPackStyle { get; set; }
        public string DeskNo { get; set; }
        public string WaiterMan { get; set; }
        public string CustCount { get; set; }
        public string OrdRemarkDef { get; set; }
        public string OrdRemarkManual { get; set; }
        public string UniqueFlowNo { get; set; }
        public string WxCustName { get; set; }
        public string WxCustAddr { get; set; }
        public string WxCustRemark { get; set; }
        public string WxBookPersons { get; set; }
        public string WxBookTime { get; set; }

        #endregion

        #region 扫描器部分

        public string RcCmd { get; set; }

        #endregion

        #region 其它

        public string Ver { get; set; }

        /// <summary>
        /// 订单追踪密码
        /// </summary>
        public string YyZlPass { get; set; }

        /// <summary>
        /// 微信点菜加密密码
        /// </summary>
        public string WxdcPass { get; set; }

        public string VmDogNo { get; set; }

        public string FuncType { get; set; }

        /// <summary>
        /// 自动开卡
        /// </summary>
        public string WxKcAutoGenPaiHao { get; set; }


        public string WxTableManage { get; set; }

        public string WxOnlinePayStyle { get; set; }

        public string WxWmStartAmt { get; set; }

        public string WxESaleTime { get; set; }

        public string WxBSaleTime { get; set; }

        public string DcConfirmPaidBill { get; set; }

        public string DcFuncStr { get; set; }

        public string DcCatView { get; set; }

        #endregion

        public string BsAuthPass { get; set; }
        public string WxAppId { get; set; }
        public string WxAppSecret { get; set; }


        public string StoreName { get; set; }

        public string Version { get; set; }

        public string MenuState { get; set; }

        public string URL { get; set; }

        public string MenuFunc { get; set; }

        public string MenuType { get; set; }

        public string MenuName { get; set; }

        public string MenuPrtId { get; set; }

        public string MenuId { get; set; }

        public string CltVersion { get; set; }

        public string UserLevel { get; set; }


        public string JwKeyValue { get; set; }

        public string JwKeyCode { get; set; }

        public string JxsToken { get; set; }


        public string DevType { get; set; }

        public string Command { get; set; }

        public string CommandMode { get; set; }

        public string UserID { get; set; }

        public string UserPass { get; set; }

        public string UserOldPass { get; set; }

        public string UserNewPass { get; set; }

        public string CustName { get; set; }

        public string CustProv { get; set; }

        public string CustArea { get; set; }

        public string CustAddr { get; set; }

        public string CustTel { get; set; }

        public string CustMan { get; set; }

        public string CustNum { get; set; }

        public string SoftType { get; set; }

        public string UserCount { get; set; }

        public string SnCode { get; set; }

        public string Remark { get; set; }

        public string DogNo { get; set; }

        public string CmPro { get; set; }


        public string CmProExt { get; set; }

        public string CustRemark { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string QryType { get; set; }

        public string FlowID { get; set; }
 
        public string StoreNo { get; set; }

        public string WxOpenId { get; set; }

        public string WxAccount { get; set; }

        public string WxToken { get; set; }

        public string FollowType { get; set; }

        public string DataType { get; set; }

        public string MobileNo { get; set; }

        public string WxBindType { get; set; }

        public string WxMenuKey { get; set; }

        public string WxUserMsgStr { get; set; }

        public string DogPass { get; set; }

        public string FlowNo { get; set; }

        public string ClientType { get; set; }

        public string DogCertify { get; set; }

        public string PayType { get; set; }

        public string NickName { get; set; }

        /// <summary>
        /// 排序依据(模块过滤,业务模式)
        /// </summary>
        public string OrderCount { get; set; }

        public string ServiceType { get; set; }

        public string DcAuthPass { get; set; }

        public string FwAuthPass { get; set; }

        public string SuportRmbPay { get; set; }

        public string WxOrderType { get; set; }

        public string ValidCode { get; set; }

        public string WxTextMsg { get; set; }

        public string WxPaidFlag { get; set; }

        public string WxUnPaidKitMode { get; set; }

        public string WxWaiMaiRemark { get; set; }

        public string WxRoundOptionExt { get; set; }

        public string TerminalSn { get; set; }

        public string OrderPay { get; set; }

        public string ClickedPay { get; set; }


        #region 模块状态

        public string YyzlDogState { get; set; }

        public string WxdcDogState { get; set; }

        public string FwzlDogState { get; set; }

        public string QrpayDogState { get; set; }

        #endregion

        public string QuickMode { get; set; }

        public string XmlTokenStr { get; set; }

        /// <summary>
        /// 房间信息
        /// </summary>
        public string RoomNo { get; set; }

        public string CardNo { get; set; }

        public string UseMemberPrice { get; set; }
        public string CheckOnly { get; set; }

        #endregion

        /// <summary>
        /// 指令转换为XML
        /// </summary>
        /// <param name="isRcCommand"></param>
        /// <returns></returns>
        public string ToCommandXml(bool isRcCommand = true)
        {
            // The document is built by plain string concatenation, so every value must go through
            // AppendIfNotNull for escaping.
            var sb = new StringBuilder();
            sb.Append(XML_DECLARATION);
            sb.Append("<ClientCommand>");
            // RequestVer is supplied as the default argument for Ver, so the Ver element is always
            // present.
            AppendIfNotNull(sb, "Ver", Ver.NotNullOrTrimEmpty(RequestVer));
            // In RC mode the Command element carries the literal "RC_Command" and the caller's
            // Command moves to RC_CMD. For example, Command "Login" gives
            // <Command>RC_Command</Command><RC_CMD>Login</RC_CMD>. Otherwise it gives
            // <Command>Login</Command>.
            if (isRcCommand)
            {
                AppendIfNotNull(sb, "Command", "RC_Command");
                AppendIfNotNull(sb, "RC_CMD", Command);
            }
            else
            {
                AppendIfNotNull(sb, "Command", Command);
            }

            // These two element values come from constants, not from the JwKeyCode and JwKeyValue
            // properties, so setting those properties does not change the output.
            AppendIfNotNull(sb, "JwKeyCode", "<JW_KEY_CODE>");
            AppendIfNotNull(sb, "JwKeyValue", "<JW_KEY_VALUE>");
            // CharSet falls back to DEFAULT_CHARSET, so this element is always written.
            AppendIfNotNull(sb, "CharSet", CharSet.NotNullOrTrimEmpty(DEFAULT_CHARSET));
            AppendIfNotNull(sb, "DevType", DevType);
            AppendIfNotNull(sb, "UserID", UserID);
            AppendIfNotNull(sb, "UserPass", UserPass);
            AppendIfNotNull(sb, "UserOldPass", UserOldPass);
            AppendIfNotNull(sb, "UserNewPass", UserNewPass);
            AppendIfNotNull(sb, "CustName", CustName);
            AppendIfNotNull(sb, "CustProv", CustProv);
            AppendIfNotNull(sb, "CustArea", CustArea);
            AppendIfNotNull(sb, "CustAddr", CustAddr);
            AppendIfNotNull(sb, "CustTel", CustTel);
            AppendIfNotNull(sb, "CustMan", CustMan);
            AppendIfNotNull(sb, "CustNum", CustNum);
            AppendIfNotNull(sb, "SoftType", SoftType);
            AppendIfNotNull(sb, "UserCount", UserCount);
            AppendIfNotNull(sb, "SnCode", SnCode);
            AppendIfNotNull(sb, "Remark", Remark);
            AppendIfNotNull(sb, "DogNo", DogNo);
            AppendIfNotNull(sb, "CmPro", CmPro);
            AppendIfNotNull(sb, "CmProExt", CmProExt);
            AppendIfNotNull(sb, "CustRemark", CustRemark);
            // FormatDate turns null into an empty string, so an unset BeginDate or EndDate still
            // yields an empty element such as <BeginDate /> instead of being left out.
            AppendIfNotNull(sb, "BeginDate", FormatDate(BeginDate));
            AppendIfNotNull(sb, "EndDate", FormatDate(EndDate));
            AppendIfNotNull(sb, "QryType", QryType);
            AppendIfNotNull(sb, "FlowID", FlowID);
            AppendIfNotNull(sb, "FlowNo", FlowNo);
            AppendIfNotNull(sb, "StoreNo", StoreNo);
            // Several element names differ from their property names in case or prefix (wxOpenId,
            // wx_SuportRmbPay, roomNo, and others). Keep the literal spelling when editing.
            AppendIfNotNull(sb, "wxOpenId", WxOpenId);
            AppendIfNotNull(sb, "wxAccount", WxAccount);
            AppendIfNotNull(sb, "wxToken", WxToken);
            AppendIfNotNull(sb, "FollowType", FollowType);
            AppendIfNotNull(sb, "DataType", DataType);
            AppendIfNotNull(sb, "MobileNo", MobileNo);
            AppendIfNotNull(sb, "wxBindType", WxBindType);
            AppendIfNotNull(sb, "wxMenuKey", WxMenuKey);
            AppendIfNotNull(sb, "wxUserMsgStr", WxUserMsgStr);
            AppendIfNotNull(sb, "DogPass", DogPass);
            // ServiceType defaults to "R" when unset, so this element is always present.
            AppendIfNotNull(sb, "ServiceType", ServiceType.NotNullOrTrimEmpty("R"));
            AppendIfNotNull(sb, "dcAuthPass", DcAuthPass);
            AppendIfNotNull(sb, "fwAuthPass", FwAuthPass);
            AppendIfNotNull(sb, "wx_SuportRmbPay", SuportRmbPay);
            AppendIfNotNull(sb, "wxOrderType", WxOrderType);
            AppendIfNotNull(sb, "ValidCode", ValidCode);
            AppendIfNotNull(sb, "WxTextMsg", WxTextMsg);
            AppendIfNotNull(sb, "wxPaidFlag", WxPaidFlag);
            AppendIfNotNull(sb, "wx_UnPaidKitMode", WxUnPaidKitMode);
            AppendIfNotNull(sb, "wx_WaiMaiRemark", WxWaiMaiRemark);
            AppendIfNotNull(sb, "wx_RoundOptionExt", WxRoundOptionExt);
            AppendIfNotNull(sb, "DeskNo", DeskNo);


            AppendIfNotNull(sb, "ClientSign", ClientSign);
            AppendIfNotNull(sb, "CommandMode", CommandMode);
            AppendIfNotNull(sb, "DevSerial", DevSerial);
            AppendIfNotNull(sb, "PayType", PayType);
            AppendIfNotNull(sb, "OrderPay", OrderPay);
            AppendIfNotNull(sb, "UniqueFlowNo", UniqueFlowNo);
            AppendIfNotNull(sb, "ClickedPay", ClickedPay);
            AppendIfNotNull(sb, "NickName", NickName);
            AppendIfNotNull(sb, "OrderCount", OrderCount);
            // The four module-state properties are sent under different names: YyzlDogState as
            // bsServerEnable, WxdcDogState as DcServerEnable, FwzlDogState as FwServerEnable, and
            // QrpayDogState as PayServerEnable.
            AppendIfNotNull(sb, "bsServerEnable", YyzlDogState);
            AppendIfNotNull(sb, "DcServerEnable", WxdcDogState);
            AppendIfNotNull(sb, "FwServerEnable", FwzlDogState);
            AppendIfNotNull(sb, "PayServerEnable", QrpayDogState);

            AppendIfNotNull(sb, "QuickMode", QuickMode);
            AppendIfNotNull(sb, "XmlTokenStr", XmlTokenStr);
            AppendIfNotNull(sb, "roomNo", RoomNo);

            AppendIfNotNull(sb, "CardNo", CardNo);
            //会员点菜时选中会员价
            AppendIfNotNull(sb, "UseMemberPrice", UseMemberPrice);
            AppendIfNotNull(sb, "CheckOnly", CheckOnly);
            sb.Append("</ClientCommand>");
            return sb.ToString();
        }

        /// <summary>
        /// Normalizes a date string to yyyy-MM-dd. Null gives an empty string. Input that
        /// DateTime.TryParse accepts is reformatted, so "2015/9/8 14:30" becomes "2015-09-08" under
        /// a culture that parses it. Anything else, such as "abc", is returned unchanged. Parsing
        /// uses the current culture, so an ambiguous day/month order depends on the machine.
        /// </summary>
        private string FormatDate(string str)
        {
            if (str == null)
                return string.Empty;
            try
            {
                DateTime dataValue;
                if (DateTime.TryParse(str, out dataValue))
                {
                    return dataValue.ToString("yyyy-MM-dd");
                }
                return str;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Writes one element. Null writes nothing. Empty or whitespace-only input writes a
        /// self-closing tag, so "  " gives &lt;Remark /&gt;. Other values are written unchanged
        /// except that SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with entities, so
        /// "a&lt;b" gives &lt;Remark&gt;a&amp;lt;b&lt;/Remark&gt;. nodeName is not escaped, so it
        /// must already be a valid element name.
        /// </summary>
        private void AppendIfNotNull(StringBuilder sb, string nodeName, string nodeVal)
        {
            if (nodeVal == null)
                return;
            if (nodeVal.Trim().Length == 0)
            {
                sb.Append("<" + nodeName + " />");
                return;
            }

            sb.Append("<" + nodeName + ">" + SecurityElement.Escape(nodeVal) + "</" + nodeName + ">");
        }
    }
}
