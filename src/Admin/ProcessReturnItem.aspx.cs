/*
 * Shows the items belonging to the user whose ID is in hfUserID, with the total money to return
 * for them, and offers two return actions. The two button handlers change item statuses through
 * ItemHandler and then call BindData. BindData reloads the repeater and the money label. hfUserID
 * is the state they share: BindData and the sold-items action both read it, and both stop early
 * when it parses to 0. Each rebind runs Repeater1_OnItemDataBound, which disables the checkbox on
 * every row that is not on sale.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using BraviRa.BLL;
using BraviRa.Components;
using BraviRa.Models;

namespace BraviRa.Admin
{
    public class ProcessReturnItem : System.Web.UI.Page
    {
        #region Controls
        protected Label lbUserInfo;
        protected Wizard Wizard1;
        protected WizardStep WizardStep1;
        protected BraviRa.Admin.UserControl.QuickAddandSelectUser QuickAddandSelectUser1;
        protected WizardStep WizardStep2;
        protected Repeater Repeater1;
        protected Button btnReturnSelectedOnSaleItems;
        protected Button btnReturnAllMoneyForSoldItems;
        protected Label lbMoneyToReturn;
        protected HiddenField hfUserID;
        #endregion

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When no row is checked, an empty list is still passed to SetItemStatusToReturnBack. The
        /// page is rebound afterwards either way.
        /// </summary>
        protected void btnReturnSelectedOnSaleItems_OnClick(object sender, EventArgs e)
        {
            List<int> selectedItemList = new List<int>();

            foreach (RepeaterItem ri in Repeater1.Items)
            {
                // Only checked rows are collected; checkboxes on rows that are not on sale were
                // disabled when bound.
                if ((ri.FindControl("CheckBoxSelect") as CheckBox).Checked)
                {
                    // The ID is read back from the row's label, because a repeater row's DataItem
                    // is only set during data binding, not on a postback.
                    int itemID = StringHelper.getNumFromString((ri.FindControl("LabelItemID") as Label).Text);

                    selectedItemList.Add(itemID);
                }
            }

            ItemHandler ih = new ItemHandler();
            ih.SetItemStatusToReturnBack(selectedItemList);

            BindData();
        }

        /// <summary>
        /// Acts on the whole user rather than on the checked rows. A user ID that parses to 0 means
        /// none is chosen, so nothing is changed or rebound.
        /// </summary>
        protected void btnReturnAllMoneyForSoldItems_Onclick(object sender, EventArgs e)
        {
            int userID = StringHelper.getNumFromString(hfUserID.Value);
            if (userID == 0) return;

            ItemHandler ih = new ItemHandler();
            ih.SetItemStautusToGiveMoneyBack(userID);

            BindData();
        }

        /// <summary>
        /// If the user ID parses to 0, the repeater and the label keep whatever they showed before.
        /// The "c" format renders the total in the current culture's currency style.
        /// </summary>
        protected void BindData()
        {
            int userID = StringHelper.getNumFromString(hfUserID.Value);
            if (userID == 0) return;

            ItemHandler ih = new ItemHandler();

            decimal totalMoneyToReturn = 0;
            Repeater1.DataSource = ih.GetItemsForReturnProcess(userID, out totalMoneyToReturn);
            Repeater1.DataBind();

            lbMoneyToReturn.Text = string.Format("{0:c}", totalMoneyToReturn);
        }
        #endregion

        #region Handler
        /// <summary>
        /// DataItem is null for header, footer and separator rows, so the null test keeps the cast
        /// to ItemInCartModel for data rows only.
        /// </summary>
        protected void Repeater1_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Rows that are not on sale cannot be selected for return.
            if (e.Item.DataItem != null && ((ItemInCartModel)e.Item.DataItem).ItemStatusID != (int)ItemStatusEnum.OnSale)
            {
                (e.Item.FindControl("CheckBoxSelect") as CheckBox).Enabled = false;
            }
        }

        /// <summary>
        /// Rebinding on every step change makes the item list show the user currently held in
        /// hfUserID as soon as the step changes.
        /// </summary>
        protected void Wizard1_OnActiveStepChanged(object sender, EventArgs e)
        {
            BindData();
        }

        #endregion

    }
}
