/*
 * Shows one business day's sales as one row per transaction, with that transaction's payments in a
 * second grid, and offers receipt reprint, partial return (handed to FormOrderBfRtn) and
 * whole-order return. A whole-order return runs in three steps. PrepareRtnOrder reads the original
 * payment and goods rows, rejects orders that already have a partial return, and rewrites the rows
 * in memory as a red order under a new flow number. DoRtnOrder then refunds each payment through
 * FormLoading and a shared FormOrderBfRtn instance, and stops at the first failure. SaveRtnOrder
 * writes the red order in one SQLite transaction, opens the cash drawer and prints. ReadCardAmt is
 * called back during card refunds to confirm the card is the one that originally paid.
 */
using BLL.HuiYuan;
using BLL.QianTai;
using CL.BaseModel;
using JalriTia.Extension;
using Models.HuiYuan;
using Models.QianTai;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Tools;
using Tools.http;

namespace CalriVo
{
    /// <summary>
    /// 销售历史：按营业日列出交易及其付款，可重打小票、整单退货、部分退货(FormOrderBfRtn)
    /// </summary>
    public partial class FormPayHistory : Form
    {
        /// <summary>
        /// Main sales form; this form uses it for base info (business date, POS and shift numbers,
        /// app name), shift checking and receipt printing.
        /// </summary>
        public FormWeight formAIFood;

        /// <summary>
        /// FormOneText(ReadCardID) 写回的会员卡号（非IC卡退款时刷卡/输入）
        /// </summary>
        public string rtnCardId;

        /// <summary>
        /// Rows bound to gridTranPay; a grid row index is used directly as an index into this list,
        /// so the two must stay in step.
        /// </summary>
        List<TDTranPay> tranPayList;
        /// <summary>
        /// Payments of the currently selected transaction, rebuilt by BindPayList on every
        /// selection change.
        /// </summary>
        List<TDTranPay> payList;

        /// <summary>
        /// The caller passes its main form, which supplies the colour scheme and the default
        /// business date for the date picker.
        /// </summary>
        public FormPayHistory(FormWeight formAIFood)
        {
            InitializeComponent();
            this.formAIFood = formAIFood;
            this.formAIFood.SetAllBackColor(this);

            // Turning off auto-generation keeps the grids to their predefined columns instead of
            // one column per TDTranPay property.
            gridTranPay.AutoGenerateColumns = false;
            gridPay.AutoGenerateColumns = false;
            // The picker starts at the current business date rather than the machine date, with
            // DateTime.Now passed as the fallback.
            dtpAccDate.Value = formAIFood.myBaseInfo.AccDate.ConvertToDateTime(DateTime.Now);
        }

        private void FormPayHistory_Shown(object sender, EventArgs e)
        {
            BindTranPayList();
        }

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            BindTranPayList();
        }

