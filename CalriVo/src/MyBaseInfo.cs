/*
 * Loads three sets of name/value settings (base, Sc and Sys info) into in-memory lists when the
 * object is constructed, then exposes each setting as a read-only property. Properties backed by
 * the lists go through one of three lookup helpers. Each helper matches names case-insensitively
 * and returns an empty string when nothing matches, so a failed or empty load leaves those
 * properties at empty text, false, or the default coded in each getter. Shift, accounting-date and
 * max-TId properties skip the lists and call ActBaseInfo.ReadOne on every read, so they reflect
 * the current stored value rather than the snapshot taken at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalriTia.Extension;
using Models.SaaSSystem;
using BLL;
using BLL.Sys;

namespace CalriVo
{
    public class MyBaseInfo
    {
        /// <summary>
        /// Snapshot caches: each starts empty and is filled at most once, in the constructor, so
        /// later changes to the stored settings are not seen by the properties that read from these
        /// lists.
        /// </summary>
        private List<TDBaseInfo> listBaseInfo = new List<TDBaseInfo>();
        private List<TDScInfo> listScInfo = new List<TDScInfo>();
        private List<TDSysInfo> listSysInfo = new List<TDSysInfo>();
        /// <summary>
        /// A source is appended only when its result reports IsDefaultBizSuccess and carries at
        /// least one row. Otherwise the matching list stays empty and the constructor carries on
        /// without raising anything for that source.
        /// </summary>
        public MyBaseInfo()
        {
            var rslt = new ActBaseInfo().ReadAll();
            if (rslt.IsDefaultBizSuccess && rslt.Data != null && rslt.Data.Count > 0)
            {
                listBaseInfo.AddRange(rslt.Data);
            }
            var rslt2 = new ActScInfo().GetAll();
            if (rslt2.IsDefaultBizSuccess && rslt2.Data != null && rslt2.Data.Count > 0)
            {
                listScInfo.AddRange(rslt2.Data);
            }
            // Unlike the other two sources, this one is fetched through GetList, with an empty
            // string as its argument.
            var rslt3 = new ActSysInfo().GetList("");
            if (rslt3.IsDefaultBizSuccess && rslt3.Data != null && rslt3.Data.Count > 0)
            {
                listSysInfo.AddRange(rslt3.Data);
            }
        }

        /// <summary>
        /// Compares lower-cased names, so asking for "posno" matches a row named "PosNo". With
        /// duplicate names the first row in load order wins, and no match gives "".
        /// </summary>
        private string GetOneBaseInfoValue(string name)
        {
            var list = listBaseInfo.Where(b => b.PName.ToLower() == name.ToLower()).ToList();
            if (list.Count > 0)
            {
                return list[0].PValue;
            }
            return "";
        }

        public string TAccount
        {
            get
            {
                return GetOneBaseInfoValue("TAccount");
            }
        }
        public string SecurityId
        {
            get
            {
                return GetOneBaseInfoValue("SecurityId");
            }
        }
        public string AISecurityId
        {
            get
            {
                return GetOneBaseInfoValue("AISecurityId");
            }
        }
        public string WarehouseId
        {
            get
            {
                return GetOneBaseInfoValue("WarehouseId");
            }
        }
        public string WarehouseName
        {
            get
            {
                return GetOneBaseInfoValue("WarehouseName");
            }
        }
        public string WareHouseTel
        {
            get
            {
                return GetOneBaseInfoValue("WareHouseTel");
            }
        }
        public string WareHouseAddr
        {
            get
            {
                return GetOneBaseInfoValue("WareHouseAddr");
            }
        }
        public string PosNo
        {
            get
            {
                return GetOneBaseInfoValue("PosNo");
            }
        }
        /// <summary>
        /// Falls back to the built-in default name when the setting is missing or empty. On the
        /// non-empty path the lookup runs twice.
        /// </summary>
        public string AppName
        {
            get
            {
                if (!string.IsNullOrEmpty(GetOneBaseInfoValue("AppName")))
                {
                    return GetOneBaseInfoValue("AppName");
                }
                return "称重收银";
            }
        }
        /// <summary>
        /// Each read builds a new ActBaseInfo and queries it, so two consecutive reads may differ
        /// if the stored value changes in between.
        /// </summary>
        public string AccDate
        {
            get
            {
                return new ActBaseInfo().ReadOne("AccDate");
            }
        }
        public string ShiftNo
        {
            get
            {
                return new ActBaseInfo().ReadOne("ShiftNo");
            }
        }
        public string ShiftMan
        {
            get
            {
                return new ActBaseInfo().ReadOne("ShiftMan");
            }
        }
        public string ShiftBTime
        {
            get
            {
                // Reformats the stored value as fixed year-month-day 24-hour text. The stored text
                // must be convertible by Convert.ToDateTime, or the getter throws.
                return Convert.ToDateTime(new ActBaseInfo().ReadOne("ShiftBTime")).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        public string ShiftMinFlowNo
        {
            get
            {
                return new ActBaseInfo().ReadOne("ShiftMinFlowNo");
            }
        }
        public string ShiftJieLing
        {
            get
            {
                // Normalizes to two decimals: a stored "50" becomes "50.00" and "12.5" becomes
                // "12.50". Text that decimal.Parse cannot read throws instead of returning a
                // value.
                return decimal.Parse(new ActBaseInfo().ReadOne("ShiftJieLing")).ToString("0.00");
            }
        }
        public string YunMaxShiftNo
        {
            get
            {
                return new ActBaseInfo().ReadOne("YunMaxShiftNo");
            }
        }
        public string YunMaxFlowNo
        {
            get
            {
                return new ActBaseInfo().ReadOne("YunMaxFlowNo");
            }
        }
        /// <summary>
        /// These max-TId values are returned as raw stored text, with no numeric conversion here.
        /// </summary>
        public string MaxTranPayTId
        {
            get
            {
                return new ActBaseInfo().ReadOne("MaxTranPayTId");
            }
        }
        public string MaxShiftTId
        {
            get
            {
                return new ActBaseInfo().ReadOne("MaxShiftTId");
            }
        }
        /// <summary>
        /// 积分子系统IC卡消费流水最大TId
        /// </summary>
        public string MaxMbCardFlowTId
        {
            get
            {
                return new ActBaseInfo().ReadOne("MaxMbCardFlowTId");
            }
        }
        /// <summary>
        /// 积分子系统会员积分增减日志最大TId
        /// </summary>
        public string MaxMbLogTId
        {
            get
            {
                return new ActBaseInfo().ReadOne("MaxMbLogTId");
            }
        }

        /// <summary>
        /// Same matching rules as GetOneBaseInfoValue (case-insensitive, first match wins, "" when
        /// absent), applied to the Sc info list.
        /// </summary>
        private string GetOneScInfoValue(string name)
        {
            var list = listScInfo.Where(b => b.PName.ToLower() == name.ToLower()).ToList();
            if (list.Count > 0)
            {
                return list[0].PValue;
            }
            return "";
        }
        /// <summary>
        /// Translates the SysThirdPayWay letter into a numeric channel code. The switch is
        /// case-sensitive, so "L" yields 2 but "l" falls to the default 999999, as does an empty or
        /// missing setting. The codes are not consecutive: "F" maps to 9.
        /// </summary>
        public int PaywayChannel
        {
            get
            {
                string s = GetOneScInfoValue("SysThirdPayWay");
                switch (s) {
                    case "G":// 微信
                        return 0;
                    case "T":// 银联商务      
                        return 1;
                    case "L":// 拉卡拉
                        return 2;
                    case "S":// 随行付
                        return 3;
                    case "X": //现代伊美
                        return 4;
                    case "F"://天翼支付
                        return 9;
                    default:
                        return 999999;
                }
            }
        }
        public string POSBalanceFlag
        {
            get
            {
                return GetOneScInfoValue("POSBalanceFlag");
            }
        }
        public int POSBalancePluCodeLen
        {
            get
            {
                return GetOneScInfoValue("POSBalancePluCodeLen").ConvertToInt(5);
            }
        }
        public string POSBalanceCalcType13
        {
            get
            {
                return GetOneScInfoValue("POSBalanceCalcType13");
            }
        }
        public int POSBalanceAmtRound
        {
            get
            {
                // Both rounding settings below read through ConvertToInt with 2 as its argument,
                // while the PLU code length above passes 5.
                return GetOneScInfoValue("POSBalanceAmtRound").ConvertToInt(2);
            }
        }
        public int POSBalanceQtyRound
        {
            get
            {
                return GetOneScInfoValue("POSBalanceQtyRound").ConvertToInt(2);
            }
        }

        /// <summary>
        /// Same rules again, over the Sys info list. Several callers pass names with a lower-case
        /// "icCard" prefix, which does not matter because the comparison ignores case.
        /// </summary>
        private string GetOneSysInfoValue(string name)
        {
            var list = listSysInfo.Where(b => b.PName.ToLower() == name.ToLower()).ToList();
            if (list.Count > 0)
            {
                return list[0].PValue;
            }
            return "";
        }
        public bool IcCardSendSmsAddAmt
        {
            get
            {
                // Accepts "Y" in any case, so a stored "y" also enables it. An empty or missing
                // setting yields false.
                string s = GetOneSysInfoValue("icCardSendSmsAddAmt");
                if (!s.IsNullOrEmpty())
                {
                    if (s.ToUpper() == "Y")
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public string WebSmsProvider
        {
            get
            {
                string s = GetOneSysInfoValue("WebSmsProvider");
                // An empty setting, or "auto" in any letter case, resolves to "Jxt". Any other
                // value is returned unchanged, keeping its original casing.
                if (s.IsNullOrEmpty() || s.ToUpper()== "Auto".ToUpper())
                {
                    return "Jxt";
                }
                return s;
            }
        }
        public string WebSmsAuthMode
        {
            get
            {
                return GetOneSysInfoValue("WebSmsAuthMode");
            }
        }
        public string IcCardSmsAccHqShare
        {
            get
            {
                return GetOneSysInfoValue("icCardSmsAccHqShare");
            }
        }
        public string WebSmsUser
        {
            get
            {
                return GetOneSysInfoValue("WebSmsUser");
            }
        }
        public string WebSmsUserPass
        {
            get
            {
                return GetOneSysInfoValue("WebSmsUserPass");
            }
        }
        public string IcCardSmsTmpAddAmt
        {
            get
            {
                return GetOneSysInfoValue("icCardSmsTmpAddAmt");
            }
        }
        public string IcCardSmsTmpSaleAmt
        {
            get
            {
                return GetOneSysInfoValue("icCardSmsTmpSaleAmt");
            }
        }
        public string IcCard_Using
        {
            get
            {
                return GetOneSysInfoValue("icCard_using");
            }
        }
        /// <summary>
        /// 此参数可实现一会员卡和一个手机号可以建立关系
        /// </summary>
        public string icCardUniqueMobileNo
        {
            get
            {
                return GetOneSysInfoValue("icCardUniqueMobileNo");
            }
        }
        public bool SPC_IcCardAsMagcard
        {
            get
            {
                // Same rule as IcCardSendSmsAddAmt: "Y" or "y" gives true, anything else false.
                string s = GetOneSysInfoValue("SPC_IcCardAsMagcard");
                if (!s.IsNullOrEmpty())
                {
                    if (s.ToUpper() == "Y")
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public bool WxMb_Enabled
        {
            get
            {
                // Upper-cases the value before comparing, so "y" counts as enabled, while an
                // absent setting ("") gives false.
                return GetOneSysInfoValue("WxMb_Enabled").ToUpper() == "Y";
            }
        }
        public string IcCardPrivateKey
        {
            get
            {
                return GetOneSysInfoValue("icCardPrivateKey");
            }
        }
        public bool IcCardDateLimit
        {
            get
            {
                // Unlike the flags above, this property and the next two compare against "Y"
                // exactly, so a stored "y" reads as false.
                return GetOneSysInfoValue("icCardDateLimit") == "Y";
            }
        }
        public bool IcCardHQCanOffline
        {
            get
            {
                return GetOneSysInfoValue("icCardHQCanOffline") == "Y";
            }
        }
        public bool IcCardHQDefOffline
        {
            get
            {
                return GetOneSysInfoValue("icCardHQDefOffline") == "Y";
            }
        }
        /// <summary>
        /// 是否显示卡号
        /// </summary>
        public bool IcCardViewCardNo
        {
            get
            {
                // True only when the value coming out of NotNullOrEmpty is exactly "Y". Lowercase
                // "y" does not count.
                return GetOneSysInfoValue("icCardViewCardNo").NotNullOrEmpty("N") == "Y";
            }
        }
        /// <summary>
        /// 是否将卡号加*加密，用于会员收银单据凭证打印输出
        /// </summary>
        public bool IcCardPrintHideChar
        {
            get
            {
                // Same exact-"Y" test as IcCardViewCardNo, applied to the IcCardPrintHideChar
                // setting.
                return GetOneSysInfoValue("IcCardPrintHideChar").NotNullOrEmpty("N") == "Y";
            }
        }
    }
}
