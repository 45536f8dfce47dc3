using JalriTia.Extension;
using Models.HuiYuan;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalriVo
{
    public partial class FormMbInfoList : Form
    {
        FormWeight formAIFood;
        FormMbInfo formMbInfo;
        FormPayWayTogether formPayWayTogether;

        List<TDMbTypeInfoCard> mbTypeInfoCardList;
        List<TDMbInfo> mbInfoList;

        /// <summary>
        /// Opened from FormMbInfo; the chosen card is written back to that form's mbTypeInfoCard.
        /// </summary>
        public FormMbInfoList(FormMbInfo formMbInfo)
        {
            InitializeComponent();
            this.formMbInfo = formMbInfo;
            this.formAIFood = formMbInfo.formAIFood;

            gridMbList.AutoGenerateColumns = false;

            mbTypeInfoCardList = formMbInfo.mbTypeInfoCardList;
            BindMbList();
        }

        /// <summary>
        /// Opened from FormPayWayTogether; only formPayWayTogether is set, so the choice goes back
        /// to it.
        /// </summary>
        public FormMbInfoList(FormPayWayTogether formPayWayTogether)
        {
            InitializeComponent();
            this.formPayWayTogether = formPayWayTogether;
            this.formAIFood = formPayWayTogether.formAIFood;
            
            gridMbList.AutoGenerateColumns = false;

            mbTypeInfoCardList = formPayWayTogether.mbTypeInfoCardList;
            BindMbList();
        }

        /// <summary>
        /// Grid rows follow mbTypeInfoCardList in the same order, so a row index is also an index
        /// into mbTypeInfoCardList.
        /// </summary>
        void BindMbList()
        {
            mbInfoList = new List<TDMbInfo>();
            foreach (var item in mbTypeInfoCardList)
            {
                mbInfoList.Add(item.mbInfo);
            }
            gridMbList.DataSource = mbInfoList;
        }

        private void FormMbInfoList_Load(object sender, EventArgs e)
        {
         }

        /// <summary>
        /// Closing without a choice leaves the caller's mbTypeInfoCard as it was.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (gridMbList.SelectedRows.Count > 0)
            {
                // This only works while rows stay in list order. Sorting or filtering the grid
                // would pick the wrong card.
                var mbCard = mbTypeInfoCardList[gridMbList.SelectedRows[0].Index];
                if (formMbInfo != null)
                {
                    formMbInfo.mbTypeInfoCard = mbCard;
                }
                else if (formPayWayTogether != null)
                {
                    formPayWayTogether.mbTypeInfoCard = mbCard;
                }
                Close();
            }
            else
            {
                // With no row selected, the dialog stays open.
                MessageBox.Show("请选择会员", formAIFood.myBaseInfo.AppName);
            }
        }

        private void gridMbList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 when the column header is double-clicked.
            if (e.RowIndex < 0)
            {
                return;
            }
            gridMbList.Rows[e.RowIndex].Selected = true;
            var mbCard = mbTypeInfoCardList[gridMbList.SelectedRows[0].Index];
            if (formMbInfo != null)
            {
                formMbInfo.mbTypeInfoCard = mbCard;
            }
            else if (formPayWayTogether != null)
            {
                formPayWayTogether.mbTypeInfoCard = mbCard;
            }
            Close();
        }
    }
}
