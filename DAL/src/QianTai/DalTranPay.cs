/*
 * Stores and reads point-of-sale data in a local SQLite database: payment lines in pos_tranpay,
 * dish lines in pos_tranflow, member card movements, member logs, shift totals in pos_shift and
 * held orders in pos_MyTranflowHD. Read methods pass one SQL string and an anonymous parameter
 * object to a helper inherited from SQLiteDB, and return that helper's Rslt wrapper. Write methods
 * for sales, returns, pre-return refunds, top-ups and shift handover build a list of SQL strings
 * and a parallel list of parameter objects, index for index, and pass both to ExecuteSqlTran in
 * one call. The shift methods form a chain: GetNewShift sums a shift's payment lines per pay way,
 * and JiaoBan stores those sums with a handover payment line. The upload queries page through rows
 * by TId, 10 at a time.
 */
using CL.BaseModel;
using System.Data.SQLite;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DAL.QianTai
{
    /// <summary>
    /// 交易支付信息
    /// </summary>
    public class DalTranPay : SQLiteDB
    {
        #region 常量
        /// <summary>
        /// Counts payment lines, not orders, because there is no filter at all. An order paid in
        /// two ways adds 2. The handover lines written by JiaoBan are counted too, as are lines of
        /// every sellWay. For example, two sales paid in one way each, plus one handover line, give
        /// 3.
        /// </summary>
        private string sqlGetTranPayCnt = "select Count(1) from pos_tranpay ";
        /// <summary>
        /// Finds the largest flow number that starts with the given prefix. MAX compares the text,
        /// not the number, so "9" sorts after "10". Numbers under one prefix must therefore all
        /// have the same width for the result to be the latest one.
        /// </summary>
        private string sqlGetMaxFlowNo = "select MAX(flowno) as FlowNo from pos_tranpay where flowno like @FlowNo ";
        /// <summary>
        /// Finds the largest shift number that starts with the given prefix. The comparison is on
        /// text, so the same rule applies: numbers under one prefix must have the same width.
        /// </summary>
        private string sqlGetMaxShiftNo = "select MAX(ShiftFlowNo) as ShiftFlowNo from pos_tranpay where ShiftFlowNo like @ShiftFlowNo ";
        /// <summary>
        /// A row with sellWay 'F' is the handover record that JiaoBan writes for a shift. Every
        /// other shift query leaves 'F' rows out of the totals, and this one returns only them.
        /// </summary>
        private string sqlGetShiftCloseTranPay = "select * from pos_tranpay where ShiftFlowNo = @ShiftFlowNo and sellWay = 'F' ";
        /// <summary>
        /// Returns the next batch of up to 10 orders after a TId, taken in TId order. The caller
        /// passes the largest TId it has already handled. Only the itemseq = 1 row is read, so each
        /// flowno appears once even when the order has several payment rows.
        /// </summary>
        private string sqlTranPayUploadFlownos = "select flowno from pos_tranpay where TId > @TId and itemseq = 1 order by TId LIMIT 10 ";
        /// <summary>
        /// Returns the payment lines of one order, with payName and netpay taken from tbl_payment
        /// by matching payway to payno. Because this is a left join, a line whose payway has no
        /// tbl_payment row is still returned. Its payName then becomes '' through ifnull, while
        /// netpay stays NULL because netpay has no ifnull. Ordering by itemseq returns the lines in
        /// the order they were numbered when saved. So the itemseq 1 line, the only one read by the
        /// history and upload queries, comes first.
        /// </summary>
        private string sqlGetTranPayByFlowNo = @"select ifnull(B.payname,'') as payName,B.netpay,
                                                A.*
                                                from pos_tranPay A
                                                left join tbl_payment B on A.payway = B.payno
                                                where A.flowno = @flowno 
                                                order by A.itemseq ";
        /// <summary>
        /// Both dates are inclusive. Only the first payment row of each order is returned, so the
        /// result holds one row per order.
        /// </summary>
        private string sqlGetTranPayHistory = @"select * from pos_tranpay where accDate >= @AccSDate and accDate <= @AccEDate and itemseq =1 ";
        /// <summary>
        /// Returns the dish lines of one order, with the food name from tbl_foodinfo as PluName,
        /// matched on pluno = foodno. A dish whose pluno is missing from tbl_foodinfo still
        /// appears, with PluName '' rather than NULL. Rows come in itemseq order, so the list
        /// follows the numbering the lines were given when the order was saved. An empty result
        /// means no dish line carries that flow number.
        /// </summary>
        private string sqlGetTranFlowByFlowNo = @"select ifnull(B.foodname,'') as PluName, 
                                                A.* 
                                                from pos_tranflow A 
                                                left join tbl_foodinfo B on A.pluno = B.foodno  
                                                where A.flowno = @flowno 
                                                order by A.itemseq ";
        /// <summary>
        /// Counts the payment rows of one pay way in a shift. A 'B' row counts -1 and every other
        /// row counts +1, so returns cancel the sales they reverse. For example, three sale rows
        /// and one 'B' row give 2. 'O' rows and the 'F' handover row are not counted. If no row
        /// matches, SUM gives NULL rather than 0.
        /// </summary>
        private string sqlGetShiftPayCnt = "select sum(case sellway when 'B' then -1 else 1 end) from pos_tranpay where ShiftFlowNo = @ShiftFlowNo and payway = @PayWay and sellWay != 'O' and sellWay != 'F'";
        /// <summary>
        /// Works like the payment count, but only the itemseq = 1 row of each flowno is counted.
        /// The result is therefore a count of orders, not of payment lines. An order paid in two
        /// ways adds 1 here and 2 in the payment count.
        /// </summary>
        private string sqlGetShiftOrderCnt = "select sum(case sellway when 'B' then -1 else 1 end) from pos_tranpay where ShiftFlowNo = @ShiftFlowNo and payway = @PayWay and itemseq =1 and sellWay != 'O' and sellWay != 'F'";
        /// <summary>
        /// Pages through shift rows 10 at a time by TId, in the same way as the pending order
        /// numbers. The caller passes the last TId it has already handled.
        /// </summary>
        private string sqlGetUnUpShift = "select * from pos_shift where TId > @TId order by TId LIMIT 10 ";
        #endregion


        #region 获取数据库里的订单条数

        public Rslt<int> GetTranPayCnt()
        {
            // Passes the count query with no parameter object. The number comes back inside
            // Rslt<int> from BaseInt, which is defined in SQLiteDB along with its handling of
            // errors.
            return BaseInt(sqlGetTranPayCnt);
        }
        #endregion

        #region 添加一笔交易主数据

        /// <summary>
        /// Inserts one payment line on its own, outside the batched writes. Nothing else is written
        /// with it, and no connection or transaction is handed back. TId is not among the inserted
        /// columns, so its value comes from the table definition. GetTranPayUploadFlownos pages by
        /// that TId, and BfRtnOrderOnePay finds lines by it.
        /// </summary>
        public Rslt<int> AddOne(Models.QianTai.TDTranPay tranPay)
        {
            // The same column list and parameter names appear in the payment inserts of
            // AddNewOrder, JiaoBan, RtnOrder and MbAddAmt. A column added here has to be added to
            // each of those copies as well. BfRtnOrder's copy also needs it, and that copy differs
            // in two ways: payAmt is read from @BfRtnPayAmt, and TranType is written as well.
            string sql = @"
                            INSERT INTO pos_tranpay
                                       ([TAccount]
                                       ,[WarehouseID]
                                       ,[flowno]
                                       ,[itemseq]
                                       ,[GrosalAmt]
                                       ,[DiscAmt]
                                       ,[SaleAmt]
                                       ,[roomNo]
                                       ,[deskNo]
                                       ,[isInRoom]
                                       ,[CustNumber]
                                       ,[CustManNumber]
                                       ,[CustWoManNumber]
                                       ,[CustChildNumber]
                                       ,[payWay]
                                       ,[sellWay]
                                       ,[cardNo]
                                       ,[vipNo]
                                       ,[coinNo]
                                       ,[coinRate]
                                       ,[payAmt]
                                       ,[OverAmt]
                                       ,[operDate]
                                       ,[operId]
                                       ,[saleMan]
                                       ,[Remark]
                                       ,[voucherNo]
                                       ,[UploadFlag]
                                       ,[ShiftFlowNo]
                                       ,[AccDate]
                                       ,[OpenDeskDate]
                                       ,[AfterDiscAmt]
                                       ,[IsDirectDisc]
                                       ,[DiscStr]
                                       ,[DiscStrCn]
                                       ,[RtnFlowNo]
                                       ,[DeskProperty]
                                       ,[GiveAmt]
                                       ,[TimeBand]
                                       ,[flownoExt]
                                       ,[PrePayFlag]
                                       ,[DeskRemark]
                                       ,[CounterNo]
                                       ,[PaidID]
                                       ,[SpDiscAmt]
                                       ,[CustType]
                                       ,[PaiHao]
                                       ,[PayRemark]
                                       ,[OutTradeNo]
                                       ,[ADiscAuthId]
                                       ,[AuthId]
                                       ,[InvoiceFlag]
                                       ,[PayOperId]
                                       ,[PayNoExt]
                                       ,[saleQty]
                                       ,[giveQty]
                                       ,[wmIncomeAmt])
                                 VALUES
                                       (@TAccount
                                       ,@WarehouseId
                                       ,@FlowNo
                                       ,@ItemSeq
                                       ,@GrosalAmt
                                       ,@DiscAmt
                                       ,@SaleAmt
                                       ,@RoomNo
                                       ,@DeskNo
                                       ,@IsInRoom
                                       ,@CustNumber
                                       ,@CustManNumber
                                       ,@CustWoManNumber
                                       ,@CustChildNumber
                                       ,@PayWay
                                       ,@SellWay
                                       ,@CardNo
                                       ,@VipNo
                                       ,@CoinNo
                                       ,@CoinRate
                                       ,@PayAmt
                                       ,@OverAmt
                                       ,@OperDate
                                       ,@OperId
                                       ,@SaleMan
                                       ,@Remark
                                       ,@VoucherNo
                                       ,@UploadFlag
                                       ,@ShiftFlowNo
                                       ,@AccDate
                                       ,@OpenDeskDate
                                       ,@AfterDiscAmt
                                       ,@IsDirectDisc
                                       ,@DiscStr
                                       ,@DiscStrCn
                                       ,@RtnFlowNo
                                       ,@DeskProperty
                                       ,@GiveAmt
                                       ,@TimeBand
                                       ,@FlowNoExt
                                       ,@PrePayFlag
                                       ,@DeskRemark
                                       ,@CounterNo
                                       ,@PaidID
                                       ,@SpDiscAmt
                                       ,@CustType
                                       ,@PaiHao
                                       ,@PayRemark
                                       ,@OutTradeNo
                                       ,@ADiscAuthId
                                       ,@AuthId
                                       ,@InvoiceFlag
                                       ,@PayOperId
                                       ,@PayNoExt
                                       ,@SaleQty
                                       ,@GiveQty
                                       ,@WmIncomeAmt)
                            ";

            // tranPay is the only parameter source, and nothing here checks or defaults its
            // fields. Values such as UploadFlag, ShiftFlowNo, SellWay and ItemSeq are stored
            // exactly as the caller set them. A line stored with an itemseq other than 1 stays out
            // of the history and upload queries, which read only itemseq = 1.
            return ExecuteNonQuery(sql, tranPay);
        }

        #endregion

        #region 保存一个新订单
        /// <summary>
        /// 保存一个新订单到数据库，包含tranpay，tranflow，mbCardFlow，mbLog
        /// </summary>
        /// <param name="tranPayList"></param>
        /// <param name="tranFlowList"></param>
        /// <param name="cardFlowList"></param>
        /// <param name="mbLogList"></param>
        /// <returns></returns>
        public Rslt<int> AddNewOrder(List<Models.QianTai.TDTranPay> tranPayList, List<Models.QianTai.TDTranFlow> tranFlowList, List<Models.HuiYuan.TDMbCardFlow> cardFlowList = null, List<Models.HuiYuan.TDMbLog> mbLogList = null)
        {
            // The statements and the parameter objects are kept in two lists that must stay
            // aligned. The statement at index i is run with the object at index i.
            List<string> sqls = new List<string>();
            // Holds parameter objects of four types (TDTranPay, TDTranFlow, TDMbCardFlow and
            // TDMbLog), so it is typed as object. In this method, every Add to sqls is followed at
            // once by an Add here, which keeps the two lists the same length. Adding a statement
            // without its object, or adding them in a different order, would shift every later
            // pairing by one. Each later statement would then read its values from the wrong
            // object.
            List<object> list = new List<object>();

            // Payment rows are queued first, then the dish rows, card movements and member logs.
            // All of them go through a single ExecuteSqlTran call. tranPayList and tranFlowList
            // must not be null, because a foreach over null throws. An empty list simply adds no
            // statements.
            foreach (var item in tranPayList)
            {
                // Each @name is filled from the property of the same name on the TDTranPay item.
                string sql_tranpay = @"
                            INSERT INTO pos_tranpay
                                       ([TAccount]
                                       ,[WarehouseID]
                                       ,[flowno]
                                       ,[itemseq]
                                       ,[GrosalAmt]
                                       ,[DiscAmt]
                                       ,[SaleAmt]
                                       ,[roomNo]
                                       ,[deskNo]
                                       ,[isInRoom]
                                       ,[CustNumber]
                                       ,[CustManNumber]
                                       ,[CustWoManNumber]
                                       ,[CustChildNumber]
                                       ,[payWay]
                                       ,[sellWay]
                                       ,[cardNo]
                                       ,[vipNo]
                                       ,[coinNo]
                                       ,[coinRate]
                                       ,[payAmt]
                                       ,[OverAmt]
                                       ,[operDate]
                                       ,[operId]
                                       ,[saleMan]
                                       ,[Remark]
                                       ,[voucherNo]
                                       ,[UploadFlag]
                                       ,[ShiftFlowNo]
                                       ,[AccDate]
                                       ,[OpenDeskDate]
                                       ,[AfterDiscAmt]
                                       ,[IsDirectDisc]
                                       ,[DiscStr]
                                       ,[DiscStrCn]
                                       ,[RtnFlowNo]
                                       ,[DeskProperty]
                                       ,[GiveAmt]
                                       ,[TimeBand]
                                       ,[flownoExt]
                                       ,[PrePayFlag]
                                       ,[DeskRemark]
                                       ,[CounterNo]
                                       ,[PaidID]
                                       ,[SpDiscAmt]
                                       ,[CustType]
                                       ,[PaiHao]
                                       ,[PayRemark]
                                       ,[OutTradeNo]
                                       ,[ADiscAuthId]
                                       ,[AuthId]
                                       ,[InvoiceFlag]
                                       ,[PayOperId]
                                       ,[PayNoExt]
                                       ,[saleQty]
                                       ,[giveQty]
                                       ,[wmIncomeAmt])
                                 VALUES
                                       (@TAccount
                                       ,@WarehouseId
                                       ,@FlowNo
                                       ,@ItemSeq
                                       ,@GrosalAmt
                                       ,@DiscAmt
                                       ,@SaleAmt
                                       ,@RoomNo
                                       ,@DeskNo
                                       ,@IsInRoom
                                       ,@CustNumber
                                       ,@CustManNumber
                                       ,@CustWoManNumber
                                       ,@CustChildNumber
                                       ,@PayWay
                                       ,@SellWay
                                       ,@CardNo
                                       ,@VipNo
                                       ,@CoinNo
                                       ,@CoinRate
                                       ,@PayAmt
                                       ,@OverAmt
                                       ,@OperDate
                                       ,@OperId
                                       ,@SaleMan
                                       ,@Remark
                                       ,@VoucherNo
                                       ,@UploadFlag
                                       ,@ShiftFlowNo
                                       ,@AccDate
                                       ,@OpenDeskDate
                                       ,@AfterDiscAmt
                                       ,@IsDirectDisc
                                       ,@DiscStr
                                       ,@DiscStrCn
                                       ,@RtnFlowNo
                                       ,@DeskProperty
                                       ,@GiveAmt
                                       ,@TimeBand
                                       ,@FlowNoExt
                                       ,@PrePayFlag
                                       ,@DeskRemark
                                       ,@CounterNo
                                       ,@PaidID
                                       ,@SpDiscAmt
                                       ,@CustType
                                       ,@PaiHao
                                       ,@PayRemark
                                       ,@OutTradeNo
                                       ,@ADiscAuthId
                                       ,@AuthId
                                       ,@InvoiceFlag
                                       ,@PayOperId
                                       ,@PayNoExt
                                       ,@SaleQty
                                       ,@GiveQty
                                       ,@WmIncomeAmt)
                            ";

                // The same insert text is queued once per payment line. For example, an order with
                // 2 payment lines, 5 dish lines and 1 card movement queues 8 statements. Indexes 0
                // and 1 are payment inserts, 2 to 6 are dish inserts and 7 is the card insert. An
                // order with no payment lines queues no payment insert, and the dish lines alone
                // go to ExecuteSqlTran.
                sqls.Add(sql_tranpay);

                // The TDTranPay item is added at the same index as its SQL string, so this
                // statement reads its values from this item.
                list.Add(item);
            }

            // Dish lines are queued only after every payment line. So within the batch, all
            // pos_tranpay inserts come before any pos_tranflow insert, whatever order the caller
            // built the lists in.
            foreach (var item in tranFlowList)
            {
                // The dish insert uses lower-case parameter names such as @flowno and @itemseq,
                // unlike the payment insert's @FlowNo and @ItemSeq. Their values come from the
                // TDTranFlow item. TId and PluRtnQty are not written, so both take their value
                // from the table definition. BfRtnOrder later rewrites PluRtnQty on the stored row
                // by its TId. The same text is repeated in RtnOrder and BfRtnOrder, so a column
                // change here has to be made in all three.
                string sql_tranflow = @"
INSERT INTO pos_tranflow
           ([TAccount]
           ,[WarehouseID]
           ,[foodWareID]
           ,[flowno]
           ,[itemseq]
           ,[shiftFlowno]
           ,[pluno]
           ,[unitPrice]
           ,[salePrice]
           ,[avPrice]
           ,[saleQty]
           ,[DiscAmt]
           ,[beforeDiscAmt]
           ,[afterDiscAmt]
           ,[isDirectDisc]
           ,[DiscStr]
           ,[saleAmt]
           ,[SuitNo]
           ,[FoodType]
           ,[orgSuitDetail]
           ,[sellWay]
           ,[operId]
           ,[saleMan]
           ,[operDate]
           ,[Uploadflag]
           ,[AccDate]
           ,[OpenDeskDate]
           ,[DeskProperty]
           ,[bcatno]
           ,[scatno]
           ,[orgUnitPrice]
           ,[DiscStrCn]
           ,[TXMan]
           ,[TXAmt]
           ,[TXAmtCn]
           ,[DCMan]
           ,[DCAmt]
           ,[DCAmtCn]
           ,[FWAmt]
           ,[FWAmtCn]
           ,[TCStr]
           ,[StockPrice]
           ,[spMemberPrice]
           ,[TimeBand]
           ,[flownoExt]
           ,[deskno]
           ,[SpDiscAmt]
           ,[AuthID]
           ,[SpDiscType]
           ,[StockRate]
           ,[itemsize]
           ,[JsMan]
           ,[JsManDZ]
           ,[ZlMan]
           ,[JsTcCn]
           ,[JsTcAmt]
           ,[JsDZAmt]
           ,[ZlTcAmt]
           ,[CutTcAmt]
           ,[tmpPluName]
           ,[SpUnitQty]
           ,[LdRtnQty]
           ,[TasteAmt])
     VALUES
           (@TAccount
           ,@WarehouseID
           ,@foodWareID
           ,@flowno
           ,@itemseq
           ,@shiftFlowno
           ,@pluno
           ,@unitPrice
           ,@salePrice
           ,@avPrice
           ,@saleQty
           ,@DiscAmt
           ,@beforeDiscAmt
           ,@afterDiscAmt
           ,@isDirectDisc
           ,@DiscStr
           ,@saleAmt
           ,@SuitNo
           ,@FoodType
           ,@orgSuitDetail
           ,@sellWay
           ,@operId
           ,@saleMan
           ,@operDate
           ,@Uploadflag
           ,@AccDate
           ,@OpenDeskDate
           ,@DeskProperty
           ,@bcatno
           ,@scatno
           ,@orgUnitPrice
           ,@DiscStrCn
           ,@TXMan
           ,@TXAmt
           ,@TXAmtCn
           ,@DCMan
           ,@DCAmt
           ,@DCAmtCn
           ,@FWAmt
           ,@FWAmtCn
           ,@TCStr
           ,@StockPrice
           ,@spMemberPrice
           ,@TimeBand
           ,@flownoExt
           ,@deskno
           ,@SpDiscAmt
           ,@AuthID
           ,@SpDiscType
           ,@StockRate
           ,@itemsize
           ,@JsMan
           ,@JsManDZ
           ,@ZlMan
           ,@JsTcCn
           ,@JsTcAmt
           ,@JsDZAmt
           ,@ZlTcAmt
           ,@CutTcAmt
           ,@tmpPluName
           ,@SpUnitQty
           ,@LdRtnQty
           ,@TasteAmt)
		   ";

                // Queued once per dish line, after all payment lines.
                sqls.Add(sql_tranflow);

                // The TDTranFlow item is paired with the statement just added, at the same index.
                list.Add(item);
            }

            // Card movements and member logs are optional. Passing null or an empty list skips
            // them.
            if (cardFlowList != null)
            {
                // Each card movement becomes one pos_mbCardFlow insert. All of them come after the
                // dish lines and before any member log.
                foreach (var item in cardFlowList)
                {
                    // This card insert ends with UniqueFlowNo, as do the card inserts in
                    // RtnOrderOnePay, BfRtnOrderOnePay and MbAddAmt. The card inserts in RtnOrder
                    // and BfRtnOrder stop at tranSaleAmt and do not write UniqueFlowNo. A change
                    // to this column list therefore has to be carried into each copy that should
                    // have it.
                    string sql_mbcardflow = @"INSERT INTO pos_mbCardFlow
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
                                                )";
                    // Queued once per card movement, so a list of two movements adds two
                    // statements.
                    sqls.Add(sql_mbcardflow);

                    // The TDMbCardFlow item supplies this statement's values.
                    list.Add(item);
                }
            }

            // Member logs are queued last in the batch, after every card movement.
            if (mbLogList != null)
            {
                foreach (var item in mbLogList)
                {
                    // Each log writes the member number, state, remark, operator, time and MbExt
                    // into pos_mbInfo_log. Every method in this class that writes member logs uses
                    // this same insert text.
                    string sql_mblog = @"INSERT INTO pos_mbInfo_log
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
                                                )";
                    // Queued once per log entry.
                    sqls.Add(sql_mblog);

                    // The TDMbLog item supplies the values for the statement just queued.
                    list.Add(item);
                }
            }
            // Every statement runs through one ExecuteSqlTran call.
            return ExecuteSqlTran(sqls, list);
        }

        #endregion

        #region 获取最大交易号

        /// <summary>
        /// For example, searchVal "P01" becomes "P01%". That pattern matches P01001 and P01002 but
        /// not AP01, and with those two stored, MAX returns P01002. When nothing matches, MAX gives
        /// NULL. What BaseString turns that into is decided in SQLiteDB. Any caller that builds the
        /// next number from this result has to handle that case.
        /// </summary>
        public Rslt<string> GetMaxFlowNo(string searchVal)
        {
            // The trailing % turns the value into a prefix match. Any % or _ already inside
            // searchVal also acts as a wildcard.
            return BaseString(sqlGetMaxFlowNo,
                new { FlowNo = searchVal + "%" });
        }

        /// <summary>
        /// Works like GetMaxFlowNo, but on ShiftFlowNo. Only pos_tranpay is searched, so a shift
        /// number that has no payment line yet is not found here. For example, with lines under
        /// S01001 and S01002, the prefix "S01" returns S01002.
        /// </summary>
        public Rslt<string> GetMaxShiftNo(string searchVal)
        {
            // The trailing % makes searchVal a prefix, as in GetMaxFlowNo. A % or _ already inside
            // searchVal also acts as a wildcard.
            return BaseString(sqlGetMaxShiftNo,
                new { ShiftFlowNo = searchVal + "%" });
        }

        #endregion

        #region 获取某班次交矩帐数据

        /// <summary>
        /// Returns the handover payment line or lines of one shift. An empty list means that no
        /// line with sellWay 'F' carries that shift number.
        /// </summary>
        public Rslt<List<Models.QianTai.TDTranPay>> GetShiftCloseTranPay(string shiftFlowNo)
        {
            // The shift number is compared for equality, not as a prefix, so only lines with
            // exactly this ShiftFlowNo are returned.
            return SqlList<Models.QianTai.TDTranPay>(sqlGetShiftCloseTranPay,
                new { ShiftFlowNo = shiftFlowNo });
        }
        #endregion

        #region 获取支付表未上传的交易号
        /// <summary>
        /// Hands back at most 10 flow numbers per call. For example, with maxTId 0 and first lines
        /// at TId 1, 3 and 4 onwards, the batch starts from TId 1. The next call should pass the
        /// TId of the last order in that batch. Only flowno is returned, so that TId has to come
        /// from elsewhere, such as the payment lines read back with GetTranPayListByFlowNo. A call
        /// that returns an empty list means no later order exists.
        /// </summary>
        public Rslt<List<string>> GetTranPayUploadFlownos(int maxTId)
        {
            // sqlcolumn collects the single selected column as a List<string>. The anonymous
            // object supplies @TId.
            return sqlcolumn(sqlTranPayUploadFlownos, new { TId = maxTId });
        }
        #endregion

        #region 根据交易号获取支付的收银数据

        /// <summary>
        /// 根据交易号获取支付的收银数据
        /// </summary>
        /// <param name="flowNo">交易号</param>
        /// <returns></returns>
        public Rslt<List<Models.QianTai.TDTranPay>> GetTranPayListByFlowNo(string flowNo)
        {
            // The left join with tbl_payment adds payName and netpay to each TDTranPay. An empty
            // list means no payment line has this flow number.
            return SqlList<Models.QianTai.TDTranPay>(sqlGetTranPayByFlowNo,
                new { flowno = flowNo });
        }

        /// <summary>
        /// 获取交易支付数据
        /// </summary>
        /// <param name="accSDate"></param>
        /// <param name="accEDate"></param>
        /// <returns></returns>
        public Rslt<List<Models.QianTai.TDTranPay>> GetTranPayHistory(string accSDate, string accEDate)
        {
            // The dates are passed through as given and compared with accDate by SQLite's ordinary
            // comparison. They have to be in the same form as the stored accDate values for the
            // range to select the right rows. For example, a start and end equal to the same day
            // return that day's orders, one row each.
            return SqlList<Models.QianTai.TDTranPay>(sqlGetTranPayHistory,
                new { AccSDate = accSDate, AccEDate = accEDate });
        }
        #endregion

        #region 根据交易号获取解释的交易菜品数据
        /// <summary>
        /// 根据交易号获取解释的交易菜品数据
        /// </summary>
        /// <param name="flowNo">交易号</param>
        /// <returns></returns>
        public Rslt<List<Models.QianTai.TDTranFlow>> GetTranFlowListByFlowNo(string flowNo)
        {
            // Together with GetTranPayListByFlowNo, this gives both the payment side and the dish
            // side of one flow number. The dish rows also carry PluName from tbl_foodinfo.
            return SqlList<Models.QianTai.TDTranFlow>(sqlGetTranFlowByFlowNo,
                new { flowno = flowNo });
        }
        #endregion

        /// <summary>
        /// If flowNo is given, the dates are ignored and that single shift is returned. Otherwise
        /// every shift whose accdate lies in the inclusive range is returned, in TId order.
        /// </summary>
        public Rslt<List<Models.QianTai.TDPosShift>> GetPosShiftFlowNoList(string accSDate, string accEDate, string flowNo = "")
        {
            // distinct collapses the several pos_shift rows of one shift (JiaoBan writes one per
            // pay way) into a single flow number. Only flowno is selected, so every other property
            // of the returned TDPosShift objects keeps its default value.
            string sql = "select distinct flowno from pos_shift ";

            // An empty string counts as no filter, and an empty string is also the default value
            // of flowNo. So a call with only two dates takes the date branch.
            if (!string.IsNullOrEmpty(flowNo))
            {
                // Equality on flowno gives at most one row, because distinct has merged that
                // shift's per-pay-way rows.
                sql += " where flowno = @flowNo ";
            }
            else
            {
                // between includes both ends, so a shift whose accdate equals accSDate or accEDate
                // is returned. The order by TId is added only in this branch.
                sql += " where accdate between @AccSDate and @AccEDate order by TId";
            }

            // All three values are always passed, even though the SQL built above uses only some
            // of them.
            return SqlList<Models.QianTai.TDPosShift>(sql,
                new { AccSDate = accSDate, AccEDate = accEDate, flowNo });

        }

        /// <summary>
        /// Expect one row per pay way of the shift, because JiaoBan writes one pos_shift row for
        /// each TDPosShift it is given. The user name comes from the operator of the handover
        /// payment line, not from CashierId.
        /// </summary>
        public Rslt<List<Models.QianTai.TDPosShift>> GetPosShiftList(string flowNo)
        {
            // Adds the pay name and the user name of the operator who wrote the 'F' handover row
            // for this shift. If a shift has more than one 'F' row, each shift row is returned
            // once for each of them.
            string sql = @"
select B.payName,D.UserName,A.* 
from pos_shift A
left join tbl_PayMent B on A.payWay = B.payno 
left join pos_tranpay C on A.flowno = C.shiftflowno and C.sellway = 'F'
left join tbl_Users D on C.operID = D.UserID
where A.flowno = @flowNo
order by A.flowno desc,B.payno asc ";

            // Every returned row has the same flowno, so the ordering comes from B.payno alone. A
            // shift row whose payWay has no tbl_PayMent match has a NULL payno, which SQLite sorts
            // first in ascending order. Its payName is also NULL, because this query has no
            // ifnull. UserName is NULL when no 'F' line exists for the shift.
            return SqlList<Models.QianTai.TDPosShift>(sql, new { flowNo });
        }

        /// <summary>
        /// Counts payment lines of one pay way in one shift, with 'B' lines subtracted, as worked
        /// through in sqlGetShiftPayCnt.
        /// </summary>
        public Rslt<int> GetShiftPayCnt(string shiftFlowNo, string payWay)
        {
            // For example, pay way X in a shift with four sale lines, one 'B' line and one 'O'
            // line sums to 4 - 1 = 3, and the 'O' line is not counted. A pay way with no counted
            // line gives SUM NULL. What BaseInt returns in that case depends on SQLiteDB.
            return BaseInt(sqlGetShiftPayCnt, new { ShiftFlowNo = shiftFlowNo, PayWay = payWay });
        }

        /// <summary>
        /// Counts orders, not lines, of one pay way in one shift, using only each order's itemseq 1
        /// line.
        /// </summary>
        public Rslt<int> GetShiftOrderCnt(string shiftFlowNo, string payWay)
        {
            // One order paid by two lines of the same pay way returns 1 here, while GetShiftPayCnt
            // returns 2. A line with itemseq 2 or higher never counts here, even if it is the
            // order's only line for this pay way. So an order split between pay ways counts only
            // toward the way of its first line.
            return BaseInt(sqlGetShiftOrderCnt, new { ShiftFlowNo = shiftFlowNo, PayWay = payWay });
        }

        /// <summary>
        /// Each returned TDPosShift carries only the summed columns, payWay and the fixed values.
        /// FlowNo, CashierId, AccDate, PayCnt, BTime, ETime and the card fields are not selected.
        /// They keep the defaults TDPosShift gives them unless the caller sets them before passing
        /// the list to JiaoBan. Customer counts are not multiplied by 1.000000, so they stay
        /// integers.
        /// </summary>
        public Rslt<List<Models.QianTai.TDPosShift>> GetNewShift(string shiftFlowNo)
        {
            // Builds one handover row per pay way. A 'B' row is subtracted from every amount and
            // customer count. RtnAmt adds up only the SaleAmt of 'B' rows, as a positive figure.
            // For example, a sale of 100 and a return of 30 give SaleAmt 70 and RtnAmt 30. In
            // payAmt, 'M' rows add nothing, while 'B' and 'D' rows are both subtracted.
            // Multiplying by 1.000000 makes SQLite return a real rather than an integer. Remark,
            // UploadFlag 'N', AccDateID and TimeBand '01' are fixed values, not values read from
            // the table.
            string sql = @"select  ifnull(SUM(case sellway when 'B' then -GrosalAmt else GrosalAmt end),0) * 1.000000 as GrosalAmt,
ifnull(SUM(case sellway when 'B' then -DiscAmt else DiscAmt end),0) * 1.000000 as DiscAmt,
ifnull(SUM(case sellway when 'B' then SaleAmt else 0 end),0) * 1.000000 as RtnAmt,
ifnull(SUM(case sellway when 'B' then -SaleAmt else SaleAmt end),0) * 1.000000 as SaleAmt,
ifnull(SUM(case sellway when 'B' then -CustNumber else CustNumber end),0) as CustNumber,
ifnull(SUM(case sellway when 'B' then -CustManNumber else CustManNumber end),0) as CustManNumber,
ifnull(SUM(case sellway when 'B' then -CustWoManNumber else CustWoManNumber end),0) as CustWoManNumber,
ifnull(SUM(case sellway when 'B' then -CustChildNumber else CustChildNumber end),0) as CustChildNumber,
payWay,
ifnull(SUM(case sellway when 'M' then 0 else (case sellway when 'B' then -payAmt when 'D' then -payAmt else payAmt end)end),0) * 1.000000 as payAmt,
ifnull(SUM(case sellway when 'B' then -OverAmt else OverAmt end),0) * 1.000000 as OverAmt,
'' as Remark,'N' as UploadFlag,'' as AccDateID,
ifnull(SUM(case sellway when 'B' then -GiveAmt else GiveAmt end),0) * 1.000000 as GiveAmt,
'01' as TimeBand
from pos_tranpay
where ShiftFlowNo = @ShiftFlowNo and sellWay != 'O' and sellWay != 'F' 
group by payway ";
            // Worked payAmt for one pay way: a 100 line of an ordinary sellWay, a 50 'M' line, a
            // 20 'D' line and a 30 'B' line give 100 + 0 - 20 - 30 = 50. SaleAmt on those same
            // lines would give 100 + 50 + 20 - 30 = 140, because only 'B' is subtracted there. A
            // pay way with no counted line gets no row. A shift with only 'F' or 'O' lines returns
            // an empty list.
            return SqlList<Models.QianTai.TDPosShift>(sql, new { ShiftFlowNo = shiftFlowNo });
        }

        /// <summary>
        /// Writes the handover 'F' payment row and one pos_shift row per pay way in a single
        /// ExecuteSqlTran call.
        /// </summary>
        public Rslt<int> JiaoBan(Models.QianTai.TDTranPay tranPay, List<Models.QianTai.TDPosShift> posShiftList)
        {
            // Statement list for the handover batch. Index 0 is always the handover payment line.
            List<string> sqls = new List<string>();
            // Parameter objects that match sqls index for index: the TDTranPay first, then each
            // TDPosShift in list order.
            List<object> list = new List<object>();

            // The handover line is a normal pos_tranpay row. This insert does not set sellWay
            // itself. The shift queries treat the line as a handover only if tranPay.SellWay is
            // 'F'. With any other value, the line would be summed into the shift's own totals.
            string sql_tranpay = @"
                            INSERT INTO pos_tranpay
                                       ([TAccount]
                                       ,[WarehouseID]
                                       ,[flowno]
                                       ,[itemseq]
                                       ,[GrosalAmt]
                                       ,[DiscAmt]
                                       ,[SaleAmt]
                                       ,[roomNo]
                                       ,[deskNo]
                                       ,[isInRoom]
                                       ,[CustNumber]
                                       ,[CustManNumber]
                                       ,[CustWoManNumber]
                                       ,[CustChildNumber]
                                       ,[payWay]
                                       ,[sellWay]
                                       ,[cardNo]
                                       ,[vipNo]
                                       ,[coinNo]
                                       ,[coinRate]
                                       ,[payAmt]
                                       ,[OverAmt]
                                       ,[operDate]
                                       ,[operId]
                                       ,[saleMan]
                                       ,[Remark]
                                       ,[voucherNo]
                                       ,[UploadFlag]
                                       ,[ShiftFlowNo]
                                       ,[AccDate]
                                       ,[OpenDeskDate]
                                       ,[AfterDiscAmt]
                                       ,[IsDirectDisc]
                                       ,[DiscStr]
                                       ,[DiscStrCn]
                                       ,[RtnFlowNo]
                                       ,[DeskProperty]
                                       ,[GiveAmt]
                                       ,[TimeBand]
                                       ,[flownoExt]
                                       ,[PrePayFlag]
                                       ,[DeskRemark]
                                       ,[CounterNo]
                                       ,[PaidID]
                                       ,[SpDiscAmt]
                                       ,[CustType]
                                       ,[PaiHao]
                                       ,[PayRemark]
                                       ,[OutTradeNo]
                                       ,[ADiscAuthId]
                                       ,[AuthId]
                                       ,[InvoiceFlag]
                                       ,[PayOperId]
                                       ,[PayNoExt]
                                       ,[saleQty]
                                       ,[giveQty]
                                       ,[wmIncomeAmt])
                                 VALUES
                                       (@TAccount
                                       ,@WarehouseId
                                       ,@FlowNo
                                       ,@ItemSeq
                                       ,@GrosalAmt
                                       ,@DiscAmt
                                       ,@SaleAmt
                                       ,@RoomNo
                                       ,@DeskNo
                                       ,@IsInRoom
                                       ,@CustNumber
                                       ,@CustManNumber
                                       ,@CustWoManNumber
                                       ,@CustChildNumber
                                       ,@PayWay
                                       ,@SellWay
                                       ,@CardNo
                                       ,@VipNo
                                       ,@CoinNo
                                       ,@CoinRate
                                       ,@PayAmt
                                       ,@OverAmt
                                       ,@OperDate
                                       ,@OperId
                                       ,@SaleMan
                                       ,@Remark
                                       ,@VoucherNo
                                       ,@UploadFlag
                                       ,@ShiftFlowNo
                                       ,@AccDate
                                       ,@OpenDeskDate
                                       ,@AfterDiscAmt
                                       ,@IsDirectDisc
                                       ,@DiscStr
                                       ,@DiscStrCn
                                       ,@RtnFlowNo
                                       ,@DeskProperty
                                       ,@GiveAmt
                                       ,@TimeBand
                                       ,@FlowNoExt
                                       ,@PrePayFlag
                                       ,@DeskRemark
                                       ,@CounterNo
                                       ,@PaidID
                                       ,@SpDiscAmt
                                       ,@CustType
                                       ,@PaiHao
                                       ,@PayRemark
                                       ,@OutTradeNo
                                       ,@ADiscAuthId
                                       ,@AuthId
                                       ,@InvoiceFlag
                                       ,@PayOperId
                                       ,@PayNoExt
                                       ,@SaleQty
                                       ,@GiveQty
                                       ,@WmIncomeAmt)
                            ";

            // The handover line is always statement 0 of the batch.
            sqls.Add(sql_tranpay);
            // tranPay is paired with statement 0. Its ShiftFlowNo is what GetShiftCloseTranPay and
            // GetPosShiftList later match on.
            list.Add(tranPay);

            // posShiftList must not be null. An empty list writes only the handover row.
            for (int i = 0; i < posShiftList.Count; i++)
            {
                // Writes one pos_shift row per TDPosShift. The rows from GetNewShift have this
                // type but do not carry FlowNo, CashierId, AccDate or the times. Those values
                // reach this insert only if the caller has set them on each object.
                // GetPosShiftList and GetPosShiftFlowNoList find these rows by flowno.
                string sql_pos_shift = @"
                            INSERT INTO pos_shift
           ([TAccount]
           ,[WarehouseID]
           ,[flowno]
           ,[CashierId]
           ,[Accdate]
           ,[GrosalAmt]
           ,[DiscAmt]
           ,[RtnAmt]
           ,[SaleAmt]
           ,[tranInCount]
           ,[tranOutCount]
           ,[CustNumber]
           ,[CustManNumber]
           ,[CustWoManNumber]
           ,[CustChildNumber]
           ,[payWay]
           ,[payAmt]
           ,[OverAmt]
           ,[shiftAmt]
           ,[PaidInAmt]
           ,[PaidOutAmt]
           ,[CardAddAmt]
           ,[CardRealAmt]
           ,[CardAddCnt]
           ,[CardRtnAmt]
           ,[CardRealRtnAmt]
           ,[CardRtnCnt]
           ,[payCnt]
           ,[bTime]
           ,[eTime]
           ,[operDate]
           ,[Remark]
           ,[UploadFlag]
           ,[AccDateID]
           ,[uniqueID]
           ,[GiveAmt]
           ,[TimeBand]
           ,[minFlowNo]
           ,[maxFlowNo]
           ,[RealRmbAmt]
           ,[LkCount]
           ,[FkCount]
           ,[TkCount]
           ,[MeCnt]
           ,[agentAmt]
           ,[ShiftUpdateFlag])
     VALUES
           (@TAccount
           ,@WarehouseID
           ,@FlowNo
           ,@CashierId
           ,@AccDate
           ,@GrosalAmt
           ,@DiscAmt
           ,@RtnAmt
           ,@SaleAmt
           ,@TranInCount
           ,@TranOutCount
           ,@CustNumber
           ,@CustManNumber
           ,@CustWoManNumber			
           ,@CustChildNumber			
           ,@PayWay					
           ,@PayAmt					
           ,@OverAmt					
           ,@ShiftAmt				
           ,@PaidInAmt				
           ,@PaidOutAmt				
           ,@CardAddAmt				
           ,@CardRealAmt				
           ,@CardAddCnt				
           ,@CardRtnAmt				
           ,@CardRealRtnAmt			
           ,@CardRtnCnt				
           ,@PayCnt					
           ,@BTime					
           ,@ETime					
           ,@OperDate				
           ,@Remark					
           ,@UploadFlag				
           ,@AccDateID				
           ,@uniqueID				
           ,@GiveAmt					
           ,@TimeBand				
           ,@MinFlowNo				
           ,@MaxFlowNo				
           ,@RealRmbAmt				
           ,@LkCount					
           ,@FkCount					
           ,@TkCount					
           ,@MeCnt					
           ,@AgentAmt				
           ,@ShiftUpdateflag			
		   )
            ";
                // Queued in list order, so pos_shift rows are inserted in the order of
                // posShiftList.
                sqls.Add(sql_pos_shift);
                // The TDPosShift at index i is paired with the statement added just above.
                list.Add(posShiftList[i]);
            }
            // A single call carries the handover line and all shift rows. Unlike the return and
            // top-up methods, this one returns no connection or transaction to the caller.
            return ExecuteSqlTran(sqls, list);
        }

        /// <summary>
        /// Unlike GetTranPayUploadFlownos, this returns whole rows, including TId, so the next call
        /// can pass the largest TId of the batch. For example, with maxTId 0 and shift rows at TId
        /// 1 to 25, the calls pass 0, 10 and 20 and get 10, 10 and 5 rows. The fourth call, with
        /// 25, returns an empty list and ends the paging.
        /// </summary>
        public Rslt<List<Models.QianTai.TDPosShift>> GetUnUpShift(int maxTId)
        {
            // The anonymous object binds @TId. Rows with exactly that TId are excluded, because
            // the query uses a strict greater-than.
            return SqlList<Models.QianTai.TDPosShift>(sqlGetUnUpShift,
                new { TId = maxTId });
        }

        /// <summary>
        /// cardCurrAmt is taken from the AddType 'S' card movement that matches both the card and
        /// the flow number. When there is no such movement, cardCurrAmt and cardCostAmt fall back
        /// to '0' and the member fields fall back to ''. If several movements match, the payment
        /// row is repeated once for each.
        /// </summary>
        private string sql_GetTranPayForPrint = @"select A.*,ifnull(B.payName,'') as payName,ifnull(D.mbNo,'') as mbNo,ifnull(D.mbName,'') as mbName,
