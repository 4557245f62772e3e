/*
 * Serves one admin form for both adding and editing an item's details, with a second tab that
 * shows a list control for the same record. The mode is kept in the text of lbActionInfo, which
 * BindData sets: the add text when no id is known, the edit text when an id loads a record.
 * lbItemInfoID carries the current id across postbacks. It is filled from the query string on
 * first load or from the id an insert returns. btnSubmit_Click reads the controls into an ItemInfo
 * and then inserts or updates it through ItemInfoHandler, depending on the mode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BraviRa.Admin
{
    public class ItemInfoDetail : System.Web.UI.Page
    {
        protected Label lbItemInfoID;
        protected LinkButton AddNewAdmin;
        protected LinkButton ViewList;
        protected Panel PanelAdd;
        protected Label lbActionInfo;
        protected RequiredFieldValidator ItemNameRequiredFieldValidator;
        protected TextBox tbItemName;
        protected DropDownList CateList;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox tbISBN;
        protected TextBox tbPublisher;
        protected TextBox tbVersion;
        protected TextBox tbAuthor;
        protected TextBox tbOriginalPrice;
        protected TextBox tbFirstPrice;
        protected TextBox tbSecondPrice;
        protected TextBox tbRemarks;
        protected CheckBox CheckBoxIsRecommanded;
        protected Label lbVoteScore;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected Label lbNotice;
        protected Button btnAddNew;
        protected Panel PanelList;
        protected BraviRa.Admin.UserControl.ItemList ItemList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PanelAdd.Visible = true;
                AddNewAdmin.CssClass = "ClickOn";
                PanelList.Visible = false;
                ViewList.CssClass = "ClickOut";
                lbItemInfoID.Text = Request.QueryString["id"];
                // The category list must be bound before BindData, because BindData selects the
                // record's category by value and needs the options to be present already.
                BindList();
                BindData();
                // In add mode there is no saved record to list, so the list tab is hidden.
                if (lbActionInfo.Text == "添加商品详细信息")
                {
                    ViewList.Visible = false;
                    AddNewAdmin.Text = "添加商品详细信息";
                }
                else
                {
                    AddNewAdmin.Text = lbActionInfo.Text;
                }
            }
            // Runs on every request, postbacks included, so the list control always gets the id
            // held in the label; after an insert this is the new id.
            ItemList1.ItemInfoID=Components.StringHelper.getNumFromString(lbItemInfoID.Text);
        }

        /// <summary>
        /// One handler per page instance, shared by the submit and bind methods.
        /// </summary>
        private BLL.ItemInfoHandler itemInfoHandler = new BLL.ItemInfoHandler();

        /// <summary>
        /// 单击提交按钮后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateInputing())
            {
                Models.ItemInfo item = new Models.ItemInfo();
                item.Author = tbAuthor.Text;
                item.CategoryID = Components.StringHelper.getNumFromString(CateList.SelectedValue);
                item.ISBN = tbISBN.Text;
                item.ItemName = tbItemName.Text;
                item.IsRecommanded = CheckBoxIsRecommanded.Checked;
                item.Remarks = tbRemarks.Text;
                item.Version = tbVersion.Text;
                // The three prices go through the same string-to-decimal helper; only the original
                // price is required by ValidateInputing.
                item.OriginalPrice = Components.StringHelper.getDecimalFromString(tbOriginalPrice.Text);
                item.FirstPrice = Components.StringHelper.getDecimalFromString(tbFirstPrice.Text);
                item.SecondPrice = Components.StringHelper.getDecimalFromString(tbSecondPrice.Text);
                item.Publisher = tbPublisher.Text;
                
                string action=lbActionInfo.Text;
                // The mode is read from the label's text, so this literal must match the text that
                // BindData and BindNullData write.
                if (action == "添加商品详细信息")
                {
                    // A non-zero result is taken as the new record's id. Storing it in the label
                    // and rebinding switches the form to edit mode for that record.
                    int result = itemInfoHandler.InsertItemInfo(item);
                    if (result != 0)
                    {
                        lbNotice.Text = "添加商品详细成功，现在可以继续添加新商品详细";
                        btnAddNew.Visible = true;
                        lbItemInfoID.Text = result.ToString();
                        BindData();
                    }
                    else
                        lbNotice.Text = "添加失败";
                }
                else
                {
                    int itemID;
                    // If the label does not hold a number, TryParse leaves itemID at 0.
                    int.TryParse(lbItemInfoID.Text, out itemID);
                    item.ItemInfoID = itemID;
                    int result = itemInfoHandler.UpdateItemInfo(item);
                    // The update counts as successful only when the handler returns the same id
                    // that was sent.
                    if (itemID == result)
                    {
                        lbNotice.Text = "修改成功";
                    }
                    else
                    {
                        // On failure the form is reloaded from the stored record, which drops the
                        // values just entered.
                        BindData();
                        lbNotice.Text = "修改失败，请查找原因";
                    }
                }
            }
            else
                lbNotice.Text = "必须输入书名、原价和分类";
        }
        /// <summary>
        /// 单击取消按钮后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel reloads the stored values, or clears the form in add mode, and drops unsaved
            // edits.
            BindData();
        }
        /// <summary>
        /// 绑定空数据
        /// </summary>
        protected void BindNullData()
        {
            // Clears the page's controls first and then sets the add-mode text, so the label keeps
            // that text after the clear.
            Components.PageHelper.ClearControls(this.Page);
            lbActionInfo.Text = "添加商品详细信息";
        }
        /// <summary>
        /// 绑定ID指向的商品详细数据
        /// </summary>
        protected void BindData()
        {
            string itemID = "";
            // An id already in the label takes precedence over the query string, so a record
            // created by an insert stays loaded on later postbacks.
            if (lbItemInfoID.Text != "")
                itemID = lbItemInfoID.Text;
            else
                itemID = Request.QueryString["id"];
            // The add-mode text is treated like a missing id.
            if (itemID == "添加商品详细信息" || string.IsNullOrEmpty(itemID))
            {
                BindNullData();
                lbActionInfo.Text = "添加商品详细信息";
            }
            else
            {
                int id;
                // Text that is not a number becomes id 0 and is passed to the lookup as 0.
                int.TryParse(itemID, out id);
                Models.ItemInfo item = itemInfoHandler.GetItemInfoByID(id);
                if (item != null)
                {
                    lbActionInfo.Text = "修改商品详细信息";
                    lbItemInfoID.Text = item.ItemInfoID.ToString();
                    tbAuthor.Text = item.Author;
                    CateList.SelectedValue = item.CategoryID.ToString();
                    tbISBN.Text = item.ISBN;
                    tbItemName.Text = item.ItemName;
                    CheckBoxIsRecommanded.Checked = item.IsRecommanded;
                    tbRemarks.Text = item.Remarks;
                    tbVersion.Text = item.Version;
                    tbPublisher.Text = item.Publisher;
                    // Prices that are zero or less are not written back, so their boxes keep
                    // whatever they held before.
                    if (item.FirstPrice > 0)
                        tbFirstPrice.Text = string.Format("{0:0.00}", item.FirstPrice);
                    if (item.SecondPrice > 0)
                        tbSecondPrice.Text = string.Format("{0:0.00}", item.SecondPrice);
                    if (item.OriginalPrice > 0)
                        tbOriginalPrice.Text = string.Format("{0:0.00}", item.OriginalPrice);
                }
                else
                {
                    BindNullData();
                    lbNotice.Text += "请检查商品详细标号是否正确.";
                    // An id that finds no record clears the form and sends the browser to the
                    // error page.
                    Response.Redirect("Error.aspx");
                }
            }
        }
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            // A request without a query string has no id, so the page opens in add mode.
            Response.Redirect("ItemInfoDetail.aspx");
        }
        protected void BindList()
        {
            BLL.CategoryHandler cateHandler = new BLL.CategoryHandler();
            cateHandler.BindToListControl(CateList);
        }
        /// <summary>
        /// 验证输入内容是否符合规范
        /// </summary>
        /// <returns>符合规范则返回true,否则返回false</returns>
        protected bool ValidateInputing()
        {
            // Only presence is checked: a name, a category id of at least 1, and some text for the
            // original price. The price text is not checked for being a number.
            if (string.IsNullOrEmpty(tbItemName.Text)
                || Components.StringHelper.getNumFromString(CateList.SelectedValue) < 1
                || string.IsNullOrEmpty(tbOriginalPrice.Text))
                return false;
            return true;
        }
        protected void ViewList_Click(object sender, EventArgs e)
        {
            PanelAdd.Visible = false;
            AddNewAdmin.CssClass = "ClickOut";
            PanelList.Visible = true;
            ViewList.CssClass = "ClickOn";
        }
        protected void AddNewAdmin_Click(object sender, EventArgs e)
        {
            PanelAdd.Visible = true;
            AddNewAdmin.CssClass = "ClickOn";
            PanelList.Visible = false;
            ViewList.CssClass = "ClickOut";
            // In add mode the tab reloads the page without a query string, so any id is dropped
            // and the form opens empty.
            if (AddNewAdmin.Text == "添加商品详细信息")
            {
                Response.Redirect("ItemInfoDetail.aspx");
            }
        }
    }
}
