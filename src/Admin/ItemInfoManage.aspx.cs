/*
 * Admin page for finding item records, either by a keyword typed into a text box or by a chosen
 * category, and showing the matches in a list view. Search events clear the other criterion before
 * calling BindListView, which rebinds the list from whichever criterion is still set, keyword
 * first. Tab buttons switch which search panel shows, mark the active tab through CSS classes and
 * hide the list until the next search. Adding an item leaves this page.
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

namespace BraviRa.Admin
{
    public partial class ItemInfoManage : System.Web.UI.Page
    {
        ItemInfoHandler itemInfoHandler = new ItemInfoHandler();
        CategoryHandler categoryHandler = new CategoryHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, because view state keeps the category items
            // and tab state across postbacks, and rebinding the list would reset the user's
            // selection.
            if (!IsPostBack)
            {
                categoryHandler.BindToListControl(CateList);
                SearchByKeyWord.CssClass = "ClickOn";
                SearchByCate.CssClass = "ClickOut";
                AddNewItemInfo.CssClass = "ClickOut";
                PanelKeyWord.Visible = true;
                PanelCate.Visible = false;
            }
        }

        #region BindData Methods
        protected string ConvertCateIDtoName(object id)
        {
            // The id arrives as object and is unboxed straight to int, so a value that is not a
            // boxed int throws InvalidCastException.
            return categoryHandler.GetCateNamebyID((int)id);
        }

        protected int GetOnSaleQuantity(object id)
        {
            return itemInfoHandler.GetOnSaleItemsQuantity((int)id);
        }

        protected void CateList_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            tbItemInfoSearch.Text = "";
            BindListView();
        }

        protected void tbItemInfoSearch_TextChanged(object sender, EventArgs e)
        {
            CateList.SelectedIndex = -1;
            BindListView();
        }

        protected void BindListView()
        {
            // Keyword wins over category: with text "lamp" and a category selected, only the
            // search runs. If neither is set, nothing is rebound, but the list is still made
            // visible.
            int cateID = StringHelper.getNumFromString(CateList.SelectedValue);
            string searchKey = tbItemInfoSearch.Text.Trim();
            if (searchKey.Length > 0)
            {
                BindDataBySearch(searchKey);
            }
            else if (StringHelper.getNumFromString(CateList.SelectedValue) > 0)
            {
                BindDataByCateID(cateID);
            }
            ItemInfoListView.Visible = true;
        }

        protected void BindDataByCateID(int cateID)
        {
            ItemInfoListView.DataSource = itemInfoHandler.GetItemInfoListByCateID(cateID).ToList();
            ItemInfoListView.DataBind();
        }

        protected void BindDataBySearch(string query)
        {
            ItemInfoListView.DataSource = itemInfoHandler.GetItemInfoListBySearch(query).ToList();
            ItemInfoListView.DataBind();
        }

        protected void ItemInfoListView_PagePropertiesChanged(object sender, EventArgs e)
        {
            // A ListView does not refetch on its own when its page changes, so the current
            // criteria are rebound here.
            BindListView();
        }

        #endregion

        #region Button Click Methods
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            CateList.SelectedIndex = -1;
            BindListView();
        }

        protected void SearchByKeyWord_Click(object sender, EventArgs e)
        {
            SearchByKeyWord.CssClass = "ClickOn";
            SearchByCate.CssClass = "ClickOut";
            AddNewItemInfo.CssClass = "ClickOut";
            PanelKeyWord.Visible = true;
            PanelCate.Visible = false;
            // Clears the category so a later rebind cannot fall back to it, and hides the stale
            // results.
            CateList.SelectedIndex = -1;
            ItemInfoListView.Visible = false;
        }

        protected void SerachByCate_Click(object sender, EventArgs e)
        {
            SearchByKeyWord.CssClass = "ClickOut";
            SearchByCate.CssClass = "ClickOn";
            AddNewItemInfo.CssClass = "ClickOut";
            PanelKeyWord.Visible = false;
            PanelCate.Visible = true;
            tbItemInfoSearch.Text = "";
            ItemInfoListView.Visible = false;
        }

        protected void AddNewItemInfo_Click(object sender, EventArgs e)
        {
            Response.Redirect("ItemInfoDetail.aspx");
        }

        #endregion
    }
}