ifnull(H.LastCardAmt,'0') as cardCurrAmt,ifnull(E.cardCostAmt,'0') as cardCostAmt,ifnull(D.mbMobile,'') as mbMobile,
ifnull(F.UserName,'') as saleManName,ifnull(G.UserName,'') as operIdName
from pos_tranpay A
left join tbl_payment B on A.payway = B.payno
left join pos_mbCardFlow H on A.cardNo = H.CardID and A.flowno = H.tranflowno and H.AddType = 'S'
left join pos_mbinfo D on H.mbno = D.mbNo
left join pos_mbtype E on D.mbType = E.typeID
left join tbl_users F on A.saleMan = F.UserID
left join tbl_users G on A.operID = G.UserID
where A.flowno = @flowno  
order by itemseq ";
        public Rslt<List<Models.AIPrint.MyPosBillPayInfo>> GetTranPayForPrint(string flowno)
        {
            // Example: a line paid with card C1 in flow F1 picks up the LastCardAmt of the 'S'
            // movement whose CardID is C1 and whose tranflowno is F1. The member fields are
            // reached only through that movement. A line with no matching movement prints empty
            // member data, even when its vipNo is set. The '0' fallbacks are text, while a matched
            // LastCardAmt keeps the type it was stored with.
            return SqlList<Models.AIPrint.MyPosBillPayInfo>(sql_GetTranPayForPrint, new { flowno });
        }

        /// <summary>
        /// PosBillSubAmtExt is unitPrice times saleQty, so 12.5 times 2 gives 25. If unitPrice is
        /// 0, the division in PosBillFoodDiscRate gives NULL in SQLite.
        /// </summary>
        private string sql_GetTranFlowForPrint = @"select A.SellWay,A.FoodType,A.SuitNo,A.SpDiscType, A.itemseq as PosBillItemSeq,B.foodname as PosBillFoodName,A.saleQty as PosBillFoodQty,
