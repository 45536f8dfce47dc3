/*
 * Keeps the local SQLite copy of member cards and their transaction history. DownLoadItem wipes
 * and refills pos_mbCard, and WriteCard records card transactions, status-change log rows and the
 * resulting balance in one statement batch; the query methods read pos_mbCard, pos_mbCardFlow and
 * pos_mbInfo_log back. Every write builds two parallel lists, one SQL string and one parameter
 * object per entry, and hands them to the inherited ExecuteSqlTran. Reads pass one SQL string and
 * an anonymous parameter object to the inherited SqlList. The upload queries take the last TId
 * already handled and return only newer rows, and the shift queries tie card flows to a shift
 * through pos_tranpay.
 */
using CL.BaseModel;
using Models.HuiYuan;
using System.Collections.Generic;

namespace DAL.HuiYuan
{
    /// <summary>
    /// Inherits its database access, including ExecuteSqlTran and SqlList, from SQLiteDB and keeps
    /// no state of its own beyond SQL text.
    /// </summary>
    public class DalMbCard : SQLiteDB
    {
        //根据流水号查询交易表
        private const string sql_GetCardFlowByFlowNo = "select * from pos_mbCardFlow where tranFlowNo = @tranFlowNo ";
        //根据卡ID、流水号、交易金额查询交易表
        private const string sql_GetCardFlowByFlowNoAndPayAmt = "select * from pos_mbCardFlow where tranFlowNo = @tranFlowNo  and cardid = @cardid and addamt = @addamt limit 1";
        //获取待上传的卡交易流水
        private const string sql_GetCardFlowForUpload = @"select * from pos_mbCardFlow where TId > @TId order by TranFlowNo,TId ";
        // 获取待上传的卡状态修改记录
        private const string sql_GetMbLogForUpload = @"select * from pos_mbInfo_log where TId > @TId order by TId ";
        //获取班次支付总金额
        private const string sql_GetPayWayAmtForShift = @"select PayWay,ifnull(SUM(addAmt),0) * 1.000000 as addAmt,ifnull(SUM(realAmt),0) * 1.000000 as realAmt 
from pos_mbcardflow 
where tranflowno in (select flowno from pos_tranpay where shiftflowno = @shiftflowno and sellway = 'M') 
group by PayWay
order by PayWay ";
        //获取班次会员卡交易流水
        private const string sql_GetMbCardFlowForShift = @"select * from pos_mbcardflow 
where tranflowno in (select flowno from pos_tranpay where shiftflowno = @shiftflowno and sellway = 'M') ";

