/*
 * Drives a contactless card reader for stored-value member cards and prints top-up receipts. Every
 * call uses one shared reader object, the device handle icDevice set by Connect, and the static
 * msg field that each hardware call fills with its output or error text. Calls must therefore run
 * in order: Connect, then SearchCard, then ReadCardID, ReadCardAmt, AddAmt, JianAmt or FaKa, and
 * CloseConnect last. IcFaKa and AddCardAmt run that whole sequence themselves, beep when a card
 * was issued or identified, and always close the reader. Results come back as Rslt objects that
 * carry Data and a message, and the two receipt builders only talk to the printer.
 */
using System;
using System.Collections.Generic;
using Models.QianTai;
using Models.HuiYuan;
using Models.AIPrint;
using JalriTia.Extension;

namespace Tools
{
    public class IcCardHelper
    {
        /// <summary>
        /// Single reader object shared by every static method. Its connection state decides whether
        /// Connect opens a new link.
        /// </summary>
        private static CL.Hardware.ICCard.MWRFMTR350Card icCard = new CL.Hardware.ICCard.MWRFMTR350Card();

        /// <summary>
        /// Device handle filled by Connect and passed to every reader call. CloseConnect does not
        /// reset it.
        /// </summary>
        public static int icDevice = 0;

        /// <summary>
        /// Scratch text shared by all reader calls. Each call writes its output or error here, so
        /// block contents read by ReadCard must be taken from msg right after that call, before the
        /// next call overwrites it.
        /// </summary>
        static string msg;

        /// <summary>
        /// Opens the reader only when it is not already connected, so repeated calls reuse the open
        /// link. On failure the handle is closed and the device message is replaced by a fixed
        /// text. Data is true on success and false on failure, and that is what callers test.
        /// </summary>
        public static CL.BaseModel.Rslt<bool> Connect()
        {
            if (!icCard.IsConnecting)
            {
                if (!icCard.Connect(out icDevice, out msg))
                {
                    icCard.Close(icDevice);
                    msg = "连接读卡器失败";
                    return new CL.BaseModel.Rslt<bool>().BizErrorRslt(msg, false);
                }
            }
            return new CL.BaseModel.Rslt<bool>().BizSuccessRslt(null, true);
        }

        public static void CloseConnect()
        {
            icCard.Close(icDevice);
        }

        /// <summary>
        /// Looks for a card on the reader and discards the tag type it reports. Callers run it
        /// after Connect and before any key load or block access.
        /// </summary>
        public static CL.BaseModel.Rslt<bool> SearchCard()
        {
            int tagType = 0;
            if (!icCard.SearchCard(icDevice, 1, ref tagType, out msg))
            {
                msg = "请将卡片放在读卡器上";
                return new CL.BaseModel.Rslt<bool>().BizErrorRslt(msg, false);
            }
            return new CL.BaseModel.Rslt<bool>().BizSuccessRslt(null, true);
        }

