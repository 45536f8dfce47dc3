/*
 * Base for the record types that inherit it, supplying TId, TAccount, an optional TId_local and
 * audit fields; the audit dates are nullable, so unset dates stay null.
 */
using System;
using Newtonsoft.Json;

namespace Models
{
    public class DradaRoModelBase
    {
        public int TId { get; set; }
        public int? TId_local { get; set; }
        public DateTime? TCreateTime { get; set; }
        public int TAccount { get; set; }

        // 二次开发人员，请勿修改该部分内容，谢谢！
        public string ModifyMan { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string CreateMan { get; set; }
        public DateTime? CreateDate { get; set; }
      
    }
}
