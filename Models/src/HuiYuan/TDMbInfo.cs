/*
 * Holds a member's profile: identity and contact details, limits, card number and state, hold
 * amounts, WeChat card binding fields and a type display name. It derives from DradaRoModelBase,
 * and its only logic is a read-only property that turns DeliveryCardFlag into a text label.
 */
using System;

namespace Models.HuiYuan
{
    public class TDMbInfo : DradaRoModelBase
    {
        public string WarehouseID { get; set; }

        public string MbNo { get; set; }

        public string MbName { get; set; }

        public string Mbtype { get; set; }

        public string IdCardno { get; set; }

        public string MbSex { get; set; }

        public string MbAdd { get; set; }

        public string MbZip { get; set; }

        public string MbTel { get; set; }

        public string MbMobile { get; set; }

        public string MbMail { get; set; }

        public DateTime? MbBirthday { get; set; }

        public DateTime? MbDateLimit { get; set; }

        public int? MbNumLimit { get; set; }

        public string MbCardNo { get; set; }

        public string MbPassword { get; set; }

        public string CardState { get; set; }

        public string DeliveryCardFlag { get; set; }

        public DateTime? DeliveryDate { get; set; }

        public string Remark { get; set; }

        public decimal? CanHoldAmt { get; set; }

        public decimal? HaveHoldAmt { get; set; }

        public string MbExt { get; set; }

        public string MbSpellName { get; set; }

        //会员卡称谓
        public string RespectName { get; set; }

        /// <summary>
        /// 微信平台—粉丝对应的OpenId
        /// </summary>
        public string WxOpenId { get; set; }

        /// <summary>
        /// 微信平台—粉丝入会卡的cardSetId，作为之后入会的升级卡会用到
        /// </summary>
        public string WxCardSetId { get; set; }

        /// <summary>
        /// 微信事件推动—促销通知文字
        /// </summary>
        public string MbPromotText { get; set; }

        /// <summary>
        /// 当前微信会员卡OpenId（对于升级卡则为升级前的微信卡OpenId）
        /// </summary>
        public string WxOpenIdSelf { get; set; }
        /// <summary>
        /// 激活方式 参考 #WX_CARD_SET_MODE
        /// </summary>
        public int? WxCardSetMode { get; set; }

        /// <summary>
        /// 对应 TPosWxMbRank 的 fid
        /// </summary>
        public int? MbRankId { get; set; }


        /// <summary>
        /// TypeName is a separate stored string, and this class never fills it from Mbtype.
        /// </summary>
        public string TypeName { get; set; }


        /// <summary>
        /// 送卡状态扩展属性
        /// </summary>
        public string DeliveryCardFlagExt
        {
            // Only the exact string "Y" gives the issued label. Null, empty, lowercase "y" and any
            // other value all fall through to the not-issued label, so a case mismatch reads as
            // not issued.
            get
            {
                if (this.DeliveryCardFlag != null && this.DeliveryCardFlag == "Y")
                {
                    return "已发卡";
                }
                return "未发卡";
            }
        }
    }
}