        /// <summary>
        /// 下载会员卡
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadItem(List<TDMbCard> itemList)
        {
            // The two lists are kept in lockstep: entry i of objList_add supplies the parameters
            // for entry i of sqlList_add, so every statement added below is followed by exactly
            // one object or null.
            var sqlList_add = new List<string>();
            var objList_add = new List<object>();

            // Clearing the table first makes the download a full replacement rather than a merge;
            // cards absent from itemList disappear, and an empty itemList leaves the table empty.
            sqlList_add.Add("DELETE FROM pos_mbCard");
            // Null placeholder for the parameterless DELETE, so that the next parameter object
            // still lines up with its own statement.
            objList_add.Add(null);

            //重置自增ID
            sqlList_add.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'pos_mbCard' COLLATE NOCASE");
            // Null again, for the sequence reset. That reset follows the DELETE on purpose: SQLite
            // takes the next AUTOINCREMENT key from the larger of this counter and the highest
            // rowid still present, so numbering restarts at 1 only once the rows are gone. If the
            // table has no AUTOINCREMENT column there is no sqlite_sequence row and the UPDATE
            // changes nothing.
            objList_add.Add(null);

            for (int k = 0; k < itemList.Count; k++)
            {
                // The same INSERT text is added once per card; its @names must correspond to what
                // the card object added right after it provides, and any column left out here
                // takes its table default.
                sqlList_add.Add(
                                        @"INSERT INTO pos_mbCard
                                                ([TAccount]
                                                ,[WarehouseID]
                                                ,[mbno]
                                                ,[CardID]
                                                ,[MbExt]
                                                ,[CardTypeID]
                                                ,[MarkNo]
                                                ,[PhysiNo]
                                                ,[CardPwd]
                                                ,[CardRePwd]
                                                ,[CardIDFlow]
                                                ,[CardDeliveryDate]
                                                ,[CardStartDate]
                                                ,[CardEndDate]
                                                ,[CardUseTime]
                                                ,[CardUseedTime]
                                                ,[CardStatus]
                                                ,[CardTAmt]
                                                ,[CardAddAmt]
                                                ,[CardSubAmt]
                                                ,[CardCurrAmt]
                                                ,[CardTScore]
                                                ,[CardSubScore]
                                                ,[CardCurrScore]
                                                ,[SellWay]
                                                ,[Discount]
                                                ,[ScoreFlag]
                                                ,[AmtFlag]
                                                ,[WriteCardFlag]
                                                ,[Remark]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CardUpFlag]
                                                ,[OrgCardId]
                                                ,[CardAmt_up]
                                                ,[CardAmt_b]
                                                ,[CardAmt_g]
                                                ,[CardAmt_blst]
                                                ,[CardAmt_glst]
                                                ,[lstSaleDate]
                                                ,[lstAddDate]
                                                ,[CardGrowUp]  
                                                )
                                          VALUES
                                               ( @TAccount
                                                ,@WarehouseID
                                                ,@Mbno
                                                ,@CardID
                                                ,@MbExt
                                                ,@CardTypeID
                                                ,@MarkNo
                                                ,@PhysiNo
                                                ,@CardPwd
                                                ,@CardRePwd
                                                ,@CardIDFlow
                                                ,@CardDeliveryDate
                                                ,@CardStartDate
                                                ,@CardEndDate
                                                ,@CardUseTime
                                                ,@CardUseedTime
                                                ,@CardStatus
                                                ,@CardTAmt
                                                ,@CardAddAmt
                                                ,@CardSubAmt
                                                ,@CardCurrAmt
                                                ,@CardTScore
                                                ,@CardSubScore
                                                ,@CardCurrScore
                                                ,@SellWay
                                                ,@Discount
                                                ,@ScoreFlag
                                                ,@AmtFlag
                                                ,@WriteCardFlag
                                                ,@Remark
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CardUpFlag
                                                ,@OrgCardId
                                                ,@CardAmt_up
                                                ,@CardAmt_b
                                                ,@CardAmt_g
                                                ,@CardAmt_blst
                                                ,@CardAmt_glst
                                                ,@LstSaleDate
                                                ,@LstAddDate
                                                ,@CardGrowUp  
                                                )"
                                         );

                objList_add.Add(itemList[k]);

            }

            // All statements go to the base class in a single call, and its Rslt<int> is returned
            // unchanged.
            return base.ExecuteSqlTran(sqlList_add, objList_add);

        }

        /// <summary>
        /// Card IDs are not assumed unique here, so callers get a list that may be empty for an
        /// unknown ID or hold several cards.
        /// </summary>
        private string sql_GetOneByCardID = "select * from pos_mbcard where cardID = @cardID ";

        /// <summary>
        /// 根据卡ID获取会员卡
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCard>> GetOneByCardID(string cardID)
        {
            var pm = new
            {
                cardID = cardID
            };

            return base.SqlList<TDMbCard>(sql_GetOneByCardID, pm);

        }