        /// <summary>
        /// Checks that the card on the reader was issued by FaKa with the given private key, and
        /// returns its member number. Sector 0 is opened with DefaultKey, the key FaKa leaves on
        /// each sector. Block 1 must hold text of the form flag|key whose second part equals
        /// icCardPrivateKey, and block 2 must read YCCY ignoring case. Sector 1 is then opened and
        /// its blocks 0 and 1 are joined. Any failed step returns an error with the device text, or
        /// with a fixed text when the device gave none.
        /// </summary>
        public static CL.BaseModel.Rslt<string> ReadCardID(string icCardPrivateKey)
        {
            if (!icCard.LoadKeyHex(icDevice, 0, 0, icCard.DefaultKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.Authentication(icDevice, 0, 0, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为系统发放卡片" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.ReadCard(icDevice, 0, 1, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取会员卡失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            // When ReadCard succeeds, msg holds the text read from the block rather than an error.
            if (msg.IsNullOrEmpty())
            {
                return new CL.BaseModel.Rslt<string>().BizErrorRslt("会员卡校验秘钥为空", null);
            }
            // Split on '|': "1|abc" gives ["1","abc"], and only the second part is compared, so
            // any further parts are ignored. Text with no '|' has one part and is rejected as a
            // wrong key.
            string[] pwdArr = msg.Split('|');
            if (pwdArr.Length > 1)
            {
                if (pwdArr[1] != icCardPrivateKey)
                {
                    msg = "卡片密码与当前发卡密码不同";
                    return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
                }
            }
            else
            {
                return new CL.BaseModel.Rslt<string>().BizErrorRslt("会员卡校验秘钥不正确", null);
            }

            if (!icCard.ReadCard(icDevice, 0, 2, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取会员卡失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            // ToUpper makes the check case-insensitive, so "yccy" also passes. Empty text fails
            // before ToUpper is reached.
            if (msg.IsNullOrEmpty() || msg.ToUpper() != "YCCY")
            {
                msg = "当前卡片不是本系统发放";
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            string cardId = "";
            // Sector 1 needs its own key load and authentication before its blocks can be read.
            if (!icCard.LoadKeyHex(icDevice, 0, 1, icCard.DefaultKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.Authentication(icDevice, 0, 1, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为系统发放卡片" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.ReadCard(icDevice, 1, 0, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取会员卡号失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            cardId = msg;

            if (!icCard.ReadCard(icDevice, 1, 1, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取会员卡号失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            // The member number is block 0 followed by block 1: "A123" plus "" gives "A123". It is
            // empty only if both blocks read as empty.
            cardId = cardId + msg;

            if (cardId.IsNullOrEmpty())
            {
                return new CL.BaseModel.Rslt<string>().BizErrorRslt("会员卡号为空", null);
            }

            

            return new CL.BaseModel.Rslt<string>().BizSuccessRslt(null, cardId);
        }

        /// <summary>
        /// Reads the balance from value block 0 of sector 2, stored as an unsigned count of
        /// hundredths. The value is divided as a double and cast to decimal, so 12345 gives 123.45.
        /// Connect and SearchCard must have succeeded first.
        /// </summary>
        public static CL.BaseModel.Rslt<decimal> ReadCardAmt()
        {
            if (!icCard.LoadKeyHex(icDevice, 0, 2, icCard.DefaultKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "加载卡片验证失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }
            if (!icCard.Authentication(icDevice, 0, 2, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "验证卡片失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }

            uint cardValue;
            if (!icCard.ReadCardValue(icDevice, 2, 0, out cardValue, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取会员卡余额失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }
            return new CL.BaseModel.Rslt<decimal>().BizSuccessRslt(null, (decimal)((double)cardValue / 100.0));
        }

        /// <summary>
        /// Adds addAmt hundredths to the card balance, reads the balance back, and compares it with
        /// ye + addAmt, where ye is the balance the caller expects the card to hold. Example: ye
        /// 5000 and addAmt 2000 give tar 7000, and a read-back of 7000 returns 70.00. If the card
        /// held a balance other than ye, the increment is already written when the mismatch error
        /// is returned.
        /// </summary>
        public static CL.BaseModel.Rslt<decimal> AddAmt(uint addAmt,uint ye)
        {
            // Zero is rejected before the card is touched.
            if (addAmt == 0)
            {
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt("充值金额不可为0", 0);
            }

            if (!icCard.LoadKeyHex(icDevice, 0, 2, icCard.DefaultKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "加载卡片验证失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }
            if (!icCard.Authentication(icDevice, 0, 2, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "验证卡片失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }

            //1元 = 100
            uint tar = (uint)(addAmt + ye);

            if (!icCard.IncrementCardValue(icDevice, 2, 0, addAmt, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡加值失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }
            // Also adds 100 to value block 1 of sector 2. Its return value is not consulted, so a
            // failure here does not stop the top-up.
            icCard.IncrementCardValue(icDevice, 2, 1, 100, out msg);
            uint rstValue;
            // This read-back happens after the increment, and it is the balance compared with tar
            // and returned.
            if (!icCard.ReadCardValue(icDevice, 2, 0, out rstValue, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取卡余额失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }

            if (rstValue != tar)
            {
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt("写卡失败,请重新读卡", 0);
            }

            return new CL.BaseModel.Rslt<decimal>().BizSuccessRslt(null, (decimal)((double)rstValue / 100.0));
        }

        /// <summary>
        /// Subtracts addAmt hundredths from the card balance. The live balance is read first and
        /// must be at least addAmt. After the decrement the balance is read again and must equal ye
        /// - addAmt. Example: ye 10000 and addAmt 2050 give tar 7950, returned as 79.50.
        /// </summary>
        public static CL.BaseModel.Rslt<decimal> JianAmt(uint addAmt, uint ye)
        {
            if (addAmt == 0)
            {
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt("扣款金额不可为0", 0);
            }

            if (!icCard.LoadKeyHex(icDevice, 0, 2, icCard.DefaultKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "加载卡片验证失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }
            if (!icCard.Authentication(icDevice, 0, 2, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "验证卡片失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }

            //1元 = 100
            uint tar = (uint)(ye - addAmt);

            uint cardValue;
            // This balance is read before the decrement and must cover addAmt.
            // cardValue is overwritten by the read after the decrement.
            if (!icCard.ReadCardValue(icDevice, 2, 0, out cardValue, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取卡余额失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }

            // The check uses the card's own balance, not ye. A balance of 1000 with addAmt 2050
            // stops here with nothing written.
            if (cardValue < addAmt)
            {
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt("卡余额不足", 0);
            }

            if (!icCard.DecrementCardValue(icDevice, 2, 0, addAmt, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡减值失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }
            if (!icCard.ReadCardValue(icDevice, 2, 0, out cardValue, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读取数据失败" : msg;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(msg, 0);
            }

            // A mismatch means the balance before the call differed from ye or the write did not
            // land. Either way, the decrement stays on the card.
            if (tar != cardValue)
            {
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt("写卡失败,请重新读卡", 0);
            }

            return new CL.BaseModel.Rslt<decimal>().BizSuccessRslt(null, (decimal)((double)cardValue / 100.0));
        }

        /// <summary>
        /// Sounds the reader buzzer, passing 10 to the device unchanged.
        /// </summary>
        public static void Beep()
        {
            icCard.Beep(icDevice, 10);//蜂鸣
        }

        /// <summary>
        /// Writes a member's data to a card and then moves every sector to DefaultKey. Each sector
        /// is opened with InitKey. Sector 0 gets flag|key in block 1 and sysType in block 2, sector
        /// 1 gets the member number in block 0 and today's date in block 2, and sector 2 gets value
        /// blocks 0 and 1 set to zero. Only then is each sector reopened with InitKey and its key
        /// changed, so all data writes happen while InitKey still opens the sector. A failure
        /// partway returns at once and leaves the earlier writes on the card.
        /// </summary>
        private static CL.BaseModel.Rslt<string> FaKa(TDMbTypeInfoCard tdMbTypeInfoCard, string icCardPrivateKey,string sysType)
        {
            //写入写卡密码
            if (!icCard.LoadKeyHex(icDevice, 0, 0, icCard.InitKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.Authentication(icDevice, 0, 0, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为空卡" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            // ReadCardID later splits this text on '|' and compares its second part with the
            // private key it is given. For example, flag 1 and key abc give "1|abc".
            string cardPwd = tdMbTypeInfoCard.mbType.AmtFlag+"|"+icCardPrivateKey;
            if (!icCard.WriteCard(icDevice, 0, 1, cardPwd, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "写入数据失败(0,1)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            // ReadCardID accepts a card only when this block reads YCCY ignoring case, so sysType
            // must carry that value for the card to be usable.
            string cardFlag = sysType;
            if (!icCard.WriteCard(icDevice, 0, 2, cardFlag, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "写入数据失败(0,2)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.LoadKeyHex(icDevice, 0, 1, icCard.InitKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.Authentication(icDevice, 0, 1, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为空卡" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            
            // ReadCardID builds the member number from blocks 0 and 1 of this sector, and block 0
            // holds the number written here.
            var cardId = tdMbTypeInfoCard.mbInfo.MbNo;
            if (!icCard.WriteCard(icDevice, 1, 0, cardId, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "写入数据失败(1,0)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            // The issue date is stored as yyyy-MM-dd in block 2 of sector 1.
            string KYXZDate = DateTime.Now.ToString("yyyy-MM-dd");
            if (!icCard.WriteCard(icDevice, 1, 2, KYXZDate, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "写入数据失败(1,2)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.LoadKeyHex(icDevice, 0, 2, icCard.InitKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.Authentication(icDevice, 0, 2, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为空卡" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            // Both value blocks start at zero. Block 0 is the balance that ReadCardAmt, AddAmt and
            // JianAmt work on.
            if (!icCard.InitCardWithValue(icDevice, 2, 0, 0, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "初始化余额失败(2,0)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.InitCardWithValue(icDevice, 2, 1,0,out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "初始化会员使用次数失败(2,1)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            // Key changes come last. Sector 0 is authenticated again with InitKey and its key is
            // replaced with DefaultKey, the key ReadCardID loads afterwards. Sectors 1 and 2
            // follow the same pattern.
            if (!icCard.LoadKeyHex(icDevice, 0, 0, icCard.InitKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.Authentication(icDevice, 0, 0, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为空卡" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.WriteNewPwd(icDevice, 0, icCard.DefaultKey,out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "写入新密钥失败(0)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.LoadKeyHex(icDevice, 0, 1, icCard.InitKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.Authentication(icDevice, 0, 1, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为空卡" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.WriteNewPwd(icDevice, 1, icCard.DefaultKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "写入新密钥失败(1)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }

            if (!icCard.LoadKeyHex(icDevice, 0, 2, icCard.InitKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "读卡器装载秘钥失败" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.Authentication(icDevice, 0, 2, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "卡片秘钥验证失败,请检查是否为空卡" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            if (!icCard.WriteNewPwd(icDevice, 2, icCard.DefaultKey, out msg))
            {
                msg = String.IsNullOrEmpty(msg) ? "写入新密钥失败(2)" : msg;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(msg, null);
            }
            return new CL.BaseModel.Rslt<string>().BizSuccessRslt(null, null);
        }

        /// <summary>
        /// Issues a card end to end: it connects, finds the card and runs FaKa, turning any
        /// exception into an error result. mbNo is set only when FaKa reports default success, so
        /// the finally block beeps only for a card that was written fully. The reader is closed in
        /// every case, after the beep.
        /// </summary>
        public static CL.BaseModel.Rslt<string> IcFaKa(TDMbTypeInfoCard tdMbTypeInfoCard, string icCardPrivateKey,string sysType)
        {
            string errmsg = "";
            string mbNo = "";
            try
            {
                var rtn = Connect();
                // Connect and SearchCard report success through Data, so a false Data ends the
                // call with their message.
                if (!rtn.Data)
                {
                    errmsg = rtn.Message;
                    return new CL.BaseModel.Rslt<string>().BizErrorRslt(errmsg, null);
                }
                rtn = SearchCard();
                if (!rtn.Data)
                {
                    errmsg = rtn.Message;
                    return new CL.BaseModel.Rslt<string>().BizErrorRslt(errmsg, null);
                }

                var rstFaka = FaKa(tdMbTypeInfoCard, icCardPrivateKey,sysType);

                if (rstFaka.IsDefaultBizSuccess)
                {
                    mbNo = tdMbTypeInfoCard.mbInfo.MbNo;
                }

                return rstFaka;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(errmsg, null);
            }
            finally
            {
                if (!mbNo.IsNullOrEmpty())
                {
                    IcCardHelper.Beep();
                }
                CloseConnect();
            }
        }

        /// <summary>
        /// Tops up or debits a card after checking that it is the card used for payment. The reader
        /// is opened, the card is found and identified by ReadCardID, and its member number must
        /// equal payCardID. Decimal amounts are scaled by 100 and cast to uint, which drops any
        /// fraction of a hundredth: 12.345 becomes 1234.
        /// </summary>
        public static CL.BaseModel.Rslt<decimal> AddCardAmt(string icCardPrivateKey,string payCardID, decimal addAmt, decimal cardAmt)
        {
            string errmsg = "";
            string cardId = "";
            try
            {
                var rtn = Connect();
                if (!rtn.Data)
                {
                    errmsg = rtn.Message;
                    return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(errmsg, (decimal)0);
                }
                rtn = SearchCard();
                if (!rtn.Data)
                {
                    errmsg = rtn.Message;
                    return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(errmsg, (decimal)0);
                }



              
                //核实卡片
                var readId = ReadCardID(icCardPrivateKey);
                if (!readId.IsDefaultBizSuccess)
                {
                    errmsg = readId.Message;
                    return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(errmsg, (decimal)0);
                }
                // cardId is set here, so the finally block beeps for any identified card, even
                // when it is not the payment card or the balance change fails.
                cardId = readId.Data;

                if (cardId != payCardID)
                {
                    return new CL.BaseModel.Rslt<decimal>().BizErrorRslt("此卡不是原支付会员卡", (decimal)0);
                }

                CL.BaseModel.Rslt<decimal> rstCardResult;
                // A positive addAmt goes to AddAmt, and zero or negative goes to JianAmt with the
                // magnitude. For example, -20.5 with cardAmt 100 gives JianAmt(2050, 10000), and
                // zero is rejected inside JianAmt.
                if (addAmt > 0)
                {
                    rstCardResult = AddAmt((uint)(addAmt * 100), (uint)(cardAmt * 100));
                }
                else
                {
                    rstCardResult = JianAmt((uint)(-addAmt * 100), (uint)(cardAmt * 100));
                }
                return rstCardResult;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return new CL.BaseModel.Rslt<decimal>().BizErrorRslt(errmsg, (decimal)0);
            }
            finally
            {
                if (!cardId.IsNullOrEmpty())
                {
                    IcCardHelper.Beep();
                }
                CloseConnect();
            }
        }

        /// <summary>
        /// Builds and prints a top-up receipt from the given values without touching the card.
        /// Lines are added in print order, and an empty PrintLine prints as a blank spacer line.
        /// When icCardPrintHideChar is set, the member number and name pass through MaskName. The
        /// printer result counts as success only when it equals ok ignoring case; any other text
        /// becomes the error message, and exceptions become error results.
        /// </summary>
        public static CL.BaseModel.Rslt<string> PrintForAddCardAmt(TDMbType mbType, TDMbInfo mbInfo, string payName, decimal realAmt
            , decimal addAmt, decimal beforeCardAmt, string flowNo,string operName,string posNo
            , bool icCardPrintHideChar)
        {
            try
            {
                #region 构建打印数据
                List<PrintLine> lstPrintLine = new List<PrintLine>();

                PrintLine printLine = new PrintLine() { Value = "会员充值" };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() ;
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Label = "收银:" + operName, Value = "机号:" + posNo, AlignType = PrintLine.StringAlign.LeftAndRight };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), FenGeXian = true };
                lstPrintLine.Add(printLine);

                string mbNo = mbInfo.MbNo;
                if (icCardPrintHideChar)
                {
                    mbNo = JalriTia.Tool.StrMaskHelper.MaskName(mbNo);
                }
                printLine = new PrintLine() { Value = "会员编号:" + mbNo};
                lstPrintLine.Add(printLine);

                string mbName = mbInfo.MbName;
                if (icCardPrintHideChar)
                {
                    mbName = JalriTia.Tool.StrMaskHelper.MaskName(mbName);
                }
                printLine = new PrintLine() { Value = "会员名称:" + mbName};
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() ;
                lstPrintLine.Add(printLine);

                // A missing CardCostAmt prints as 0.00.
                printLine = new PrintLine() { Value = "保底金额:" + (mbType.CardCostAmt == null ? "0.00" : mbType.CardCostAmt.Value.ToString("0.00")) };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "付款方式:" + payName };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "实付金额:" + (realAmt).ToString("0.00") };
                lstPrintLine.Add(printLine);


                printLine = new PrintLine() { Value = "充前金额:" + (beforeCardAmt).ToString("0.00") };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "充值金额:" + (addAmt).ToString("0.00") };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() ;
                lstPrintLine.Add(printLine);

                // The printed balance is computed as beforeCardAmt + addAmt, not read from the
                // card: 50.00 plus 20.00 prints 70.00.
                printLine = new PrintLine() { Value = "当前金额:" + (beforeCardAmt + addAmt).ToString("0.00") };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine();
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "交易流水号:" + flowNo };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "谢谢光临，欢迎再次惠顾！" };
                lstPrintLine.Add(printLine);
                #endregion
                // Three blank lines and a final dot line end the receipt, and the other overload
                // ends the same way.
                for (int i = 0; i < 3; i++)
                {
                    printLine = new PrintLine();
                    lstPrintLine.Add(printLine);
                }

                printLine = new PrintLine() { Value = "." };
                lstPrintLine.Add(printLine);

                var rstPrint= PrinterShift.Print(lstPrintLine, TDConfig.PrinterName);
                if (rstPrint.ToLower() != "ok")
                {
                    return new CL.BaseModel.Rslt<string>().BizErrorRslt(rstPrint, null);
                }
                return new CL.BaseModel.Rslt<string>().BizSuccessRslt(null,null);
            }
            catch (Exception ex)
            {
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(ex.Message, null);
            }

        }

        /// <summary>
        /// Prints a top-up receipt from a saved card-flow record and its payment. RealAmt and
        /// AddAmt are read through .Value, so a null one throws and the catch returns that message
        /// as the error. A null PayName prints as empty.
        /// </summary>
        public static CL.BaseModel.Rslt<string> PrintForAddCardAmt(TDTranPay tranPay, TDMbCardFlow cardFlow
            , bool icCardPrintHideChar)
        {
            try
            {
                #region 构建打印数据
                List<PrintLine> lstPrintLine = new List<PrintLine>();

                PrintLine printLine = new PrintLine() { Value = "会员充值" };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine();
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "交易序号:" + cardFlow.TranFlowNo};
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "操作员工:" + cardFlow.OperId};
                lstPrintLine.Add(printLine);

                string mbNo = cardFlow.MbNo;
                if (icCardPrintHideChar)
                {
                    mbNo = JalriTia.Tool.StrMaskHelper.MaskName(mbNo);
                }
                printLine = new PrintLine() { Value = "充值会员:" + mbNo };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "支付金额:" + (cardFlow.RealAmt.Value).ToString("0.00")};
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "充值金额:" + (cardFlow.AddAmt.Value).ToString("0.00") };
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "支付方式:" + (tranPay.PayName == null ? "" : tranPay.PayName)};
                lstPrintLine.Add(printLine);

                printLine = new PrintLine() { Value = "操作时间:" + cardFlow.OperDate.ToString(), FenGeXian = true };
                lstPrintLine.Add(printLine);
                #endregion
                for (int i = 0; i < 3; i++)
                {
                    printLine = new PrintLine();
                    lstPrintLine.Add(printLine);
                }

                printLine = new PrintLine() { Value = "." };
                lstPrintLine.Add(printLine);

                // The same success rule applies as in the other overload: only ok, ignoring case,
                // counts as printed.
                var rstPrint = PrinterShift.Print(lstPrintLine, TDConfig.PrinterName);
                if (rstPrint.ToLower() != "ok")
                {
                    return new CL.BaseModel.Rslt<string>().BizErrorRslt(rstPrint, null);
                }
                return new CL.BaseModel.Rslt<string>().BizSuccessRslt(null, null);
            }
            catch (Exception ex)
            {
                return new CL.BaseModel.Rslt<string>().BizErrorRslt(ex.Message, null);
            }

        }
    }
}