        /// <summary>
        /// 当天的交易（每单一行：itemseq=1 的付款行）
        /// </summary>
        void BindTranPayList()
        {
            // The same date is passed as both start and end, so exactly one business day is
            // queried.
            string accDate = dtpAccDate.Value.ToString("yyyy-MM-dd");
            var rslt = new ActTranPay().GetTranPayHistory(accDate, accDate);
            if (!rslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(rslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            // 先解除绑定再换列表，解除时触发的 SelectionChanged 不会用旧行号取新列表
            gridTranPay.DataSource = null;
            // Newest flow numbers come first, which puts the latest sale at the top of the grid.
            tranPayList = rslt.Data.OrderByDescending(p => p.FlowNo).ToList();
            gridTranPay.DataSource = tranPayList;
            lbCount.Text = "共 " + tranPayList.Count + " 笔";
            // The payment grid is refreshed explicitly for whichever row is now selected, because
            // the transaction list has just changed.
            BindPayList();
        }

        private void GridTranPay_SelectionChanged(object sender, EventArgs e)
        {
            BindPayList();
        }

        /// <summary>
        /// 选中交易的全部付款
        /// </summary>
        void BindPayList()
        {
            var tranPay = GetSelectedTranPay();
            // Clearing first means that with no selection or a failed query the grid is empty
            // rather than still showing the previous transaction's payments.
            gridPay.DataSource = null;
            if (tranPay == null)
            {
                return;
            }
            var rslt = new ActTranPay().GetTranPayListByFlowNo(tranPay.FlowNo);
            if (!rslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(rslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            payList = rslt.Data;
            gridPay.DataSource = payList;
        }

        TDTranPay GetSelectedTranPay()
        {
            // The index check covers a selection that refers to a row beyond the current list; any
            // of these cases gives null, which callers treat as "nothing selected".
            if (tranPayList == null || gridTranPay.SelectedRows.Count == 0
                || gridTranPay.SelectedRows[0].Index >= tranPayList.Count)
            {
                return null;
            }
            return tranPayList[gridTranPay.SelectedRows[0].Index];
        }

        /// <summary>
        /// 只有未整单退过的销售单(SellWay A)可以退货
        /// </summary>
        bool CanRtn(TDTranPay tranPay)
        {
            // CanRtn shows its own message on every rejection, so both return buttons only need to
            // return on false.
            if (tranPay == null)
            {
                MessageBox.Show("请选择交易", formAIFood.myBaseInfo.AppName);
                return false;
            }
            // Only sales rows qualify; red orders and other transaction types are refused by type
            // name.
            if (tranPay.SellWay != "A")
            {
                MessageBox.Show("【" + tranPay.TranTypeName + "】不可退货", formAIFood.myBaseInfo.AppName);
                return false;
            }
            // A non-empty RtnFlowNo means a whole-order return already links to this sale.
            if (!tranPay.RtnFlowNo.IsNullOrEmpty())
            {
                MessageBox.Show("该单已退货(" + tranPay.RtnFlowNo + ")", formAIFood.myBaseInfo.AppName);
                return false;
            }
            return true;
        }

        #region 重打小票

        private void BtnPrint_Click(object sender, EventArgs e)
        {
            var tranPay = GetSelectedTranPay();
            if (tranPay == null)
            {
                MessageBox.Show("请选择交易", formAIFood.myBaseInfo.AppName);
                return;
            }
            // Types O and F have no receipt to reprint.
            if (tranPay.SellWay == "O" || tranPay.SellWay == "F")
            {
                MessageBox.Show("【" + tranPay.TranTypeName + "】没有小票", formAIFood.myBaseInfo.AppName);
                return;
            }
            // Both a printer and a receipt template must be configured, because OrderPrint needs
            // the two together.
            if (TDConfig.PrinterName.IsNullOrEmpty() || TDConfig.PosBill.IsNullOrEmpty())
            {
                MessageBox.Show("请先在设置中选择打印机和小票模板", formAIFood.myBaseInfo.AppName);
                return;
            }
            // The receipt is rebuilt from the stored flow number, so a reprint shows the order as
            // it is currently saved.
            var printRslt = formAIFood.OrderPrint(tranPay.FlowNo, TDConfig.PrinterName, TDConfig.PosBill);
            if (!printRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show("打印出错:\r\n" + printRslt.Message, formAIFood.myBaseInfo.AppName);
            }
        }

        #endregion 重打小票

        #region 部分退货

        private void BtnBfRtn_Click(object sender, EventArgs e)
        {
            var tranPay = GetSelectedTranPay();
            if (!CanRtn(tranPay))
            {
                return;
            }
            // Partial returns are handled entirely in FormOrderBfRtn; this form only passes itself
            // and the flow number.
            var formOrderBfRtn = new FormOrderBfRtn(this, tranPay.FlowNo);
            formOrderBfRtn.ShowDialog(this);
            formOrderBfRtn.Dispose();
            // Reloads after the dialog closes so any return that was made shows up in the list.
            BindTranPayList();
        }

        #endregion 部分退货

        #region 整单退货

        private void BtnRtnOrder_Click(object sender, EventArgs e)
        {
            var tranPay = GetSelectedTranPay();
            if (!CanRtn(tranPay))
            {
                return;
            }
            // Exceptions from preparing, refunding or saving are caught here, so a failure shows a
            // message instead of ending the program.
            try
            {
                DoRtnOrder(tranPay.FlowNo);
            }
            catch (Exception ex)
            {
                // The flow number goes into the error log so the failing order can be found later.
                _ErrorLog.Insert("整单退货失败[" + tranPay.FlowNo + "]\r\n" + ex.Message);
                MessageBox.Show(ex.Message, formAIFood.myBaseInfo.AppName);
            }
            finally
            {
                // The list is reloaded whether the return succeeded, was cancelled or failed,
                // because some refunds may already have gone through.
                BindTranPayList();
            }
        }

        /// <summary>
        /// 整单退货：每笔付款按 FormOrderBfRtn 的方式退款（会员卡退回卡内，微信/支付宝/云闪付原路退回），
        /// 全部退款成功后用 RtnOrder 写红单(SellWay B)并关联原单。
        /// </summary>
        void DoRtnOrder(string flowNo)
        {
            // The shift check runs before any data is read, so no return can be made outside a
            // valid shift.
            var shiftRslt = formAIFood.CheckShift();
            if (!shiftRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(shiftRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }

            string newFlowNo;
            List<TDTranPay> rtnPayList;
            List<TDTranFlow> tranFlowList;
            // On success this fills the new flow number, the red payment rows with BfRtnPayAmt
            // set, and the red goods rows; nothing has been saved yet.
            var prepareRslt = PrepareRtnOrder(flowNo, out newFlowNo, out rtnPayList, out tranFlowList);
            if (!prepareRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(prepareRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            // The refund total is the sum of each payment's net amount after change. For example,
            // 100 paid with 20 change refunds 80.
            decimal rtnAmt = rtnPayList.Sum(p => p.BfRtnPayAmt);

            if (MessageBox.Show("确定整单退货吗?\r\n单号：" + flowNo + "\r\n退款金额：" + rtnAmt.ToString("F2"),
                formAIFood.myBaseInfo.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // 逐笔退款：与部分退货相同，由 FormLoading 调 FormOrderBfRtn.DoRtnOrderMb / DoRtnOrderOtherPay
            var formOrderBfRtn = new FormOrderBfRtn(this, flowNo);
            // The finally block disposes the shared FormOrderBfRtn on every exit path, including a
            // failed refund.
            try
            {
                foreach (var rtnPay in rtnPayList)
                {
                    // Zero or negative rows are not refunded, but they are still written to the
                    // red order by SaveRtnOrder.
                    if (rtnPay.BfRtnPayAmt <= decimal.Zero)
                    {
                        continue;
                    }
                    // FormLoading 显示退款结果，失败时停止（已退的付款不回退，与部分退货相同）
                    var formLoading = new FormLoading(formOrderBfRtn, rtnPay, newFlowNo,
                        rtnPay.PayWay == "D" ? FormLoading.WorkMode.RtnBfCardPayInfo : FormLoading.WorkMode.RtnBfPayInfo);
                    // PayWay D rows use the card-refund mode, which can call back into
                    // ReadCardAmt; every other payment way uses the other-payment mode.
                    formLoading.ShowDialog(this);
                    formLoading.Dispose();

                    // FormLoading reports its result through formOrderBfRtn.RtnOrderPayRslt. On
                    // the first failure the red order is not saved.
                    if (!formOrderBfRtn.RtnOrderPayRslt.IsDefaultBizSuccess)
                    {
                        return;
                    }
                }
            }
            finally
            {
                formOrderBfRtn.Dispose();
            }

            // Saving happens only after every positive refund has succeeded.
            var saveRslt = SaveRtnOrder(flowNo, newFlowNo, rtnPayList, tranFlowList);
            if (!saveRslt.IsDefaultBizSuccess)
            {
                MessageBox.Show(saveRslt.Message, formAIFood.myBaseInfo.AppName);
                return;
            }
            // Data carries only a print error; the return itself has already been saved at this
            // point.
            if (!saveRslt.Data.IsNullOrEmpty())
            {
                MessageBox.Show("打印出错:\r\n" + saveRslt.Data, formAIFood.myBaseInfo.AppName);
            }
            MessageBox.Show("退货成功,退款金额：" + rtnAmt.ToString("F2"), formAIFood.myBaseInfo.AppName);
        }

        /// <summary>
        /// 整单退货前：读原单，部分退过的单不可整单退；算出每笔付款的可退金额(BfRtnPayAmt)，
        /// 并把付款行和商品行改成红单(新单号 newFlowNo)，供逐笔退款和 SaveRtnOrder 使用。
        /// </summary>
        public Rslt<string> PrepareRtnOrder(string flowNo, out string newFlowNo, out List<TDTranPay> rtnPayList, out List<TDTranFlow> tranFlowList)
        {
            // The out values start as null so that callers get nulls on every early error return.
            newFlowNo = null;
            rtnPayList = null;
            tranFlowList = null;
            var flowRslt = new ActTranPay().GetTranFlowListByFlowNo(flowNo);
            if (!flowRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(flowRslt.Message, null);
            }
            var payRslt = new ActTranPay().GetTranPayListByFlowNo(flowNo);
            if (!payRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(payRslt.Message, null);
            }
            // Both lists are taken before the checks below, so the out parameters point at the
            // loaded rows even when the order is rejected.
            tranFlowList = flowRslt.Data;
            rtnPayList = payRslt.Data;

            // 部分退过的单不能再整单退，否则退货超过所售
            if (rtnPayList.Any(p => p.RtnPayAmt > decimal.Zero) || tranFlowList.Any(p => p.PluRtnQty > decimal.Zero))
            {
                return new Rslt<string>().BizErrorRslt("该单已有部分退货,请使用【部分退货】", null);
            }

            // 可退金额与 FormOrderBfRtn 相同：去掉找零，现金或组合支付找零的 D 行从前一笔中扣除
            for (int i = rtnPayList.Count - 1; i >= 0; i--)
            {
                // Walking backwards lets RemoveAt run without skipping rows. Example: [cash 100, D
                // row 20] gives i=1, diffAmt 20; the D row is removed, and because 100 > 20 the
                // cash row's PayAmt becomes 80.
                if (rtnPayList[i].SellWay == "D")
                {
                    var diffAmt = rtnPayList[i].PayAmt - rtnPayList[i].OverAmt;
                    rtnPayList.RemoveAt(i);
                    if (i > 0 && (rtnPayList[i - 1].PayAmt - rtnPayList[i - 1].OverAmt) > diffAmt)
                    {
                        rtnPayList[i - 1].PayAmt -= diffAmt;
                    }
                }
            }
            foreach (var pay in rtnPayList)
            {
                // BfRtnPayAmt is the refundable amount of each remaining payment after the change
                // adjustment.
                pay.BfRtnPayAmt = pay.PayAmt - pay.OverAmt;
            }
            // This check comes after the change rows are stripped, so an order made up only of D
            // rows also counts as not existing.
            if (rtnPayList.Count < 1 || tranFlowList.Count < 1)
            {
                return new Rslt<string>().BizErrorRslt("交易不存在", null);
            }

            // An AccDate that cannot be parsed throws here; when called from DoRtnOrder, the
            // exception reaches the catch in BtnRtnOrder_Click.
            var accdate = Convert.ToDateTime(formAIFood.myBaseInfo.AccDate);
            // The new number is requested with a prefix of the POS number followed by the
            // eight-digit business date.
            var newFlowNoRslt = new ActTranPay().GetMaxFlowNo(formAIFood.myBaseInfo.PosNo + accdate.ToString("yyyyMMdd"), null);
            if (!newFlowNoRslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt(newFlowNoRslt.Message, null);
            }
            newFlowNo = newFlowNoRslt.Data;
            // One timestamp is shared by all payment and goods rows so the red order carries a
            // single operation time.
            var sysDateTime = DateTime.Now;

            // 红单付款行
            int itemSeq = 0;
            foreach (var rtnPay in rtnPayList)
            {
                itemSeq++;
                // Payment rows are renumbered from 1 because removing the change rows can leave
                // gaps in ItemSeq.
                rtnPay.ItemSeq = itemSeq;
                rtnPay.SellWay = "B";
                rtnPay.OperDate = sysDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                rtnPay.OpenDeskDate = rtnPay.OpenDeskDate.ConvertToDateTime(sysDateTime).ToString("yyyy-MM-dd HH:mm:ss");
                rtnPay.OperId = TDConfig.LoginUserID;
                rtnPay.SaleMan = TDConfig.LoginUserID;
                rtnPay.ShiftFlowNo = formAIFood.myBaseInfo.ShiftNo;
                rtnPay.AccDate = formAIFood.myBaseInfo.AccDate;
                rtnPay.UploadFlag = "N";
                rtnPay.FlowNo = newFlowNo;
                rtnPay.RtnFlowNo = flowNo;
                // The earlier check guarantees RtnPayAmt is zero here, so it ends up equal to
                // BfRtnPayAmt.
                rtnPay.RtnPayAmt += rtnPay.BfRtnPayAmt;
                // 没有对应付款方式时 NetPay 为空，退款时按非线上支付处理
                rtnPay.NetPay = rtnPay.NetPay.NotNullOrEmpty("");
            }

            // 红单商品行
            foreach (var rtnFlow in tranFlowList)
            {
                // Goods rows of type C keep their type; every other goods row becomes B.
                rtnFlow.SellWay = rtnFlow.SellWay == "C" ? "C" : "B";
                rtnFlow.OperDate = sysDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                rtnFlow.OpenDeskDate = rtnFlow.OpenDeskDate.ConvertToDateTime(sysDateTime).ToString("yyyy-MM-dd HH:mm:ss");
                rtnFlow.OperId = TDConfig.LoginUserID;
                rtnFlow.SaleMan = TDConfig.LoginUserID;
                rtnFlow.ShiftFlowNo = formAIFood.myBaseInfo.ShiftNo;
                rtnFlow.AccDate = formAIFood.myBaseInfo.AccDate;
                rtnFlow.UploadFlag = "N";
                rtnFlow.FlowNo = newFlowNo;
            }

            // A success result tells DoRtnOrder it may go on to the refunds; the prepared data
            // travels only through the out parameters.
            return new Rslt<string>().BizSuccessRslt(null, null);
        }

        /// <summary>
        /// 整单退货的各笔付款退款成功后：写红单并关联原单，现金开钱箱，打印。Data 为打印出错的信息。
        /// </summary>
        public Rslt<string> SaveRtnOrder(string flowNo, string newFlowNo, List<TDTranPay> rtnPayList, List<TDTranFlow> tranFlowList)
        {
            // 上传会员的卡账流水到服务器
            if (WebConnectHelper.IsOnLine())
            {
                // The two MaxMb values passed here come from base info and go with the member card
                // flow upload before the return is written.
                new ActMbCard().UploadCardFlowAndLog(formAIFood.myBaseInfo.MaxMbCardFlowTId, formAIFood.myBaseInfo.MaxMbLogTId);
            }

            foreach (var rtnPay in rtnPayList)
            {
                // The red order stores the refunded amount as its payment with no change,
                // replacing the original PayAmt/OverAmt pair.
                rtnPay.PayAmt = rtnPay.BfRtnPayAmt;
                rtnPay.OverAmt = decimal.Zero;
            }

            SQLiteConnection conn;
            SQLiteTransaction tran;
            // RtnOrder hands back an open connection and transaction, and this method owns them:
            // it commits and closes on success, and disposes them without committing on failure.
            var rtnRslt = new ActTranPay().RtnOrder(newFlowNo, flowNo, rtnPayList, tranFlowList, out conn, out tran);
            if (!rtnRslt.IsDefaultBizSuccess)
            {
                if (tran != null)
                    tran.Dispose();// 回滚
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
                return new Rslt<string>().BizErrorRslt(rtnRslt.Message, null);
            }
            tran.Commit();
            tran.Dispose();
            conn.Close();
            conn.Dispose();

            // 开钱箱
            if (rtnPayList.Any(p => p.PayWay == "A"))
            {
                // The cash drawer opens only when at least one refunded payment has PayWay A.
                DriverCashHelper.OpenDriverCash(TDConfig.PrinterName, TDConfig.CashBox);
            }

            // 打印
            string printMsg = "";
            // Automatic printing needs the print switch on as well as a printer and a template,
            // which is stricter than a manual reprint.
            if (TDConfig.PrintType &&
                !TDConfig.PrinterName.IsNullOrEmpty() &&
                !TDConfig.PosBill.IsNullOrEmpty())
            {
                var printRslt = formAIFood.OrderPrint(newFlowNo, TDConfig.PrinterName, TDConfig.PosBill);
                if (!printRslt.IsDefaultBizSuccess)
                {
                    printMsg = printRslt.Message;
                }
            }
            // Success with an empty Data means the save worked and printing either succeeded or
            // was not attempted.
            return new Rslt<string>().BizSuccessRslt(null, printMsg);
        }

        #endregion 整单退货

        #region 会员卡

        /// <summary>
        /// 退款到会员卡前读卡：IC卡从读卡器读卡号和卡内余额，其他卡由收银员刷卡或输入；
        /// 必须是原支付的卡。会员资料按卡号在线查询（IC卡脱机模式且已下载会员时查本地）。
        /// </summary>
        public Rslt<TDMbTypeInfoCard> ReadCardAmt(string cardNo, bool isICCard)
        {
            // Starts empty so the finally block can tell whether a card number was actually read.
            string readCardID = "";
            try
            {
                #region 读卡号
                // IC cards need connect, search and an ID read with the configured private key, in
                // that order; a failure at any step ends the method, and the finally block still
                // closes the reader.
                if (isICCard)
                {
                    var rsltConnect = IcCardHelper.Connect();
                    if (!rsltConnect.Data)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltConnect.Message, null);
                    }
                    rsltConnect = IcCardHelper.SearchCard();
                    if (!rsltConnect.Data)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltConnect.Message, null);
                    }
                    var rsltReadCardID = IcCardHelper.ReadCardID(formAIFood.myBaseInfo.IcCardPrivateKey);
                    if (!rsltReadCardID.IsDefaultBizSuccess)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltReadCardID.Message, null);
                    }
                    readCardID = rsltReadCardID.Data;
                    // An IC card is matched against the original payment card right away, before
                    // any member lookup.
                    if (readCardID != cardNo)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt("此卡不是原支付会员卡", null);
                    }
                }
                else
                {
                    // Reset first so a value left over from an earlier read cannot be mistaken for
                    // new input when the dialog is cancelled.
                    this.rtnCardId = null;
                    var formOneText = new FormOneText(this, FormOneTextType.ReadCardID);
                    formOneText.ShowDialog(this);
                    formOneText.Dispose();
                    if (this.rtnCardId.IsNullOrEmpty())
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt("未读取会员卡", null);
                    }
                    readCardID = this.rtnCardId;
                }
                #endregion

                #region 获取会员信息
                TDMbType mbType = null;
                TDMbInfo mbInfo = null;
                TDMbCard mbCard = null;

                // The local database is used only for IC cards in head-office offline mode, when
                // IC cards are not treated as magnetic cards and member data has been downloaded;
                // every other case needs the network.
                if (isICCard && formAIFood.myBaseInfo.IcCardHQDefOffline && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard
                    && TDConfig.DownMbInfo)
                {
                    var rsltOneCard = new ActMbCard().GetOneByCardID(readCardID);
                    if (!rsltOneCard.IsDefaultBizSuccess)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltOneCard.Message, null);
                    }
                    mbCard = rsltOneCard.Data;

                    var rsltOneMb = new ActMbInfo().GetOneByMbNo(mbCard.MbNo);
                    if (!rsltOneMb.IsDefaultBizSuccess)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltOneMb.Message, null);
                    }
                    mbInfo = rsltOneMb.Data;