        /// <summary>
        /// 写卡
        /// </summary>
        /// <param name="flowList"></param>
        /// <param name="logList"></param>
        /// <param name="ye"></param>
        /// <returns></returns>
        public Rslt<int> WriteCard(List<TDMbCardFlow> flowList, List<TDMbLog> logList, string cardID, decimal ye,
            out System.Data.SQLite.SQLiteConnection conn,out System.Data.SQLite.SQLiteTransaction tx)
        {
            // Builds one batch in a fixed order: an INSERT into pos_mbCardFlow per flow, then an
            // INSERT into pos_mbInfo_log per log entry, then a single balance UPDATE. Either list
            // may be empty, in which case only the remaining statements are sent.
            var sqlList_add = new List<string>();
            var objList_add = new List<object>();

            //生成会员卡交易表
            foreach (TDMbCardFlow flow in flowList)
            {
                // Each flow row is bound from its own TDMbCardFlow. The tranFlowNo written here is
                // the value that GetCardFlowByFlowNo and the shift queries later match on.
                sqlList_add.Add(
                                        @"INSERT INTO pos_mbCardFlow
                                                ([TAccount]
                                                ,[WarehouseID]
                                                ,[cardId]
                                                ,[MbNo]
                                                ,[PhysiNo]
                                                ,[operDate]
                                                ,[AddType]
                                                ,[addAmt]
                                                ,[realAmt]
                                                ,[remainAmt]
                                                ,[LastCardAmt]
                                                ,[operId]
                                                ,[remark]
                                                ,[POSNO]
                                                ,[UploadStatus]
                                                ,[Accdate]
                                                ,[ShiftFlowNo]
                                                ,[tranFlowNo]
                                                ,[AddScore]
                                                ,[tranFlowNoHD]
                                                ,[PaidFlag]
                                                ,[DiscountAmt]
                                                ,[PaidAmt]
                                                ,[PayWay]
                                                ,[MbExt]
                                                ,[SalesMan]
                                                ,[AddTcAmt]
                                                ,[ShiftAmt]
                                                ,[CardCnt]
                                                ,[OutTradeNo]
                                                ,[orgCardId]
                                                ,[CardAmt_b]
                                                ,[CardAmt_g]
                                                ,[CardAmtLeft_b]
                                                ,[CardAmtLeft_g]
                                                ,[CardAmt_up]
                                                ,[tranSaleAmt] 
                                                ,[UniqueFlowNo] 
                                                )
                                          VALUES
                                               ( @TAccount
                                                ,@WarehouseID
                                                ,@CardID
                                                ,@MbNo
                                                ,@PhysiNo
                                                ,@OperDate
                                                ,@AddType
                                                ,@AddAmt
                                                ,@RealAmt
                                                ,@RemainAmt
                                                ,@LastCardAmt
                                                ,@OperId
                                                ,@Remark
                                                ,@POSNO
                                                ,@UploadStatus
                                                ,@Accdate
                                                ,@ShiftFlowNo
                                                ,@TranFlowNo
                                                ,@AddScore
                                                ,@TranFlowNoHD
                                                ,@PaidFlag
                                                ,@DiscountAmt
                                                ,@PaidAmt
                                                ,@PayWay
                                                ,@MbExt
                                                ,@SalesMan
                                                ,@AddTcAmt
                                                ,@ShiftAmt
                                                ,@CardCnt
                                                ,@OutTradeNo
                                                ,@orgCardId
                                                ,@CardAmt_b
                                                ,@CardAmt_g
                                                ,@CardAmtLeft_b
                                                ,@CardAmtLeft_g
                                                ,@CardAmt_up
                                                ,@TranSaleAmt 
                                                ,@UniqueFlowNo 
                                                )"
                                         );

                objList_add.Add(flow);

            }

            //生成会员卡状态修改表
            foreach (var log in logList)
            {
                // Status-change rows are keyed by member number, and GetMbLogForUpload later reads
                // them back by their TId.
                sqlList_add.Add(
                                        @"INSERT INTO pos_mbInfo_log
                                                ([TAccount]
                                                ,[WarehouseID]
                                                ,[mbno]
                                                ,[mbState]
                                                ,[mbRemark]
                                                ,[operID]
                                                ,[operdate]
                                                ,[MbExt]
                                                )
                                          VALUES
                                                (@TAccount
                                                ,@WarehouseID
                                                ,@MbNo
                                                ,@MbState
                                                ,@MbRemark
                                                ,@OperID
                                                ,@OperDate
                                                ,@MbExt
                                                )"
                                         );

                objList_add.Add(log);

            }

            //更新卡余额
            sqlList_add.Add(@"update pos_mbCard set cardCurrAmt = @cardCurrAmt where cardID = @cardID");
            // ye is written as the new balance outright, not added to the stored one, so the
            // caller must pass the final amount after all flows. For example, a balance of 100 and
            // a payment of 30 needs ye = 70. Only the card named by cardID is updated, even if
            // flows name other cards, and a cardID with no pos_mbCard row updates nothing.
            objList_add.Add(new { cardID = cardID, cardCurrAmt = ye });

            // Unlike DownLoadItem, this call uses the overload that hands back a connection and a
            // transaction, and they reach the caller through conn and tx alongside the result.
            return base.ExecuteSqlTran(sqlList_add, objList_add, out conn, out tx);

        }

