/*
 * Maintains the local pos_mbInfo member table. DownLoadItem replaces its whole contents from a
 * downloaded list, AddMbInfo adds one member, and UpdateMbName changes a few personal fields,
 * while two queries read members back. The bulk download and the single add share the INSERT text
 * held in sqlAddOne, so a column added there applies to both. Writes go through the inherited
 * ExecuteSqlTran or ExecuteNonQuery, and reads go through SqlList.
 */
using CL.BaseModel;
using Models.HuiYuan;
using System.Collections.Generic;

namespace DAL.HuiYuan
{
    public class DalMbInfo : SQLiteDB
    {
        /// <summary>
        /// 下载会员基本信息
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public Rslt<int> DownLoadItem(List<TDMbInfo> itemList)
        {
            // Parallel lists as in the other download methods, holding one parameter object, or
            // null, per statement so that both stay aligned by index.
            var sqlList_add = new List<string>();
            var objList_add = new List<object>();

            // A full replace: existing members are deleted first, so an empty itemList leaves the
            // table empty.
            sqlList_add.Add("DELETE FROM pos_mbInfo");
            objList_add.Add(null);

            //重置自增ID
            sqlList_add.Add("UPDATE sqlite_sequence SET seq = 0 WHERE name = 'pos_mbInfo' COLLATE NOCASE");
            // Null pairs with the sequence reset, which can restart AUTOINCREMENT numbering only
            // because the DELETE has already emptied the table.
            objList_add.Add(null);

            for (int k = 0; k < itemList.Count; k++)
            {
                // Reuses the shared INSERT once per member, bound from that member's object added
                // next.
                sqlList_add.Add(sqlAddOne);

                objList_add.Add(itemList[k]);

            }

            return base.ExecuteSqlTran(sqlList_add, objList_add);

        }

        /// <summary>
        /// Shared by the batch download and AddMbInfo. Instance field initializers run when the
        /// object is constructed, so this is set before either method runs even though it is
        /// declared after DownLoadItem.
        /// </summary>
        private string sqlAddOne = @"INSERT INTO pos_mbInfo
                                                ([TAccount]
                                                ,[WarehouseID]
                                                ,[mbNo]
                                                ,[mbName]
                                                ,[mbtype]
                                                ,[idCardno]
                                                ,[mbSex]
                                                ,[mbAdd]
                                                ,[mbZip]
                                                ,[mbTel]
                                                ,[mbMobile]
                                                ,[mbMail]
                                                ,[mbBirthday]
                                                ,[mbDateLimit]
                                                ,[mbNumLimit]
                                                ,[mbCardNo]
                                                ,[mbPassword]
                                                ,[cardState]
                                                ,[DeliveryCardFlag]
                                                ,[DeliveryDate]
                                                ,[Remark]
                                                ,[CreateMan]
                                                ,[CreateDate]
                                                ,[ModifyMan]
                                                ,[ModifyDate]
                                                ,[CanHoldAmt]
                                                ,[HaveHoldAmt]
                                                ,[MbExt]
                                                ,[mbSpellName]
                                                ,[RespectName]
                                                ,[wxOpenId]
                                                ,[wxCardSetId]
                                                ,[mbPromotText]
                                                ,[wxOpenIdSelf]
                                                ,[wxCardSetMode]
                                                ,[mbRankId]
                                                )
                                          VALUES
                                               ( @TAccount
                                                ,@WarehouseID
                                                ,@MbNo
                                                ,@MbName
                                                ,@Mbtype
                                                ,@IdCardno
                                                ,@MbSex
                                                ,@MbAdd
                                                ,@MbZip
                                                ,@MbTel
                                                ,@MbMobile
                                                ,@MbMail
                                                ,@MbBirthday
                                                ,@MbDateLimit
                                                ,@MbNumLimit
                                                ,@MbCardNo
                                                ,@MbPassword
                                                ,@CardState
                                                ,@DeliveryCardFlag
                                                ,@DeliveryDate
                                                ,@Remark
                                                ,@CreateMan
                                                ,@CreateDate
                                                ,@ModifyMan
                                                ,@ModifyDate
                                                ,@CanHoldAmt
                                                ,@HaveHoldAmt
                                                ,@MbExt
                                                ,@mbSpellName
                                                ,@RespectName
                                                ,@WxOpenId
                                                ,@WxCardSetId
                                                ,@MbPromotText
                                                ,@WxOpenIdSelf
                                                ,@WxCardSetMode
                                                ,@MbRankId
                                                )";

        /// <summary>
        /// 新增会员信息
        /// </summary>
        /// <param name="mbInfo"></param>
        /// <returns></returns>
        public Rslt<int> AddMbInfo(TDMbInfo mbInfo)
        {
            // A single INSERT outside any batch. It neither clears the table nor checks for an
            // existing mbNo, so adding the same member twice gives two rows unless the table
            // itself rejects the second.
            return base.ExecuteNonQuery(sqlAddOne, mbInfo);
        }

        /// <summary>
        /// Only the seven listed columns change; card number, password and the other fields keep
        /// their stored values. Rows are matched on mbno, so the object passed in must carry the
        /// member number.
        /// </summary>
        private string sql_UpdateMbName = "update pos_mbinfo set mbName = @MbName,MbSex = @MbSex,MbTel=@MbTel,MbMobile=@MbMobile,MbSpellName=@MbSpellName,RespectName=@RespectName,MbExt=@MbExt where mbno = @mbno";

        /// <summary>
        /// 修改会员姓名等信息
        /// </summary>
        /// <param name="mbInfo"></param>
        /// <returns></returns>
        public Rslt<int> UpdateMbName(TDMbInfo mbInfo)
        {
            return base.ExecuteNonQuery(sql_UpdateMbName, mbInfo);
        }

        private string sql_GetOneByMbNo = "select * from pos_mbinfo where mbno = @mbno";

        /// <summary>
        /// 根据会员编号获取会员信息
        /// </summary>
        /// <param name="mbNo"></param>
        /// <returns></returns>
        public Rslt<List<TDMbInfo>> GetOneByMbNo(string mbNo)
        {
            // Returns a list, which is empty for an unknown member number.
            var pm = new
            {
                mbNo = mbNo
            };

            return base.SqlList<TDMbInfo>(sql_GetOneByMbNo, pm);

        }

        /// <summary>
        /// IFNULL maps a missing card number to an empty string, so members whose MbCardNo is NULL
        /// and those whose MbCardNo is empty are both left out.
        /// </summary>
        private string sql_GetAllMb = "select * from pos_mbinfo where IFNULL(MbCardNo,'') <> '' ";

        /// <summary>
        /// 获取会员表中所有有卡号的会员
        /// </summary>
        /// <returns></returns>
        public Rslt<List<TDMbInfo>> GetAllMbList()
        {
            // The query takes no parameters, so null is passed.
            return base.SqlList<TDMbInfo>(sql_GetAllMb, null);
        }

    }
}