                    var rsltOneType = new ActMbType().GetOneByTypeID(mbInfo.Mbtype);
                    if (!rsltOneType.IsDefaultBizSuccess)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltOneType.Message, null);
                    }
                    mbType = rsltOneType.Data;
                }
                else
                {
                    // Without a connection the online lookup cannot run, so the refund stops here.
                    if (!WebConnectHelper.IsOnLine())
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt("网络已断开", null);
                    }
                    // The value read may be a card number or a member code; the CardID check below
                    // compares the card that was found, not the input.
                    var rsltGetMb = new ActMbInfo().GetOneMbInfo(readCardID, "");
                    if (!rsltGetMb.isSucceed)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltGetMb.message, null);
                    }
                    mbType = rsltGetMb.entity.mbType;
                    mbInfo = rsltGetMb.entity.mbInfo;
                    mbCard = rsltGetMb.entity.mbCard;
                }
                #endregion

                // 刷卡/输入的可以是卡号或会员码，查到的卡须是原支付卡
                if (mbCard == null || mbCard.CardID != cardNo)
                {
                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt("此卡不是原支付会员卡", null);
                }
                // Only members whose type has AmtFlag Y (compared ignoring case, with null treated
                // as empty) can receive a refund to the card.
                if (mbType.AmtFlag.NotNullOrEmpty("").ToUpper() != "Y")
                {
                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt("该会员不是储值会员,不可退款", null);
                }
                // The member's card state must be exactly the normal state string; any other state
                // blocks the refund.
                if (mbInfo.CardState != "正常")
                {
                    return new Rslt<TDMbTypeInfoCard>().BizErrorRslt("该会员状态为[" + mbInfo.CardState + "],不可操作", null);
                }

                // IC卡以卡内余额为准
                if (isICCard && !formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
                {
                    // For real IC cards the balance read from the chip replaces the balance from
                    // the database.
                    var rsltReadCardAmt = IcCardHelper.ReadCardAmt();
                    if (!rsltReadCardAmt.IsDefaultBizSuccess)
                    {
                        return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(rsltReadCardAmt.Message, null);
                    }
                    mbCard.CardCurrAmt = rsltReadCardAmt.Data;
                }

                return new Rslt<TDMbTypeInfoCard>().BizSuccessRslt(null, new TDMbTypeInfoCard() { mbType = mbType, mbInfo = mbInfo, mbCard = mbCard });
            }
            catch (Exception ex)
            {
                return new Rslt<TDMbTypeInfoCard>().BizErrorRslt(ex.Message, null);
            }
            finally
            {
                // Runs on every path, including early returns and exceptions, so an IC reader
                // opened above is always closed; it beeps only when a card was read and IC cards
                // are treated as magnetic cards.
                if (isICCard)
                {
                    if (!readCardID.IsNullOrEmpty() && formAIFood.myBaseInfo.SPC_IcCardAsMagcard)
                    {
                        IcCardHelper.Beep();
                    }
                    IcCardHelper.CloseConnect();
                }
            }
        }

        #endregion 会员卡

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
