/* STAND-IN for the back-office HTTP API (TDConfig.SaaSUrl) that BLL calls from ActBase,
 * ActPosDef, ActUsers, ActTranPay and ActMbCard: POS binding, login, table download, members and
 * cards, and the upload of sales, shifts and card flows. Replies are APIRslt JSON, business errors
 * included, always with HTTP 200. */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CalriVo.Stubs.Servers
{
    public class BackOffice
    {
        private readonly ServerState state;

        public BackOffice(ServerState state)
        {
            this.state = state;
        }

        public Reply Handle(Request r)
        {
            string path = r.Path.ToLowerInvariant();
            if (path == "/api/posdef/bindposdef") return BindPosDef(r);
            if (path == "/api/authorization/verify") return Verify(r);

            // Every other call needs the token that BindPosDef or Verify gave out.
            JObject login = state.List("tokens").OfType<JObject>().FirstOrDefault(t => r.Authorization != "" && Str(t, "token") == r.Authorization);
            if (login == null)
            {
                return Fail("未登录或登录已失效,请重新登录", 401);
            }
            switch (path)
            {
                case "/api/crud/getdowtable": return GetDowTable(r, login);
                case "/api/mbinfo/getmbbyno": return GetMbByCardNo(r, login);
                case "/api/mbinfo/getmbbymbno": return OneMember(login, m => Str(m, "MbNo") == r.Get("MbNo"), "会员[" + r.Get("MbNo") + "]不存在");
                case "/api/mbinfo/getmbinfobyid": return OneMember(login, m => Str(m, "TId") == r.Get("Tid"), "会员[" + r.Get("Tid") + "]不存在");
                case "/api/mbinfo/getmbbyphone": return GetMbByPhone(r, login);
                case "/api/mbinfo/getmbinfolist": return GetMbInfoList(r, login);
                case "/api/mbinfo/addmbcardfk": return AddMbCardFK(r, login);
                case "/api/mbinfo/addmbinfo": return AddMbInfo(r, login);
                case "/api/uppayrecord/uppayrecord": return UpPayRecord(r);
                case "/api/shift/upshift": return UpShift(r);
                case "/api/v2/mbinfo/mbtranflow": return MbTranFlow(r, login);
                case "/api/warehouse/getwarehouse": return GetWareHouse(login);
            }
            return new Reply(404, "text/plain", "not found: " + r.Path);
        }

        #region 登录
        private Reply BindPosDef(Request r)
        {
            JObject posDef;
            string error = CheckLogin(r.Get("account"), r.Get("warehouseID"), r.Get("posNo"), r.Get("userID"), r.Get("userPass"), out posDef);
            if (error != null)
            {
                return Fail(error);
            }
            string token = NewToken(r.Get("account"), r.Get("warehouseID"), r.Get("posNo"), r.Get("userID"));
            posDef["BindPcName"] = r.Get("bindPcName");
            posDef["BindDate"] = ServerState.Now();
            posDef["LastOperDate"] = ServerState.Now();
            posDef["TokenStr"] = token;

            JObject account = Account(r.Get("account"));
            // The till numbers on from the last flow and shift numbers it uploaded today.
            string prefix = r.Get("posNo") + DateTime.Now.ToString("yyyyMMdd");
            Func<string, bool> today = no => no.StartsWith(prefix) && no.Length == prefix.Length + 4;
            var tranPays = state.Received("tranPay").Where(p => Str(p, "WarehouseId") == r.Get("warehouseID")).ToList();
            string flowNo = tranPays.Select(p => Str(p, "FlowNo")).Where(today).DefaultIfEmpty("").Max();
            string shiftFlowNo = tranPays.Select(p => Str(p, "ShiftFlowNo"))
                .Concat(state.Received("shift").Where(s => Str(s, "WarehouseID") == r.Get("warehouseID")).Select(s => Str(s, "FlowNo")))
                .Where(today).DefaultIfEmpty("").Max();
            return Ok(new JObject
            {
                ["token"] = token,
                ["flowNo"] = flowNo,
                ["shiftFlowNo"] = shiftFlowNo,
                ["accDate"] = DateTime.Now.ToString("yyyy-MM-dd"),
                ["SecurityId"] = Str(account, "SecurityId"),
                ["ProductName"] = Str(account, "ProductName"),
            });
        }

        private Reply Verify(Request r)
        {
            if (r.Get("IsSys") != "5")
            {
                return Fail("不支持的登录方式");
            }
            JObject posDef;
            string error = CheckLogin(r.Get("Account"), r.Get("WareHouseID"), r.Get("PosNo"), r.Get("UserID"), r.Get("UserPass"), out posDef);
            if (error != null)
            {
                return Fail(error);
            }
            posDef["LastOperDate"] = ServerState.Now();
            return Ok(NewToken(r.Get("Account"), r.Get("WareHouseID"), r.Get("PosNo"), r.Get("UserID")));
        }

        /// <summary>
        /// Checks account, store, POS and user; userPass is MD5(account + userId + password) as
        /// the till sends it, and tbl_users keeps the same hash. Returns the error, or null.
        /// </summary>
        private string CheckLogin(string account, string warehouseId, string posNo, string userId, string userPass, out JObject posDef)
        {
            posDef = null;
            if (Account(account) == null) return "商户号[" + account + "]不存在";
            if (Warehouse(account, warehouseId) == null) return "门店[" + warehouseId + "]不存在";
            posDef = Rows("tbl_posDef", account).FirstOrDefault(p => Str(p, "WarehouseID") == warehouseId && Str(p, "PosNo") == posNo);
            if (posDef == null) return "收银机[" + posNo + "]不存在";
            if (Str(posDef, "PosStatus") != "Y") return "收银机[" + posNo + "]已停用";
            // A user of store "00" (head office) may work in every store.
            JObject user = Rows("tbl_users", account).FirstOrDefault(u => Str(u, "UserID") == userId
                && (Str(u, "WareHouseID") == warehouseId || Str(u, "WareHouseID") == "00"));
            if (user == null) return "用户[" + userId + "]不存在";
            if (Str(user, "UserStatus") != "Y") return "用户[" + userId + "]已停用";
            if (!string.Equals(Str(user, "UserPass"), userPass, StringComparison.OrdinalIgnoreCase)) return "用户[" + userId + "]密码错误";
            return null;
        }

        private string NewToken(string account, string warehouseId, string posNo, string userId)
        {
            string token = Guid.NewGuid().ToString("N");
            JArray tokens = state.List("tokens");
            tokens.Add(new JObject
            {
                ["token"] = token,
                ["TAccount"] = account,
                ["WarehouseID"] = warehouseId,
                ["PosNo"] = posNo,
                ["UserID"] = userId,
                ["CreateTime"] = ServerState.Now(),
            });
            // Only the latest logins are kept, so the file does not grow without end.
            while (tokens.Count > 50)
            {
                tokens.RemoveAt(0);
            }
            state.Changed = true;
            return token;
        }
        #endregion

        #region 下载
        /// <summary>
        /// Rows with TId above lastId in TId order, at most pageSize; count is the table's total,
        /// and an empty table still answers an entity.
        /// </summary>
        private Reply GetDowTable(Request r, JObject login)
        {
            string tableName = r.Get("tableName");
            if (state.Table(tableName) == null)
            {
                return Fail("表[" + tableName + "]不存在");
            }
            int pageSize, lastId;
            if (!int.TryParse(r.Get("pageSize"), out pageSize) || pageSize <= 0) pageSize = 5000;
            int.TryParse(r.Get("lastId"), out lastId);
            List<JObject> rows = Rows(tableName, Str(login, "TAccount")).OrderBy(t => (int)t["TId"]).ToList();
            List<JObject> page = rows.Where(t => (int)t["TId"] > lastId).Take(pageSize).ToList();
            return Ok(new JObject
            {
                ["id"] = 0,
                ["lastId"] = page.Count > 0 ? (int)page[page.Count - 1]["TId"] : lastId,
                ["count"] = rows.Count,
                ["data"] = new JArray(page),
            });
        }
        #endregion

        #region 会员
        private Reply GetMbByCardNo(Request r, JObject login)
        {
            string account = Str(login, "TAccount");
            string cardNo = r.Get("CradNo");
            JObject card = Rows("pos_mbCard", account).FirstOrDefault(c => cardNo != "" && string.Equals(Str(c, "CardID"), cardNo, StringComparison.OrdinalIgnoreCase));
            JObject member = card != null
                ? Members(account).FirstOrDefault(m => Str(m, "MbNo") == Str(card, "MbNo"))
                : Members(account).FirstOrDefault(m => cardNo != "" && Str(m, "MbCardNo") == cardNo);
            if (member == null)
            {
                return Fail("会员卡[" + cardNo + "]不存在");
            }
            // phone, when given, is the last four digits of the member's mobile.
            if (r.Get("phone") != "" && !Str(member, "MbMobile").EndsWith(r.Get("phone")))
            {
                return Fail("手机号后四位不正确");
            }
            return Ok(Compose(account, member).ToString(Formatting.None));
        }

        private Reply OneMember(JObject login, Func<JObject, bool> match, string notFound)
        {
            JObject member = Members(Str(login, "TAccount")).FirstOrDefault(match);
            if (member == null)
            {
                return Fail(notFound);
            }
            return Ok(Compose(Str(login, "TAccount"), member).ToString(Formatting.None));
        }

        /// <summary>
        /// Finds members by mobile, number, card number or name. Unless IsYorN is "Y" only members
        /// holding a card are given, since the till then pays with the card.
        /// </summary>
        private Reply GetMbByPhone(Request r, JObject login)
        {
            string account = Str(login, "TAccount");
            List<JObject> members = Search(account, r.Get("phone"))
                .Where(m => r.Get("IsYorN") == "Y" || Card(account, m) != null).ToList();
            if (members.Count == 0)
            {
                return Fail("会员不存在或不可用");
            }
            return Ok(new JArray(members.Select(m => Compose(account, m))).ToString(Formatting.None));
        }

        private Reply GetMbInfoList(Request r, JObject login)
        {
            int page, perPage;
            if (!int.TryParse(r.Get("page"), out page) || page < 1) page = 1;
            if (!int.TryParse(r.Get("perPage"), out perPage) || perPage < 1) perPage = 50;
            List<JObject> members = Search(Str(login, "TAccount"), r.Get("phone")).ToList();
            List<JObject> part = members.Skip((page - 1) * perPage).Take(perPage).ToList();
            return Ok(new JObject
            {
                ["id"] = 0,
                ["lastId"] = part.Count > 0 ? (int)part[part.Count - 1]["TId"] : 0,
                ["count"] = members.Count,
                ["data"] = new JArray(part),
            });
        }

        private Reply AddMbCardFK(Request r, JObject login)
        {
            string account = Str(login, "TAccount");
            string mbNo = r.Get("mbNo");
            string cardNo = r.Get("mbCardNo");
            JObject member = Members(account).FirstOrDefault(m => Str(m, "MbNo") == mbNo);
            if (member == null) return Fail("会员[" + mbNo + "]不存在");
            if (cardNo == "") return Fail("会员卡号不可为空");
            if (Str(member, "DeliveryCardFlag") == "Y" && Card(account, member) != null) return Fail("会员已发卡");
            if (Rows("pos_mbCard", account).Any(c => string.Equals(Str(c, "CardID"), cardNo, StringComparison.OrdinalIgnoreCase)))
            {
                return Fail("会员卡[" + cardNo + "]已被使用");
            }
            IssueCard(account, member, cardNo, Str(login, "UserID"));
            return Ok(null, "发卡成功");
        }

        /// <summary>
        /// Adds a member (TId 0) or saves an edited one (its TId); the entity is the member's TId.
        /// A new member with a card number gets that card at once, with nothing on it.
        /// </summary>
        private Reply AddMbInfo(Request r, JObject login)
        {
            string account = Str(login, "TAccount");
            JObject posted = ServerState.Parse(r.Body);
            if (posted == null) return Fail("会员信息为空");
            string mbNo = Str(posted, "MbNo");
            if (mbNo == "") return Fail("会员编号不可为空");
            if (MbType(account, Str(posted, "Mbtype")) == null) return Fail("会员类型[" + Str(posted, "Mbtype") + "]不存在");

            JArray members = state.Table("pos_mbInfo");
            int tid = (int?)posted["TId"] ?? 0;
            JObject stored = tid > 0 ? Members(account).FirstOrDefault(m => (int)m["TId"] == tid) : null;
            if (tid > 0 && stored == null) return Fail("会员[" + tid + "]不存在");
            if (Members(account).Any(m => Str(m, "MbNo") == mbNo && m != stored)) return Fail("会员编号[" + mbNo + "]已存在");
            string mobile = Str(posted, "MbMobile");
            if (mobile != "" && SysInfo(account, "icCardUniqueMobileNo") == "Y"
                && Members(account).Any(m => Str(m, "MbMobile") == mobile && m != stored))
            {
                return Fail("手机号已被占用");
            }

            if (stored != null)
            {
                // Every field sent replaces the stored one; the key and the card stay as they are.
                foreach (JProperty p in posted.Properties())
                {
                    if (p.Name != "TId" && p.Name != "TAccount" && p.Name != "MbCardNo" && p.Name != "DeliveryCardFlag" && p.Name != "TypeName")
                    {
                        stored[p.Name] = p.Value;
                    }
                }
                stored["ModifyDate"] = ServerState.Now();
                state.Changed = true;
                return Ok(tid.ToString(), "保存成功");
            }

            string cardNo = Str(posted, "MbCardNo");
            if (cardNo != "" && Rows("pos_mbCard", account).Any(c => string.Equals(Str(c, "CardID"), cardNo, StringComparison.OrdinalIgnoreCase)))
            {
                return Fail("会员卡[" + cardNo + "]已被使用");
            }
            posted.Remove("TypeName");
            posted["TId"] = ServerState.NextTId(members);
            posted["TAccount"] = int.Parse(account);
            posted["WarehouseID"] = Str(posted, "WarehouseID") == "" ? "00" : Str(posted, "WarehouseID");
            posted["MbExt"] = Str(posted, "MbExt") == "" ? "HQ" : Str(posted, "MbExt");
            posted["MbCardNo"] = "";
            posted["DeliveryCardFlag"] = "N";
            posted["CreateDate"] = Str(posted, "CreateDate") == "" ? ServerState.Now() : Str(posted, "CreateDate");
            members.Add(posted);
            if (cardNo != "")
            {
                IssueCard(account, posted, cardNo, Str(login, "UserID"));
            }
            state.Changed = true;
            return Ok(Str(posted, "TId"), "新增成功");
        }

        private void IssueCard(string account, JObject member, string cardNo, string userId)
        {
            JObject mbType = MbType(account, Str(member, "Mbtype"));
            JArray cards = state.Table("pos_mbCard");
            cards.Add(new JObject
            {
                ["TId"] = ServerState.NextTId(cards),
                ["TAccount"] = int.Parse(account),
                ["WarehouseID"] = Str(member, "WarehouseID"),
                ["MbNo"] = Str(member, "MbNo"),
                ["CardID"] = cardNo,
                ["MbExt"] = Str(member, "MbExt"),
                ["CardTypeID"] = Str(member, "Mbtype"),
                ["MarkNo"] = "",
                ["PhysiNo"] = "",
                ["CardStatus"] = "正常",
                ["CardDeliveryDate"] = ServerState.Now(),
                ["CardStartDate"] = ServerState.Now(),
                ["CardEndDate"] = member["MbDateLimit"],
                ["CardTAmt"] = 0m,
                ["CardAddAmt"] = 0m,
                ["CardSubAmt"] = 0m,
                ["CardCurrAmt"] = 0m,
                ["CardTScore"] = 0m,
                ["CardSubScore"] = 0m,
                ["CardCurrScore"] = 0m,
                ["SellWay"] = Str(mbType, "SellWay"),
                ["Discount"] = mbType["Discount"],
                ["ScoreFlag"] = Str(mbType, "ScoreFlag"),
                ["AmtFlag"] = Str(mbType, "AmtFlag"),
                ["WriteCardFlag"] = "N",
                ["Remark"] = "",
                ["CardUpFlag"] = "N",
                ["OrgCardId"] = "",
                ["CreateMan"] = userId,
                ["CreateDate"] = ServerState.Now(),
            });
            member["MbCardNo"] = cardNo;
            member["DeliveryCardFlag"] = "Y";
            member["DeliveryDate"] = ServerState.Now();
            state.Changed = true;
        }

        private IEnumerable<JObject> Search(string account, string text)
        {
            text = (text ?? "").Trim();
            return Members(account).Where(m => text == ""
                || Str(m, "MbMobile") == text || Str(m, "MbNo") == text || Str(m, "MbCardNo") == text
                || (text.Length >= 4 && Str(m, "MbMobile").Contains(text))
                || Str(m, "MbName").Contains(text)
                || Rows("pos_mbCard", account).Any(c => Str(c, "MbNo") == Str(m, "MbNo") && Str(c, "CardID") == text));
        }

        /// <summary>
        /// TDMbTypeInfoCard of a member: its type, itself (with the type's name) and its card.
        /// </summary>
        private JObject Compose(string account, JObject member)
        {
            JObject mbType = MbType(account, Str(member, "Mbtype"));
            var mbInfo = (JObject)member.DeepClone();
            mbInfo["TypeName"] = Str(mbType, "TypeName");
            return new JObject
            {
                ["mbType"] = mbType,
                ["mbInfo"] = mbInfo,
                ["mbCard"] = Card(account, member),
            };
        }

        /// <summary>
        /// The member's card: the one numbered as its MbCardNo, else any card of its number.
        /// </summary>
        private JObject Card(string account, JObject member)
        {
            List<JObject> cards = Rows("pos_mbCard", account).Where(c => Str(c, "MbNo") == Str(member, "MbNo")).ToList();
            return cards.FirstOrDefault(c => Str(c, "CardID") == Str(member, "MbCardNo")) ?? cards.FirstOrDefault();
        }

        private JObject MbType(string account, string typeId)
        {
            return Rows("pos_mbtype", account).FirstOrDefault(t => Str(t, "TypeID") == typeId);
        }

        private IEnumerable<JObject> Members(string account)
        {
            return Rows("pos_mbInfo", account);
        }
        #endregion

        #region 上传
        /// <summary>
        /// Keeps the orders' payment and item rows. A batch sent again (the till resends when it
        /// could not save its mark) does not add the same rows twice.
        /// </summary>
        private Reply UpPayRecord(Request r)
        {
            var orders = ServerState.ParseToken(r.Body) as JArray;
            if (orders == null) return Fail("上传数据为空");
            int count = 0;
            foreach (JObject order in orders.OfType<JObject>())
            {
                foreach (JObject pay in (order["tranpay"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    AddOnce(state.Received("tranPay"), pay, "WarehouseId", "FlowNo", "ItemSeq", "TId");
                }
                foreach (JObject flow in (order["tranflow"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    AddOnce(state.Received("tranFlow"), flow, "WarehouseID", "FlowNo", "ItemSeq", "TId");
                }
                count++;
            }
            return Ok(count.ToString(), "上传成功");
        }

        private Reply UpShift(Request r)
        {
            JObject shift = ServerState.Parse(r.Body);
            if (shift == null || Str(shift, "FlowNo") == "") return Fail("班次数据为空");
            AddOnce(state.Received("shift"), shift, "WarehouseID", "FlowNo", "TId");
            return Ok("1", "上传成功");
        }

        /// <summary>
        /// Keeps the card flows and member logs, and moves each card's balance and score by the
        /// flows not seen before. A flow naming an unknown card refuses the whole batch.
        /// </summary>
        private Reply MbTranFlow(Request r, JObject login)
        {
            string account = Str(login, "TAccount");
            JObject body = ServerState.Parse(r.Body);
            if (body == null) return Fail("上传数据为空");
            List<JObject> flows = (body["MbCardFlowList"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            List<JObject> logs = (body["MbLogList"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            foreach (JObject flow in flows)
            {
                if (FindCard(account, Str(flow, "CardID")) == null)
                {
                    return Fail("会员卡[" + Str(flow, "CardID") + "]不存在");
                }
            }
            foreach (JObject flow in flows)
            {
                bool added = Str(flow, "UniqueFlowNo") != ""
                    ? AddOnce(state.Received("mbCardFlow"), flow, "UniqueFlowNo")
                    : AddOnce(state.Received("mbCardFlow"), flow, "WarehouseID", "PosNo", "TId", "TranFlowNo", "CardID");
                if (added)
                {
                    Post(FindCard(account, Str(flow, "CardID")), flow);
                }
            }
            foreach (JObject log in logs)
            {
                AddOnce(state.Received("mbLog"), log, "WarehouseID", "MbNo", "TId", "OperDate");
            }
            return Ok(flows.Count.ToString(), "上传成功");
        }

        private static void Post(JObject card, JObject flow)
        {
            decimal amt = Dec(flow, "AddAmt");
            decimal score = Dec(flow, "AddScore");
            card["CardCurrAmt"] = Dec(card, "CardCurrAmt") + amt;
            if (amt > 0)
            {
                card["CardAddAmt"] = Dec(card, "CardAddAmt") + amt;
                card["CardTAmt"] = Dec(card, "CardTAmt") + amt;
            }
            else if (amt < 0)
            {
                card["CardSubAmt"] = Dec(card, "CardSubAmt") - amt;
            }
            card["CardCurrScore"] = Dec(card, "CardCurrScore") + score;
            if (score > 0)
            {
                card["CardTScore"] = Dec(card, "CardTScore") + score;
            }
            else if (score < 0)
            {
                card["CardSubScore"] = Dec(card, "CardSubScore") - score;
            }
            string when = Str(flow, "OperDate") == "" ? ServerState.Now() : Str(flow, "OperDate");
            if (Str(flow, "AddType").ToUpper() == "S") card["LstSaleDate"] = when;
            if (Str(flow, "AddType").ToUpper() == "A") card["LstAddDate"] = when;
            card["ModifyDate"] = ServerState.Now();
        }

        private JObject FindCard(string account, string cardId)
        {
            return Rows("pos_mbCard", account).FirstOrDefault(c => cardId != "" && string.Equals(Str(c, "CardID"), cardId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds row (stamped with the time received) unless a row with the same key fields is
        /// there already; tells whether it was added.
        /// </summary>
        private bool AddOnce(JArray list, JObject row, params string[] keyFields)
        {
            Func<JToken, string> key = t => string.Join("|", keyFields.Select(k => Str(t, k)));
            string rowKey = key(row);
            if (list.Any(t => key(t) == rowKey))
            {
                return false;
            }
            row["ReceivedTime"] = ServerState.Now();
            list.Add(row);
            state.Changed = true;
            return true;
        }
        #endregion

        private Reply GetWareHouse(JObject login)
        {
            JObject warehouse = Warehouse(Str(login, "TAccount"), Str(login, "WarehouseID"));
            if (warehouse == null) return Fail("门店信息不存在");
            return Ok(warehouse);
        }

        #region 数据
        private JObject Account(string account)
        {
            return state.List("accounts").OfType<JObject>().FirstOrDefault(a => account != "" && Str(a, "TAccount") == account);
        }

        private JObject Warehouse(string account, string warehouseId)
        {
            return state.List("warehouses").OfType<JObject>().FirstOrDefault(w => Str(w, "TAccount") == account && Str(w, "WareHouseID") == warehouseId);
        }

        private string SysInfo(string account, string name)
        {
            return Str(Rows("ts_sysinfo", account).FirstOrDefault(s => string.Equals(Str(s, "PName"), name, StringComparison.OrdinalIgnoreCase)), "PValue");
        }

        /// <summary>
        /// The account's rows of a table (rows without TAccount belong to every account).
        /// </summary>
        private IEnumerable<JObject> Rows(string table, string account)
        {
            JArray rows = state.Table(table) ?? new JArray();
            return rows.OfType<JObject>().Where(t => t["TAccount"] == null || Str(t, "TAccount") == account);
        }
        #endregion

        private static string Str(JToken row, string name)
        {
            return ServerState.Str(row, name);
        }

        private static decimal Dec(JToken row, string name)
        {
            return ServerState.Dec(row, name);
        }

        private static Reply Ok(JToken entity, string message = null)
        {
            return Reply.Json(new JObject
            {
                ["isSucceed"] = true,
                ["statusCode"] = 200,
                ["message"] = message,
                ["entity"] = entity,
            }.ToString(Formatting.None));
        }

        private static Reply Fail(string message, int statusCode = 400)
        {
            return Reply.Json(new JObject
            {
                ["isSucceed"] = false,
                ["statusCode"] = statusCode,
                ["message"] = message,
                ["entity"] = null,
            }.ToString(Formatting.None));
        }
    }
}
