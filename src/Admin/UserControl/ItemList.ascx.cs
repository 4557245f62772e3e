/*
 * Lists items for either one user or one item info record and lets an admin filter, page and
 * delete them. The two IDs live in hidden fields so they survive postbacks, and a zero ID means
 * "not set". On first load the control hides itself when both IDs are zero; otherwise it fills the
 * status dropdown and binds the list. Every filter change, page change and delete goes back
 * through BindData, so the list always reflects the current filter controls.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BraviRa.BLL;
using BraviRa.Models;
using BraviRa.Components;


namespace BraviRa.Admin.UserControl
{
    public partial class ItemList : System.Web.UI.UserControl
    {
        ItemHandler itemHandler = new ItemHandler();
        /// <summary>
        /// Read back from the hidden field on each access, so a value set before Page_Load still
        /// decides what is bound.
        /// </summary>
        public int UserID
        {
            get
            {
                return BraviRa.Components.StringHelper.getNumFromString(hfUserID.Value);
            }
            set
            {
                hfUserID.Value = value.ToString();
            }
        }
        public int ItemInfoID
        {
            get
            {
                return BraviRa.Components.StringHelper.getNumFromString(hfItemInfoID.Value);
            }
            set
            {
                hfItemInfoID.Value = value.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (UserID != 0 || ItemInfoID != 0)
                {
                    itemHandler.BindItemStatusList(ItemStatusList);
                    BindData();
                }
                else
                    this.Visible = false;
            }
            // This runs on every request, not only the first. UserID wins when both IDs are set:
            // the label shows the user name and BindData filters by user.
            if (UserID == 0)
            {
                lbItemInfoID.Text = ConvertItemInfoIdToName(ItemInfoID);
            }
            else
            {
                lbItemInfoID.Text = ConvertUserIdToName(UserID);
            }
        }
        /// <summary>
        /// The object parameter must hold a boxed int, or the cast throws.
        /// </summary>
        protected string ConvertItemInfoIdToName(object id)
        {
            return (new ItemInfoHandler()).GetItemInfoNameByID((int)id);
        }
        protected string ConvertUserIdToName(object id)
        {
            return (new UserHandler()).GetUserNameByID((int)id);
        }
        protected string ConvertStatusIdToName(object id)
        {
            return ItemHandler.GetStatusName((int)id);
           
        }
        protected void BindData()
        {
            if (UserID == 0)
            {
                // A selected value that parses to -1 means "all statuses", so null is passed
                // instead of a status filter.
                if (BraviRa.Components.StringHelper.getNumFromString(ItemStatusList.SelectedValue) != -1)
                {
                    // Passing null for the user leaves only the item info filter. ToList runs the
                    // query before binding.
                    ItemListView.DataSource = itemHandler.GetItems(null, this.ItemInfoID, BraviRa.Components.StringHelper.getNumFromString(ItemStatusList.SelectedValue), RadioButtonIsSecond.Items[0].Selected).ToList();
                }
                else
                {
                    ItemListView.DataSource = itemHandler.GetItems(null, this.ItemInfoID, null, RadioButtonIsSecond.Items[0].Selected).ToList();
                }
            }
            else
            {
                if (BraviRa.Components.StringHelper.getNumFromString(ItemStatusList.SelectedValue) != -1)
                {
                    ItemListView.DataSource = itemHandler.GetItems(this.UserID, null, BraviRa.Components.StringHelper.getNumFromString(ItemStatusList.SelectedValue), RadioButtonIsSecond.Items[0].Selected).ToList();
                }
                else
                {
                    ItemListView.DataSource = itemHandler.GetItems(this.UserID, null, null, RadioButtonIsSecond.Items[0].Selected).ToList();
                }
            }
            ItemListView.DataBind();
            
        }

        protected void ItemListView_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
            // Reads the deleted row's key by its index within the current page.
            int itemId = (int)ItemListView.DataKeys[e.ItemIndex].Value;
            if (itemHandler.DeleteItem(itemId,false))
                lbNotice.Text = "Success. Deleted Item(ID= " + itemId.ToString() +" )";
            else
                lbNotice.Text = "Only the Items can be delete whose Item.Status==(int)ItemStatusEnum.OnSale";
            // Rebinding after either outcome makes the list show the current rows.
            BindData();
        }
//过滤器
        protected void RadioButtonList_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindData();
        }

        protected void ItemStatusList_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// ListView paging needs the data source rebound after the page properties change, or the
        /// new page shows no rows.
        /// </summary>
        protected void ItemListView_OnPagePropertiesChanged(object sender, EventArgs e)
        {
            BindData();
        }
    }
}
