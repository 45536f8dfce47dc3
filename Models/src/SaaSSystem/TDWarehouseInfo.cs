/*
 * Warehouse record inheriting DradaRoModelBase, made entirely of settable auto-properties. They
 * are written with set before get, which behaves the same as the usual order. Most values are
 * strings, including coordinates and flags, so typed use needs parsing by callers. The few
 * non-string members are the two ZyWm amounts and the two date bounds.
 */
using System;

namespace Models.SaaSSystem
{
    public class TDWarehouseInfo : DradaRoModelBase
    {
        public string WareHouseID
        {
            set;
            get;
        }

        public string WareHouseName
        {
            set;
            get;
        }

        public string WareHouseMan
        {
            set;
            get;
        }

        public string WareHouseAddr
        {
            set;
            get;
        }

        public string WareShipAddr
        {
            set;
            get;
        }

        public string WareHouseZip
        {
            set;
            get;
        }

        public string WareHouseEmail
        {
            set;
            get;
        }

        public string WareHouseTel
        {
            set;
            get;
        }

        public string BindPcName
        {
            set;
            get;
        }

        public string WareProp
        {
            set;
            get;
        }

        public string WareCity
        {
            set;
            get;
        }

        /// <summary>
        /// Latitude and Longitude carry no range or format check; callers must parse them to
        /// numbers before use.
        /// </summary>
        public string Latitude
        {
            set;
            get;
        }

        public string Longitude
        {
            set;
            get;
        }

        /// <summary>
        /// ScMiniProg_Active, EnableMiFunction and OrdPayFlag are flag strings; this class defines
        /// no allowed values for them.
        /// </summary>
        public string ScMiniProg_Active
        {
            set;
            get;
        }

        public string EnableMiFunction
        {
            set;
            get;
        }

        public string ZyWm_DlvPlatform
        {
            set;
            get;
        }

        /// <summary>
        /// ZyWm_SendBoxPrice and ZyWm_SendAmt are non-nullable decimals, so an unset amount reads
        /// as 0, not null.
        /// </summary>
        public decimal ZyWm_SendBoxPrice
        {
            set;
            get;
        }

        public decimal ZyWm_SendAmt
        {
            set;
            get;
        }

        public string WxPt_StoreLogoUrl
        {
            set;
            get;
        }

        public string MenuNo
        {
            set;
            get;
        }

        public string WareHouseFax
        {
            set;
            get;
        }

        public string WarehouseType
        {
            set;
            get;
        }

        /// <summary>
        /// A string, so any comparison of versions is textual unless callers parse it.
        /// </summary>
        public string WarehouseAppVersion
        {
            set;
            get;
        }

        public string WarehouseBank
        {
            set;
            get;
        }

        public string WarehouseBankNo
        {
            set;
            get;
        }

        public string WarehouseTaxNo
        {
            set;
            get;
        }

        public string Remark
        {
            set;
            get;
        }

        public string WareCat
        {
            set;
            get;
        }

        /// <summary>
        /// A plain string; nothing here checks that it names another WareHouseID or that the parent
        /// chain has no cycles.
        /// </summary>
        public string ParentWareID
        {
            set;
            get;
        }

        /// <summary>
        /// StartDate and EndDate are non-nullable, so an unset date is DateTime.MinValue; nothing
        /// checks that StartDate precedes EndDate.
        /// </summary>
        public DateTime StartDate
        {
            set;
            get;
        }

        public DateTime EndDate
        {
            set;
            get;
        }

        public string WareState
        {
            set;
            get;
        }

        public string OrdPayFlag
        {
            set;
            get;
        }
    }
}