        /// <summary>
        /// 根据会员卡交易表中的TranFlowNo来查找相关的当前交易的 付款or退款 交易记录
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetCardFlowByFlowNo(string flowNo)
        {
            // No row limit here, unlike the card-and-amount lookup, so every flow row sharing the
            // transaction number comes back.
            var pm = new
            {
                tranFlowNo = flowNo
            };

            return base.SqlList<TDMbCardFlow>(sql_GetCardFlowByFlowNo, pm);
        }

        /// <summary>
        /// 根据流水号、卡ID、原始消费金额反向查找原始会交易表
        /// </summary>
        /// <param name="flowNo"></param>
        /// <param name="cardId"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetCardFlowByFlowNoAndCardIdAndPayAmt(string flowNo, string cardId, decimal payAmt)
        {
            // The sign is flipped before the lookup because the stored addamt is compared with the
            // negated payment: paying 30 searches for addamt = -30. The query's limit 1 returns at
            // most one row even if several match.
            var pm = new
            {
                tranFlowNo = flowNo,
                cardid = cardId,
                addamt = -payAmt
            };

            //由于卡内使用了折扣，会导致用卡支付的金额与会员卡流水上支付的金额不一致，这种情况暂没处理
            //实际使用过程中，如果是用卡支付，通常不会使用折扣（建议）
            return base.SqlList<TDMbCardFlow>(sql_GetCardFlowByFlowNoAndPayAmt, pm);
        }

        /// <summary>
        /// 获取待上传的卡交易流水
        /// </summary>
        /// <param name="tId"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetCardFlowForUpload(int tId)
        {
            // tId is the highest TId already handled, and only rows with a larger TId are
            // returned. They are sorted by TranFlowNo and then TId, so rows of one transaction
            // arrive together; passing 0 returns every row with a positive TId.
            var pm = new
            {
                TId = tId
            };

            return base.SqlList<TDMbCardFlow>(sql_GetCardFlowForUpload, pm);
        }

        /// <summary>
        /// 获取待上传的卡状态修改记录
        /// </summary>
        /// <param name="tId"></param>
        /// <returns></returns>
        public Rslt<List<TDMbLog>> GetMbLogForUpload(int tId)
        {
            // Same incremental rule as the flow upload, but sorted by TId alone.
            var pm = new
            {
                TId = tId
            };

            return base.SqlList<TDMbLog>(sql_GetMbLogForUpload, pm);
        }

        /// <summary>
        /// 获取班次支付总金额
        /// </summary>
        /// <param name="shiftNo"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetPayWayAmtForShift(string shiftNo)
        {
            // Each returned TDMbCardFlow has only PayWay, addAmt and realAmt filled, one object
            // per PayWay. A flow counts when its tranFlowNo belongs to a pos_tranpay row of this
            // shift with sellway 'M'. ifnull turns a NULL sum into 0, and multiplying by 1.000000
            // makes SQLite return a real value even when the sums are whole numbers. Example: two
            // flows of one PayWay with addAmt -20 and -15 give one row with addAmt -35.0.
            var pm = new
            {
                shiftflowno = shiftNo
            };

            return base.SqlList<TDMbCardFlow>(sql_GetPayWayAmtForShift, pm);
        }

        /// <summary>
        /// 获取班次会员卡交易流水
        /// </summary>
        /// <param name="shiftNo"></param>
        /// <returns></returns>
        public Rslt<List<TDMbCardFlow>> GetMbCardFlowForShift(string shiftNo)
        {
            // Same shift filter as GetPayWayAmtForShift, but the full flow rows are returned
            // without grouping; an unknown shift number gives an empty list.
            var pm = new
            {
                shiftflowno = shiftNo
            };

            return base.SqlList<TDMbCardFlow>(sql_GetMbCardFlowForShift, pm);
        }
    }
}