ifnull(C.unitname,'') as PosBillFoodUnit,A.salePrice as PosBillSalePrice,A.unitPrice as PosBillFoodPrice,
A.saleAmt as PosBillSubAmt,(A.unitPrice* A.saleQty*1.0)as PosBillSubAmtExt,A.orgUnitPrice as PosBillSpOrgPrice,
A.DiscAmt as PosBillFoodDiscAmt,(A.DiscAmt*1.0/(A.unitPrice* A.saleQty)) as PosBillFoodDiscRate,A.pluno as PosBillFoodNo,
B.foodsubName as PosBillFoodSubName,'' as PosBillFoodTasteStr
from pos_tranflow A
left join tbl_foodinfo B on A.pluno = B.foodno
left join tbl_unit C on B.unitno = C.unitno
where A.flowno = @flowno ";
        /// <summary>
        /// Maps dish lines to MyPosBillCenter for the printed bill. PosBillFoodTasteStr is always
        /// ''. PosBillFoodName and PosBillFoodSubName are NULL for a pluno missing from
        /// tbl_foodinfo, because they have no ifnull. There is no order by, so rows come back in
        /// the order SQLite chooses rather than by itemseq.
        /// </summary>
        public Rslt<List<Models.AIPrint.MyPosBillCenter>> GetTranFlowForPrint(string flowno)
        {
            // Worked rate: unitPrice 12.5, saleQty 2 and DiscAmt 5 give PosBillSubAmtExt 25 and
            // PosBillFoodDiscRate 5 / 25 = 0.2. The * 1.0 turns DiscAmt into a real before the
            // division. Without it, two integer columns would give integer division, so 5 / 25
            // would come out 0.
            return SqlList<Models.AIPrint.MyPosBillCenter>(sql_GetTranFlowForPrint, new { flowno });
        }

        #region 保存一个退货订单
        /// <summary>
        /// 保存一个退货订单到数据库，包含tranpay，tranflow，mbCardFlow，mbLog
        /// </summary>
        /// <param name="newFlowNo"></param>
        /// <param name="oldFlowNo"></param>
        /// <param name="newPays"></param>
        /// <param name="newFlows"></param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <param name="cardFlowList"></param>
        /// <param name="mbLogList"></param>
        /// <returns></returns>
        public Rslt<int> RtnOrder(string newFlowNo, string oldFlowNo, List<Models.QianTai.TDTranPay> newPays, List<Models.QianTai.TDTranFlow> newFlows, out SQLiteConnection conn, out SQLiteTransaction tx, List<Models.HuiYuan.TDMbCardFlow> cardFlowList = null, List<Models.HuiYuan.TDMbLog> mbLogList = null)
        {
            // Statements for the return batch. Index 0 is always the update that links the
            // original order.
            List<string> sqls = new List<string>();
            // Parameter objects. list[0] is the anonymous object carrying NewFlowNo and OldFlowNo,
            // and the items of each list follow in the same order as their statements.
            List<object> list = new List<object>();

            // The original order is linked to the return first, by writing the new flow number
            // into RtnFlowNo on every payment row of the original. The inserts for the return then
            // follow in the same batch.
            sqls.Add("update pos_tranpay set RtnFlowNo = @NewFlowNo where flowno = @OldFlowNo ");
            // For example, returning order X under the new number Y sets RtnFlowNo = Y on every
            // payment line of X, whatever its itemseq. If oldFlowNo matches no line, the update
            // changes no row, and SQLite does not treat that as an error. Running a second return
            // of X overwrites RtnFlowNo with the newer number.
            list.Add(new { NewFlowNo = newFlowNo, OldFlowNo = oldFlowNo });

            // newPays must not be null, because a foreach over null throws. Each entry becomes one
            // payment line of the return, and the caller sets its sellWay, amounts and flow
            // number. The shift queries subtract a line only when its sellWay is 'B'.
            foreach (var item in newPays)
            {
                // Same payment insert as AddNewOrder. payAmt comes from PayAmt here, not from
                // BfRtnPayAmt as in BfRtnOrder.
                string sql_tranpay = @"
                            INSERT INTO pos_tranpay
                                       ([TAccount]
                                       ,[WarehouseID]
                                       ,[flowno]
                                       ,[itemseq]
                                       ,[GrosalAmt]
                                       ,[DiscAmt]
                                       ,[SaleAmt]
                                       ,[roomNo]
                                       ,[deskNo]
                                       ,[isInRoom]
                                       ,[CustNumber]
                                       ,[CustManNumber]
                                       ,[CustWoManNumber]
                                       ,[CustChildNumber]
                                       ,[payWay]
                                       ,[sellWay]
                                       ,[cardNo]
                                       ,[vipNo]
                                       ,[coinNo]
                                       ,[coinRate]
                                       ,[payAmt]
                                       ,[OverAmt]
                                       ,[operDate]
                                       ,[operId]
                                       ,[saleMan]
                                       ,[Remark]
                                       ,[voucherNo]
                                       ,[UploadFlag]
                                       ,[ShiftFlowNo]
                                       ,[AccDate]
                                       ,[OpenDeskDate]
                                       ,[AfterDiscAmt]
                                       ,[IsDirectDisc]
                                       ,[DiscStr]
                                       ,[DiscStrCn]
                                       ,[RtnFlowNo]
                                       ,[DeskProperty]
                                       ,[GiveAmt]
                                       ,[TimeBand]
                                       ,[flownoExt]
                                       ,[PrePayFlag]
                                       ,[DeskRemark]
                                       ,[CounterNo]
                                       ,[PaidID]
                                       ,[SpDiscAmt]
                                       ,[CustType]
                                       ,[PaiHao]
                                       ,[PayRemark]
                                       ,[OutTradeNo]
                                       ,[ADiscAuthId]
                                       ,[AuthId]
                                       ,[InvoiceFlag]
                                       ,[PayOperId]
                                       ,[PayNoExt]
                                       ,[saleQty]
                                       ,[giveQty]
                                       ,[wmIncomeAmt])
                                 VALUES
                                       (@TAccount
                                       ,@WarehouseId
                                       ,@FlowNo
                                       ,@ItemSeq
                                       ,@GrosalAmt
                                       ,@DiscAmt
                                       ,@SaleAmt
                                       ,@RoomNo
                                       ,@DeskNo
                                       ,@IsInRoom
                                       ,@CustNumber
                                       ,@CustManNumber
                                       ,@CustWoManNumber
                                       ,@CustChildNumber
                                       ,@PayWay
                                       ,@SellWay
                                       ,@CardNo
                                       ,@VipNo
                                       ,@CoinNo
                                       ,@CoinRate
                                       ,@PayAmt
                                       ,@OverAmt
                                       ,@OperDate
                                       ,@OperId
                                       ,@SaleMan
                                       ,@Remark
                                       ,@VoucherNo
                                       ,@UploadFlag
                                       ,@ShiftFlowNo
                                       ,@AccDate
                                       ,@OpenDeskDate
                                       ,@AfterDiscAmt
                                       ,@IsDirectDisc
                                       ,@DiscStr
                                       ,@DiscStrCn
                                       ,@RtnFlowNo
                                       ,@DeskProperty
                                       ,@GiveAmt
                                       ,@TimeBand
                                       ,@FlowNoExt
                                       ,@PrePayFlag
                                       ,@DeskRemark
                                       ,@CounterNo
                                       ,@PaidID
                                       ,@SpDiscAmt
                                       ,@CustType
                                       ,@PaiHao
                                       ,@PayRemark
                                       ,@OutTradeNo
                                       ,@ADiscAuthId
                                       ,@AuthId
                                       ,@InvoiceFlag
                                       ,@PayOperId
                                       ,@PayNoExt
                                       ,@SaleQty
                                       ,@GiveQty
                                       ,@WmIncomeAmt)
                            ";

                // Queued once per payment line of the return, right after the linking update.
                sqls.Add(sql_tranpay);

                // The TDTranPay item supplies this statement's values.
                list.Add(item);
            }

            // newFlows must not be null. An empty list adds no dish lines.
            foreach (var item in newFlows)
            {
                // Same dish insert as AddNewOrder. It adds the return's own dish lines and leaves
                // the original order's dish lines as they are. Their PluRtnQty is rewritten only
                // by BfRtnOrder.
                string sql_tranflow = @"
INSERT INTO pos_tranflow
           ([TAccount]
           ,[WarehouseID]
           ,[foodWareID]
           ,[flowno]
           ,[itemseq]
           ,[shiftFlowno]
           ,[pluno]
           ,[unitPrice]
           ,[salePrice]
           ,[avPrice]
           ,[saleQty]
           ,[DiscAmt]
           ,[beforeDiscAmt]
           ,[afterDiscAmt]
           ,[isDirectDisc]
           ,[DiscStr]
           ,[saleAmt]
           ,[SuitNo]
           ,[FoodType]
           ,[orgSuitDetail]
           ,[sellWay]
           ,[operId]
           ,[saleMan]
           ,[operDate]
           ,[Uploadflag]
           ,[AccDate]
           ,[OpenDeskDate]
           ,[DeskProperty]
           ,[bcatno]
           ,[scatno]
           ,[orgUnitPrice]
           ,[DiscStrCn]
           ,[TXMan]
           ,[TXAmt]
           ,[TXAmtCn]
           ,[DCMan]
           ,[DCAmt]
           ,[DCAmtCn]
           ,[FWAmt]
           ,[FWAmtCn]
           ,[TCStr]
           ,[StockPrice]
           ,[spMemberPrice]
           ,[TimeBand]
           ,[flownoExt]
           ,[deskno]
           ,[SpDiscAmt]
           ,[AuthID]
           ,[SpDiscType]
           ,[StockRate]
           ,[itemsize]
           ,[JsMan]
           ,[JsManDZ]
           ,[ZlMan]
           ,[JsTcCn]
           ,[JsTcAmt]
           ,[JsDZAmt]
           ,[ZlTcAmt]
           ,[CutTcAmt]
           ,[tmpPluName]
           ,[SpUnitQty]
           ,[LdRtnQty]
           ,[TasteAmt])
     VALUES
           (@TAccount
           ,@WarehouseID
           ,@foodWareID
           ,@flowno
           ,@itemseq
           ,@shiftFlowno
           ,@pluno
           ,@unitPrice
           ,@salePrice
           ,@avPrice
           ,@saleQty
           ,@DiscAmt
           ,@beforeDiscAmt
           ,@afterDiscAmt
           ,@isDirectDisc
           ,@DiscStr
           ,@saleAmt
           ,@SuitNo
           ,@FoodType
           ,@orgSuitDetail
           ,@sellWay
           ,@operId
           ,@saleMan
           ,@operDate
           ,@Uploadflag
           ,@AccDate
           ,@OpenDeskDate
           ,@DeskProperty
           ,@bcatno
           ,@scatno
           ,@orgUnitPrice
           ,@DiscStrCn
           ,@TXMan
           ,@TXAmt
           ,@TXAmtCn
           ,@DCMan
           ,@DCAmt
           ,@DCAmtCn
           ,@FWAmt
           ,@FWAmtCn
           ,@TCStr
           ,@StockPrice
           ,@spMemberPrice
           ,@TimeBand
           ,@flownoExt
           ,@deskno
           ,@SpDiscAmt
           ,@AuthID
           ,@SpDiscType
           ,@StockRate
           ,@itemsize
           ,@JsMan
           ,@JsManDZ
           ,@ZlMan
           ,@JsTcCn
           ,@JsTcAmt
           ,@JsDZAmt
           ,@ZlTcAmt
           ,@CutTcAmt
           ,@tmpPluName
           ,@SpUnitQty
           ,@LdRtnQty
           ,@TasteAmt)
		   ";

                // Queued once per dish line of the return.
                sqls.Add(sql_tranflow);

                // The TDTranFlow item is paired with the statement just added.
                list.Add(item);
            }

            // A null or empty card list adds nothing, and the batch then goes from dish lines
            // straight to member logs.
            if (cardFlowList != null)
            {
                // Each movement adds one statement, placed after all dish lines.
                foreach (var item in cardFlowList)
                {
                    // This card insert ends at tranSaleAmt. UniqueFlowNo is not written, so its
                    // value comes from the table definition. The versions in AddNewOrder and
                    // RtnOrderOnePay do write it from the item.
                    string sql_mbcardflow = @"INSERT INTO pos_mbCardFlow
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
                                                )";
                    // Queued once per card movement.
                    sqls.Add(sql_mbcardflow);

                    // The TDMbCardFlow item supplies the values.
                    list.Add(item);
                }
            }

            // A null or empty log list adds nothing.
            if (mbLogList != null)
            {
                foreach (var item in mbLogList)
                {
                    // Same member log insert as in AddNewOrder.
                    string sql_mblog = @"INSERT INTO pos_mbInfo_log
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
                                                )";
                    // Queued once per log entry, after all card movements.
                    sqls.Add(sql_mblog);

                    // The TDMbLog item is paired with the statement just added.
                    list.Add(item);
                }
            }
            // The connection and transaction come back to the caller through the out parameters.
            // The caller can use them to run further work on the same transaction.
            return ExecuteSqlTran(sqls, list, out conn, out tx);
        }

        /// <summary>
        /// Unlike RtnOrder, this writes no new payment or dish line. It marks one existing payment
        /// line and may add one card movement and one member log. With both optional arguments
        /// null, the batch holds only the update.
        /// </summary>
        public Rslt<int> RtnOrderOnePay(string flowNo, int itemSeq, out SQLiteConnection conn, out SQLiteTransaction tx, Models.HuiYuan.TDMbCardFlow cardFlow = null, Models.HuiYuan.TDMbLog mbLog = null)
        {
            // Holds at most three statements: the update, then the card insert, then the log
            // insert.
            List<string> sqls = new List<string>();
            // Parameter objects in the same order as sqls: the anonymous object first.
            List<object> list = new List<object>();

            // Sets UploadFlag to 'Y' on a single payment row of an order. The row is identified by
            // its flowno together with its itemSeq.
            sqls.Add("update pos_tranpay set UploadFlag = 'Y' where flowno = @FlowNo AND itemSeq = @itemSeq");
            // For example, flowNo X with itemSeq 2 touches only the second payment line of X. If
            // no line has that pair, the update changes no row, and the optional inserts are still
            // queued after it.
            list.Add(new { FlowNo = flowNo, itemSeq = itemSeq });

            // The card movement and the member log are each optional. When one is null, it is left
            // out of the batch.
            if (cardFlow != null)
            {
                // This card insert writes UniqueFlowNo, like AddNewOrder's and unlike RtnOrder's.
                string sql_mbcardflow = @"INSERT INTO pos_mbCardFlow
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
                                                )";
                // Queued only when cardFlow is not null, so it is then statement 1.
                sqls.Add(sql_mbcardflow);

                // cardFlow supplies the values for the card insert.
                list.Add(cardFlow);
            }

            // When cardFlow is null, this log insert becomes statement 1 instead of statement 2.
            if (mbLog != null)
            {
                // Same member log insert as in AddNewOrder.
                string sql_mblog = @"INSERT INTO pos_mbInfo_log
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
                                                )";
                // Queued last in this batch.
                sqls.Add(sql_mblog);

                // mbLog is paired with the statement just added.
                list.Add(mbLog);
            }
            // The connection and transaction come back through the out parameters, as in RtnOrder.
            return ExecuteSqlTran(sqls, list, out conn, out tx);
        }
        #endregion

        #region 保存一个预退货退款订单
        /// <summary>
        /// 保存一个预退货退款订单到数据库，包含tranpay，tranflow，mbCardFlow，mbLog
        /// </summary>
        /// <param name="newPays"></param>
        /// <param name="newFlows"></param>
        /// <param name="oldFlows"></param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <param name="cardFlowList"></param>
        /// <param name="mbLogList"></param>
        /// <returns></returns>
        public Rslt<int> BfRtnOrder(List<Models.QianTai.TDTranPay> newPays, List<Models.QianTai.TDTranFlow> newFlows, List<Models.QianTai.TDTranFlow> oldFlows, out SQLiteConnection conn, out SQLiteTransaction tx, List<Models.HuiYuan.TDMbCardFlow> cardFlowList = null, List<Models.HuiYuan.TDMbLog> mbLogList = null)
        {
            // Statements are queued in this order: dish-line updates, payment inserts, dish
            // inserts, card movements, then member logs.
            List<string> sqls = new List<string>();
            // Parameter objects in the same order as sqls. Every object here is a list item, with
            // no anonymous object.
            List<object> list = new List<object>();

            // Only original dish rows with a BfPluRtnQty above 0 are touched. Each of those has
            // its PluRtnQty rewritten, and the row is found by its TId. A row with a value of 0 or
            // below keeps its PluRtnQty.
            foreach (var item in oldFlows)
            {
                // Example: oldFlows entries with BfPluRtnQty 2, 0 and -1 queue one update, for the
                // first entry only. If no entry passes this test, the batch starts with the
                // payment inserts.
                if (item.BfPluRtnQty > 0)
                {
                    // BfPluRtnQty only decides whether the row is touched. The value written is
                    // the item's PluRtnQty. For example, an item with TId 42, BfPluRtnQty 1 and
                    // PluRtnQty 3 sets PluRtnQty to 3 on row 42. The TId must be that of a stored
                    // pos_tranflow row, which the dish insert never sets.
                    sqls.Add("update pos_tranFlow set PluRtnQty = @PluRtnQty where tid = @TId ");
                    // The TDTranFlow item supplies both @PluRtnQty and @TId.
                    list.Add(item);
                }
            }

            // newPays must not be null. Each entry becomes one payment line of the refund order.
            foreach (var item in newPays)
            {
                // This insert stores BfRtnPayAmt in the payAmt column, not PayAmt. It also writes
                // TranType, which the other payment inserts do not set.
                string sql_tranpay = @"
                            INSERT INTO pos_tranpay
                                       ([TAccount]
                                       ,[WarehouseID]
                                       ,[flowno]
                                       ,[itemseq]
                                       ,[GrosalAmt]
                                       ,[DiscAmt]
                                       ,[SaleAmt]
                                       ,[roomNo]
                                       ,[deskNo]
                                       ,[isInRoom]
                                       ,[CustNumber]
                                       ,[CustManNumber]
                                       ,[CustWoManNumber]
                                       ,[CustChildNumber]
                                       ,[payWay]
                                       ,[sellWay]
                                       ,[cardNo]
                                       ,[vipNo]
                                       ,[coinNo]
                                       ,[coinRate]
                                       ,[payAmt]
                                       ,[OverAmt]
                                       ,[operDate]
                                       ,[operId]
                                       ,[saleMan]
                                       ,[Remark]
                                       ,[voucherNo]
                                       ,[UploadFlag]
                                       ,[ShiftFlowNo]
                                       ,[AccDate]
                                       ,[OpenDeskDate]
                                       ,[AfterDiscAmt]
                                       ,[IsDirectDisc]
                                       ,[DiscStr]
                                       ,[DiscStrCn]
                                       ,[RtnFlowNo]
                                       ,[DeskProperty]
                                       ,[GiveAmt]
                                       ,[TimeBand]
                                       ,[flownoExt]
                                       ,[PrePayFlag]
                                       ,[DeskRemark]
                                       ,[CounterNo]
                                       ,[PaidID]
                                       ,[SpDiscAmt]
                                       ,[CustType]
                                       ,[PaiHao]
                                       ,[PayRemark]
                                       ,[OutTradeNo]
                                       ,[ADiscAuthId]
                                       ,[AuthId]
                                       ,[InvoiceFlag]
                                       ,[PayOperId]
                                       ,[PayNoExt]
                                       ,[saleQty]
                                       ,[giveQty]
                                       ,[wmIncomeAmt]
                                       ,[TranType])
                                 VALUES
                                       (@TAccount
                                       ,@WarehouseId
                                       ,@FlowNo
                                       ,@ItemSeq
                                       ,@GrosalAmt
                                       ,@DiscAmt
                                       ,@SaleAmt
                                       ,@RoomNo
                                       ,@DeskNo
                                       ,@IsInRoom
                                       ,@CustNumber
                                       ,@CustManNumber
                                       ,@CustWoManNumber
                                       ,@CustChildNumber
                                       ,@PayWay
                                       ,@SellWay
                                       ,@CardNo
                                       ,@VipNo
                                       ,@CoinNo
                                       ,@CoinRate
                                       ,@BfRtnPayAmt
                                       ,@OverAmt
                                       ,@OperDate
                                       ,@OperId
                                       ,@SaleMan
                                       ,@Remark
                                       ,@VoucherNo
                                       ,@UploadFlag
                                       ,@ShiftFlowNo
                                       ,@AccDate
                                       ,@OpenDeskDate
                                       ,@AfterDiscAmt
                                       ,@IsDirectDisc
                                       ,@DiscStr
                                       ,@DiscStrCn
                                       ,@RtnFlowNo
                                       ,@DeskProperty
                                       ,@GiveAmt
                                       ,@TimeBand
                                       ,@FlowNoExt
                                       ,@PrePayFlag
                                       ,@DeskRemark
                                       ,@CounterNo
                                       ,@PaidID
                                       ,@SpDiscAmt
                                       ,@CustType
                                       ,@PaiHao
                                       ,@PayRemark
                                       ,@OutTradeNo
                                       ,@ADiscAuthId
                                       ,@AuthId
                                       ,@InvoiceFlag
                                       ,@PayOperId
                                       ,@PayNoExt
                                       ,@SaleQty
                                       ,@GiveQty
                                       ,@WmIncomeAmt
                                       ,@TranType)
                            ";

                // Queued once per refund payment line, after all dish-line updates.
                sqls.Add(sql_tranpay);

                // The TDTranPay item supplies this statement's values, including BfRtnPayAmt and
                // TranType.
                list.Add(item);
            }

            // newFlows must not be null. An empty list adds no dish lines.
            foreach (var item in newFlows)
            {
                // Same dish insert as AddNewOrder, so PluRtnQty is not written for these new lines
                // either.
                string sql_tranflow = @"
INSERT INTO pos_tranflow
           ([TAccount]
           ,[WarehouseID]
           ,[foodWareID]
           ,[flowno]
           ,[itemseq]
           ,[shiftFlowno]
           ,[pluno]
           ,[unitPrice]
           ,[salePrice]
           ,[avPrice]
           ,[saleQty]
           ,[DiscAmt]
           ,[beforeDiscAmt]
           ,[afterDiscAmt]
           ,[isDirectDisc]
           ,[DiscStr]
           ,[saleAmt]
           ,[SuitNo]
           ,[FoodType]
           ,[orgSuitDetail]
           ,[sellWay]
           ,[operId]
           ,[saleMan]
           ,[operDate]
           ,[Uploadflag]
           ,[AccDate]
           ,[OpenDeskDate]
           ,[DeskProperty]
           ,[bcatno]
           ,[scatno]
           ,[orgUnitPrice]
           ,[DiscStrCn]
           ,[TXMan]
           ,[TXAmt]
           ,[TXAmtCn]
           ,[DCMan]
           ,[DCAmt]
           ,[DCAmtCn]
           ,[FWAmt]
           ,[FWAmtCn]
           ,[TCStr]
           ,[StockPrice]
           ,[spMemberPrice]
           ,[TimeBand]
           ,[flownoExt]
           ,[deskno]
           ,[SpDiscAmt]
           ,[AuthID]
           ,[SpDiscType]
           ,[StockRate]
           ,[itemsize]
           ,[JsMan]
           ,[JsManDZ]
           ,[ZlMan]
           ,[JsTcCn]
           ,[JsTcAmt]
           ,[JsDZAmt]
           ,[ZlTcAmt]
           ,[CutTcAmt]
           ,[tmpPluName]
           ,[SpUnitQty]
           ,[LdRtnQty]
           ,[TasteAmt])
     VALUES
           (@TAccount
           ,@WarehouseID
           ,@foodWareID
           ,@flowno
           ,@itemseq
           ,@shiftFlowno
           ,@pluno
           ,@unitPrice
           ,@salePrice
           ,@avPrice
           ,@saleQty
           ,@DiscAmt
           ,@beforeDiscAmt
           ,@afterDiscAmt
           ,@isDirectDisc
           ,@DiscStr
           ,@saleAmt
           ,@SuitNo
           ,@FoodType
           ,@orgSuitDetail
           ,@sellWay
           ,@operId
           ,@saleMan
           ,@operDate
           ,@Uploadflag
           ,@AccDate
           ,@OpenDeskDate
           ,@DeskProperty
           ,@bcatno
           ,@scatno
           ,@orgUnitPrice
           ,@DiscStrCn
           ,@TXMan
           ,@TXAmt
           ,@TXAmtCn
           ,@DCMan
           ,@DCAmt
           ,@DCAmtCn
           ,@FWAmt
           ,@FWAmtCn
           ,@TCStr
           ,@StockPrice
           ,@spMemberPrice
           ,@TimeBand
           ,@flownoExt
           ,@deskno
           ,@SpDiscAmt
           ,@AuthID
           ,@SpDiscType
           ,@StockRate
           ,@itemsize
           ,@JsMan
           ,@JsManDZ
           ,@ZlMan
           ,@JsTcCn
           ,@JsTcAmt
           ,@JsDZAmt
           ,@ZlTcAmt
           ,@CutTcAmt
           ,@tmpPluName
           ,@SpUnitQty
           ,@LdRtnQty
           ,@TasteAmt)
		   ";

                // Queued once per new dish line.
                sqls.Add(sql_tranflow);

                // The TDTranFlow item is paired with the statement just added.
                list.Add(item);
            }

            // A null or empty card list adds nothing.
            if (cardFlowList != null)
            {
                // Each movement adds one statement after all dish lines.
                foreach (var item in cardFlowList)
                {
                    // Like RtnOrder's card insert, this one stops at tranSaleAmt, and UniqueFlowNo
                    // takes its value from the table definition.
                    string sql_mbcardflow = @"INSERT INTO pos_mbCardFlow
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
                                                )";
                    // Queued once per card movement.
                    sqls.Add(sql_mbcardflow);

                    // The TDMbCardFlow item supplies the values.
                    list.Add(item);
                }
            }

            // A null or empty log list adds nothing.
            if (mbLogList != null)
            {
                foreach (var item in mbLogList)
                {
                    // Same member log insert as in AddNewOrder.
                    string sql_mblog = @"INSERT INTO pos_mbInfo_log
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
                                                )";
                    // Queued once per log entry, last in the batch.
                    sqls.Add(sql_mblog);

                    // The TDMbLog item is paired with the statement just added.
                    list.Add(item);
                }
            }
            // The connection and transaction come back through the out parameters, as in RtnOrder.
            return ExecuteSqlTran(sqls, list, out conn, out tx);
        }

        /// <summary>
        /// Records a refund on one existing payment line instead of inserting a new one. Only the
        /// RtnPayAmt column of that line changes. newTranpay must carry the TId of the stored line.
        /// </summary>
        public Rslt<int> BfRtnOrderOnePay(Models.QianTai.TDTranPay newTranpay, out SQLiteConnection conn, out SQLiteTransaction tx, Models.HuiYuan.TDMbCardFlow cardFlow = null, Models.HuiYuan.TDMbLog mbLog = null)
        {
            // Holds at most three statements: the update, then the card insert, then the log
            // insert.
            List<string> sqls = new List<string>();
            // Parameter objects in the same order as sqls: newTranpay first.
            List<object> list = new List<object>();

            // Writes the item's RtnPayAmt onto the payment row whose tid equals the item's TId.
            // The same object also supplies the parameters for both values.
            sqls.Add("update pos_tranpay set RtnPayAmt = @RtnPayAmt where tid = @TId ");
            // newTranpay is the whole parameter source, and this update ignores its other
            // properties. If no line has that TId, no row changes. A second call for the same TId
            // replaces the earlier RtnPayAmt rather than adding to it.
            list.Add(newTranpay);

            // The card movement is optional, and when it is null, the log insert moves up to
            // statement 1.
            if (cardFlow != null)
            {
                // This card insert writes UniqueFlowNo, like AddNewOrder's.
                string sql_mbcardflow = @"INSERT INTO pos_mbCardFlow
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
                                                )";
                // Queued only when cardFlow is not null.
                sqls.Add(sql_mbcardflow);

                // cardFlow supplies the values for the card insert.
                list.Add(cardFlow);
            }

            // The member log is optional in the same way.
            if (mbLog != null)
            {
                // Same member log insert as in AddNewOrder.
                string sql_mblog = @"INSERT INTO pos_mbInfo_log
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
                                                )";
                // Queued last in this batch.
                sqls.Add(sql_mblog);

                // mbLog is paired with the statement just added.
                list.Add(mbLog);
            }
            // Up to three statements run in one call: the RtnPayAmt update, then the card
            // movement, then the member log.
            return ExecuteSqlTran(sqls, list, out conn, out tx);
        }
        #endregion

        #region 会员充值
        /// <summary>
        /// 保存会员充值订单到数据库，包含tranpay，mbCardFlow，mbLog
        /// </summary>
        /// <param name="newPays"></param>
        /// <param name="cardFlowList"></param>
        /// <param name="mbLogList"></param>
        /// <param name="conn"></param>
        /// <param name="tx"></param>
        /// <returns></returns>
        public Rslt<int> MbAddAmt(List<Models.QianTai.TDTranPay> newPays, List<Models.HuiYuan.TDMbCardFlow> cardFlowList, List<Models.HuiYuan.TDMbLog> mbLogList, out SQLiteConnection conn, out SQLiteTransaction tx)
        {
            // Statements for a top-up batch: payment lines, then card movements, then member logs.
            List<string> sqls = new List<string>();
            // Parameter objects in the same order as sqls.
            List<object> list = new List<object>();

            // A top-up writes payment rows, card movements and member logs. It writes no dish
            // rows.
            foreach (var item in newPays)
            {
                // Same payment insert as AddNewOrder. So a top-up line is stored like any other
                // line, and the shift queries count it by its sellWay and pay way.
                string sql_tranpay = @"
                            INSERT INTO pos_tranpay
                                       ([TAccount]
                                       ,[WarehouseID]
                                       ,[flowno]
                                       ,[itemseq]
                                       ,[GrosalAmt]
                                       ,[DiscAmt]
                                       ,[SaleAmt]
                                       ,[roomNo]
                                       ,[deskNo]
                                       ,[isInRoom]
                                       ,[CustNumber]
                                       ,[CustManNumber]
                                       ,[CustWoManNumber]
                                       ,[CustChildNumber]
                                       ,[payWay]
                                       ,[sellWay]
                                       ,[cardNo]
                                       ,[vipNo]
                                       ,[coinNo]
                                       ,[coinRate]
                                       ,[payAmt]
                                       ,[OverAmt]
                                       ,[operDate]
                                       ,[operId]
                                       ,[saleMan]
                                       ,[Remark]
                                       ,[voucherNo]
                                       ,[UploadFlag]
                                       ,[ShiftFlowNo]
                                       ,[AccDate]
                                       ,[OpenDeskDate]
                                       ,[AfterDiscAmt]
                                       ,[IsDirectDisc]
                                       ,[DiscStr]
                                       ,[DiscStrCn]
                                       ,[RtnFlowNo]
                                       ,[DeskProperty]
                                       ,[GiveAmt]
                                       ,[TimeBand]
                                       ,[flownoExt]
                                       ,[PrePayFlag]
                                       ,[DeskRemark]
                                       ,[CounterNo]
                                       ,[PaidID]
                                       ,[SpDiscAmt]
                                       ,[CustType]
                                       ,[PaiHao]
                                       ,[PayRemark]
                                       ,[OutTradeNo]
                                       ,[ADiscAuthId]
                                       ,[AuthId]
                                       ,[InvoiceFlag]
                                       ,[PayOperId]
                                       ,[PayNoExt]
                                       ,[saleQty]
                                       ,[giveQty]
                                       ,[wmIncomeAmt])
                                 VALUES
                                       (@TAccount
                                       ,@WarehouseId
                                       ,@FlowNo
                                       ,@ItemSeq
                                       ,@GrosalAmt
                                       ,@DiscAmt
                                       ,@SaleAmt
                                       ,@RoomNo
                                       ,@DeskNo
                                       ,@IsInRoom
                                       ,@CustNumber
                                       ,@CustManNumber
                                       ,@CustWoManNumber
                                       ,@CustChildNumber
                                       ,@PayWay
                                       ,@SellWay
                                       ,@CardNo
                                       ,@VipNo
                                       ,@CoinNo
                                       ,@CoinRate
                                       ,@PayAmt
                                       ,@OverAmt
                                       ,@OperDate
                                       ,@OperId
                                       ,@SaleMan
                                       ,@Remark
                                       ,@VoucherNo
                                       ,@UploadFlag
                                       ,@ShiftFlowNo
                                       ,@AccDate
                                       ,@OpenDeskDate
                                       ,@AfterDiscAmt
                                       ,@IsDirectDisc
                                       ,@DiscStr
                                       ,@DiscStrCn
                                       ,@RtnFlowNo
                                       ,@DeskProperty
                                       ,@GiveAmt
                                       ,@TimeBand
                                       ,@FlowNoExt
                                       ,@PrePayFlag
                                       ,@DeskRemark
                                       ,@CounterNo
                                       ,@PaidID
                                       ,@SpDiscAmt
                                       ,@CustType
                                       ,@PaiHao
                                       ,@PayRemark
                                       ,@OutTradeNo
                                       ,@ADiscAuthId
                                       ,@AuthId
                                       ,@InvoiceFlag
                                       ,@PayOperId
                                       ,@PayNoExt
                                       ,@SaleQty
                                       ,@GiveQty
                                       ,@WmIncomeAmt)
                            ";

                // Queued once per top-up payment line. newPays must not be null.
                sqls.Add(sql_tranpay);
                // The TDTranPay item is paired with the statement just added.
                list.Add(item);
            }

            // cardFlowList and mbLogList are optional. When either is null, it is skipped.
            if (cardFlowList != null)
            {
                // Each movement adds one statement after all payment lines.
                foreach (var item in cardFlowList)
                {
                    // This card insert writes UniqueFlowNo, like AddNewOrder's.
                    string sql_mbcardflow = @"INSERT INTO pos_mbCardFlow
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
                                                )";
                    // Queued once per card movement.
                    sqls.Add(sql_mbcardflow);

                    // The TDMbCardFlow item supplies the values.
                    list.Add(item);
                }
            }

            // A null or empty log list adds nothing.
            if (mbLogList != null)
            {
                // Each log entry adds one statement, last in the batch.
                foreach (var item in mbLogList)
                {
                    // Same member log insert as in AddNewOrder.
                    string sql_mblog = @"INSERT INTO pos_mbInfo_log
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
                                                )";
                    // Queued once per log entry.
                    sqls.Add(sql_mblog);

                    // The TDMbLog item is paired with the statement just added.
                    list.Add(item);
                }
            }
            // The connection and transaction come back through the out parameters, as in the
            // return methods.
            return ExecuteSqlTran(sqls, list, out conn, out tx);
        }
        #endregion

        /// <summary>
        /// Returns every held order, each stored as JSON in DetailJson along with its time and
        /// amount.
        /// </summary>
        public Rslt<List<Models.QianTai.TDTranFlowHD>> GetTranFlowHDList()
        {
            // There is no filter and no order by, so every held order comes back in the order
            // SQLite chooses. An empty table gives an empty list.
            return SqlList<Models.QianTai.TDTranFlowHD>("select * from pos_MyTranflowHD ");
        }

        /// <summary>
        /// Deletes one held order by its TId. If the TId is not found, nothing is deleted.
        /// </summary>
        public Rslt<int> DelOneTranFlowHD(int tid)
        {
            // Only the row with this TId is deleted, and other held orders stay.
            return ExecuteNonQuery("delete from pos_MyTranflowHD where TId = @TId ", new { TId = tid });
        }

        /// <summary>
        /// Only CreateTime, OrderAmt and DetailJson are written. TId comes from the table
        /// definition, and DelOneTranFlowHD deletes by that TId.
        /// </summary>
        public Rslt<int> AddOneTranFlowHD(Models.QianTai.TDTranFlowHD flowHD)
        {
            // DetailJson is stored as given. Nothing here builds or checks the JSON, so it holds
            // whatever text the caller put in the property.
            string sql = @"
                            INSERT INTO pos_MyTranflowHD
                                       ([CreateTime]
                                       ,[OrderAmt]
                                       ,[DetailJson])
                                 VALUES
                                       (@CreateTime
                                       ,@OrderAmt
                                       ,@DetailJson
                                                )";

            // flowHD supplies the three values, and the ExecuteNonQuery result comes back in
            // Rslt<int>.
            return ExecuteNonQuery(sql, flowHD);
        }
    }
}
