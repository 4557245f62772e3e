/*
 * An admin page walks through a three-step wizard to list a second-hand item for a user. The
 * chosen user ID and item description ID live in two hidden fields, hfUserID and hfItemInfoID, so
 * they survive postbacks. Searching, picking a match, or creating a new book or general
 * description all write hfItemInfoID and then call BindNoticeInform, which enables the final add
 * button once both IDs are set. btnAddItem_Click builds the item from those IDs and prices it by
 * description type; the rollback button reads the new ID back from its label to delete it.
 * PrepareForProcess clears the description so another item can be added for the same user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using BraviRa.Components;
using BraviRa.BLL;
using BraviRa.Models;

namespace BraviRa.Admin
{
    public class ProcessAddItem : System.Web.UI.Page
    {
        protected Label lbUserInfo;
        protected Label lbItemInfo;
        protected Wizard Wizard1;
        protected WizardStep WizardStep1;
        protected global::BraviRa.Admin.UserControl.QuickAddandSelectUser QuickAddandSelectUser1;
        protected WizardStep WizardStep2;
        protected LinkButton LinkButtonAddBook;
        protected LinkButton LinkButtonAddItem;
        protected Panel PanelAddBook;
        protected Label lbNoticeItemInfo;
        protected TextBox tbSearch;
        protected Button btnSearch;
        protected RadioButtonList rblSearchItemInfoList;
        protected Panel PanelBookInfo;
        protected TextBox tbBookName;
        protected DropDownList CateBookList;
        protected TextBox tbISBN;
        protected TextBox tbPublisher;
        protected TextBox tbVersion;
        protected TextBox tbAuthor;
        protected TextBox tbBookOriginalPrice;
        protected TextBox tbBookInfoRemark;
        protected Button btnAddBookInfo;
        protected Panel PanelItemInfo;
        protected TextBox tbItemName;
        protected DropDownList CateItemList;
        protected TextBox tbImageURL;
        protected TextBox tbItemOriginalPrice;
        protected TextBox tbItemInfoRemark;
        protected Button btnAddItemInfo;
        protected WizardStep WizardStep3;
        protected TextBox tbItemRemarks;
        protected Button btnAddItem;
        protected Panel panelFinishNotice;
        protected Label lbNewItemID;
        protected Button btnRollBack;
        protected Button btnReAdd;
        protected HiddenField hfItemInfoID;
        protected HiddenField hfUserID;

        /// <summary>
        /// These handlers are fields of the page instance, which ASP.NET creates anew for each
        /// request, so they hold nothing between postbacks.
        /// </summary>
        ItemInfoHandler itemInfoHandler = new ItemInfoHandler();
        ItemHandler itemHandler = new ItemHandler();
        CategoryHandler categoryHandler = new CategoryHandler();
        /// <summary>
        /// A separate handler binds each of the two category lists.
        /// </summary>
        CategoryHandler categoryHandler2 = new CategoryHandler();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request stops postbacks from resetting the selected
            // categories. The book panel starts as the active tab.
            if (!IsPostBack)
            {
                categoryHandler.BindToListControl(CateBookList);
                categoryHandler2.BindToListControl(CateItemList);
                this.PanelItemInfo.Visible = false;
                this.PanelAddBook.Visible = true;
                this.LinkButtonAddBook.CssClass = "ClickOn";
                this.LinkButtonAddItem.CssClass = "ClickOut";
            }
        }

        /// <summary>
        /// 通知用户信息和书籍信息是否已选中
        /// 如果都选择，则允许执行添加Item
        /// </summary>
        protected void BindNoticeInform()
        {
            // Enables the final add button once both a seller and a description are chosen. It
            // never disables it here; btnAddItem_Click does that after success, and
            // PrepareForProcess when the selection is cleared.
            bool userIsSelected = false, itemInfoIsSeledted = false;

            //检查用户是否被选中
            if (StringHelper.getNumFromString(hfUserID.Value) > 0)
            {
                userIsSelected = true;
            }
            else
            {
                // A parsed user ID of zero or less counts as no user, and the wizard returns to
                // the user step.
                this.Wizard1.ActiveStepIndex = 0;
            }

            //检查商品是否被选定
            if (!String.IsNullOrEmpty(hfItemInfoID.Value))
            {
                // Only emptiness is tested here. The description is loaded again so lbItemInfo
                // shows the current choice.
                int itemInfoID = StringHelper.getNumFromString(hfItemInfoID.Value);
                ItemInfo ii = itemInfoHandler.GetItemInfoByID(itemInfoID);

                //回绑
                this.lbItemInfo.Text = GetItemInfoString(ii);

                itemInfoIsSeledted = true;
            }

            //如果两者都选定
            if (userIsSelected && itemInfoIsSeledted)
                this.btnAddItem.Enabled = true;
        }

        /// <summary>
        /// 返回itemInfo相关的字符串
        /// 由于代码重复比较多
        /// 多处调用该方法
        /// </summary>
        protected string GetItemInfoString(ItemInfo itemInfo)
        {
            // Name and ISBN are HTML-encoded because the result is placed as markup inside span
            // tags, both in lbItemInfo and as radio-list item text. The price uses the "c"
            // currency format of the current culture.
            string display = "商品名：<span class=\"KeyWord\">" + HttpUtility.HtmlEncode(itemInfo.ItemName) + "</span>" +
                     "，ISBN：<span class=\"KeyWord\">" + HttpUtility.HtmlEncode(itemInfo.ISBN) + "</span>" +
                     "，原价：<span class=\"KeyWord\">" + string.Format("{0:c}", itemInfo.OriginalPrice) + "</span>";
            return display;
        }

        #region 浏览所有ItemInfo
        /// <summary>
        /// 搜索框改变，查找相关的商品
        /// </summary>
        protected void tbSearch_TextChanged(object sender, EventArgs e)
        {
            //不管搜索框是否为空都进行查询
            ItemInfoSearch();
        }

        /// <summary>
        /// 点击查询按钮后，查找相关商品
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ItemInfoSearch();
        }

        /// <summary>
        /// What happens depends on the number of matches: none unlocks the book form, exactly one
        /// is selected at once, and more than one is listed for the admin to choose from.
        /// </summary>
        protected void ItemInfoSearch()
        {
            string queryString = this.tbSearch.Text.Trim();

            //避免输入为空，所有管理都会通过
            //数据库刷新空白的查询无意义
            if (queryString.Length > 0)
            {
                // Clearing first keeps matches from an earlier search out of the list, even when
                // this search finds one or none.
                rblSearchItemInfoList.Items.Clear();
                var itemInfoList = itemInfoHandler.GetItemInfoListBySearch(queryString);
                var itemCount = itemInfoList.Count();

                //0个，提示用户添加
                if (itemCount == 0)
                {
                    // With no match, the book panel is cleared and made editable so a new book
                    // description can be entered. Any earlier hfItemInfoID value is left as it
                    // was.
                    this.PanelBookInfo.Enabled = true;
                    PageHelper.ClearControls(this.PanelBookInfo);
                    lbNoticeItemInfo.Text = "没有找到相关信息，请添加。";
                }

                //1个，绑定到PanelBookInfo
                if (itemCount == 1)
                {
                    // A single match skips the list and is bound directly, which also sets
                    // hfItemInfoID.
                    ItemInfo ii = itemInfoList.First();
                    BindItemInfoPanel(ii);
                }

                //2个以上，列出来让用户点击，再由Changed触发bind
                if (itemCount > 1)
                {
                    // The list value is the description ID and the text is the encoded summary.
                    // Choosing an entry fires rblSearchItemInfoList_Changed, which binds it.
                    this.rblSearchItemInfoList.DataSource = itemInfoList.Select(i => new
                    {
                        id = i.ItemInfoID,
                        content = GetItemInfoString(i)
                    });

                    rblSearchItemInfoList.DataTextField = "content";
                    rblSearchItemInfoList.DataValueField = "id";
                    rblSearchItemInfoList.DataBind();

                }

            }
            else
                PrepareForProcess();
        }

        /// <summary>
        /// 复选框选择Item后，点击则绑定到详细框中
        /// </summary>
        protected void rblSearchItemInfoList_Changed(object sender, EventArgs e)
        {
            // A value that parses to zero or less is ignored and leaves the current selection as
            // it is.
            int itemInfoID = StringHelper.getNumFromString(rblSearchItemInfoList.SelectedValue);
            if (itemInfoID > 0)
            {
                this.BindItemInfoPanel(itemInfoID);
            }
        }

        /// <summary>
        /// 点击ItemInfoID调用此方法
        /// 通过方法重载，这里是ID的重载
        /// </summary>
        protected void BindItemInfoPanel(int itemInfoID)
        {
            ItemInfo ii = itemInfoHandler.GetItemInfoByID(itemInfoID);

            // An ID with no matching record leaves the panel and hidden field unchanged.
            if (ii != null)
            {
                BindItemInfoPanel(ii);
            }
        }

        /// <summary>
        /// 输入Search，查询到项目后，点击，到面板
        /// </summary>
        protected void BindItemInfoPanel(ItemInfo itemInfo)
        {
            // General item descriptions are also shown in the book fields. The panel is then
            // disabled so the fields show the chosen record and can't be edited as input.
            this.tbAuthor.Text = itemInfo.Author;
            this.tbISBN.Text = itemInfo.ISBN;
            this.tbBookName.Text = itemInfo.ItemName;
            this.tbBookOriginalPrice.Text = itemInfo.OriginalPrice.ToString();
            this.tbPublisher.Text = itemInfo.Publisher;
            this.tbVersion.Text = itemInfo.Version;
            this.CateBookList.SelectedValue = itemInfo.CategoryID.ToString();
            this.PanelBookInfo.Enabled = false;

            //把itemInfoID写到隐藏域中
            //为了方便第三步的逻辑直接从字段中取值
            hfItemInfoID.Value = itemInfo.ItemInfoID.ToString();

            this.lbNoticeItemInfo.Text = "商品信息已选择";

            // hfItemInfoID must be written before this call, because BindNoticeInform reads it to
            // decide whether to enable the add button.
            BindNoticeInform();
        }
        #endregion

        /// <summary>
        /// 点击添加商品
        /// 规格是，如果Add旧商品，还需要User，用于确定Author
        /// 但是无需PO，可以后续审核
        /// 新的Item目前需要填写商品信息，这是兼容两种类型的做法
        /// </summary>
        protected void btnAddItemInfo_Click(object sender, EventArgs e)
        {
            // Builds a general-goods description from the item panel. No author, publisher or
            // version is set.
            ItemInfo ii = new ItemInfo();
            ii.ItemName = this.tbItemName.Text;
            ii.CategoryID = StringHelper.getNumFromString(CateItemList.SelectedValue);
            ii.Type = (int)ItemInfoType.SecondItem;
            ii.Remarks = this.tbItemInfoRemark.Text;
            ii.ImageURL = this.tbImageURL.Text;
            ii.OriginalPrice = StringHelper.getDecimalFromString(tbItemOriginalPrice.Text);
            //都填写统一字段
            ii.ISBN = "SecondHand Item";
            // First and second prices both copy the original price, so a general item entered at
            // 30 gets 30 for all three.
            ii.FirstPrice = ii.OriginalPrice;
            ii.SecondPrice = ii.OriginalPrice;

            AddItemInfo(ii);

        }

        /// <summary>
        /// Builds a book description from the book panel. FirstPrice, SecondPrice and ImageURL are
        /// left at their defaults.
        /// </summary>
        protected void btnAddBookInfo_Click(object sender, EventArgs e)
        {
            ItemInfo ii = new ItemInfo();
            ii.ItemName = this.tbBookName.Text;
            ii.CategoryID = StringHelper.getNumFromString(CateBookList.SelectedValue);
            ii.OriginalPrice = StringHelper.getDecimalFromString(tbBookOriginalPrice.Text);
            ii.Type = (int)ItemInfoType.SecondBook;
            ii.Remarks = this.tbBookInfoRemark.Text;
            ii.Author = this.tbAuthor.Text;
            ii.Publisher = this.tbPublisher.Text;
            ii.ISBN = this.tbISBN.Text;
            ii.Version = this.tbVersion.Text;

            AddItemInfo(ii);

        }

        /// <summary>
        /// 书籍信息和商品信息公共的处理辑
        /// </summary>
        protected void AddItemInfo(ItemInfo itemInfo)
        {
            // The insert returns the new ID, and only a positive value counts as success.
            int itemInfoID = itemInfoHandler.InsertItemInfo(itemInfo);

            //新添加成功的处理
            if (itemInfoID > 0)
            {
                // On success the book form is locked, the same as after picking an existing
                // record.
                this.PanelBookInfo.Enabled = false;

                //写入隐藏域，全局使用
                hfItemInfoID.Value = itemInfoID.ToString();

                this.lbNoticeItemInfo.Text = "新的商品信息已经添加，并被选中。";
            }
            else
                this.lbNoticeItemInfo.Text = "出错。请确定必填项。";

            // This runs even when the insert fails. An ID chosen earlier is still in hfItemInfoID,
            // so the add button can still be enabled.
            BindNoticeInform();
        }
        //新添加的完成

        /// <summary>
        /// 最后一步，添加旧书，确认后自动添加
        /// </summary>
        protected void btnAddItem_Click(object sender, EventArgs e)
        {
            // Both IDs come from the hidden fields, parsed the same way as in BindNoticeInform.
            Item item = new Item();

            //User
            item.UserID = StringHelper.getNumFromString(hfUserID.Value);

            //ItemInfo
            item.ItemInfoID = StringHelper.getNumFromString(hfItemInfoID.Value);

            item.Remarks = this.tbItemRemarks.Text;

            //新添加书籍和商品有不同的默认方式
            ItemInfo ii = itemInfoHandler.GetItemInfoByID(item.ItemInfoID);

            // Books are priced from the original price times rates from system settings. For
            // example, with rates of 0.5 and 0.3, a book at 40 gets a price of 20 and a cost of
            // 12.
            if (ii.Type == (int)ItemInfoType.SecondBook)
            {
                item.Price = SysInfoHandler.GetDefaultSecondPriceRate() * ii.OriginalPrice;
                item.CostPrice = SysInfoHandler.GetDefaultPaidBackPriceRate() * ii.OriginalPrice;
            }
            else
            {
                //次品的默认价格是写在书中的
                item.Price = ii.OriginalPrice;
                // General goods use their original price unchanged for both sale price and cost.
                item.CostPrice = ii.OriginalPrice;
            }

            ItemHandler ih = new ItemHandler();
            int newItemID = ih.InsertItem(item);

            //新添加成功的处理
            if (newItemID > 0)
            {
                // The label that shows the new ID is also where btnRollBack_Click reads it back.
                // It must stay numeric for a rollback to work.
                this.lbNewItemID.Text = newItemID.ToString();
                this.panelFinishNotice.Visible = true;
                this.btnRollBack.Enabled = true;

                // Disabling the button stops a second click from inserting the same item again.
                // PrepareForProcess keeps it disabled until a new description is chosen.
                this.btnAddItem.Enabled = false;
            }
            else
            {
                this.lbNewItemID.Text = "出错";
                this.btnRollBack.Enabled = false;
            }
        }
        //最后一步处理完毕

        protected void btnRollBack_Click(object sender, EventArgs e)
        {
            // The ID is read from the label that shows the new item. After a failed insert it
            // holds non-numeric text, and btnAddItem_Click disables this button.
            Item item = itemHandler.GetItemEntityByID(StringHelper.getNumFromString(this.lbNewItemID.Text));
            // The item is loaded first because its ItemInfo is needed after the delete to decide
            // whether to remove the description too.
            itemHandler.DeleteItem(item, true);

            //如果是新添加的商品的，还需要删除自己，开放有可能出现错误
            if (item.ItemInfo.Type == (int)ItemInfoType.SecondItem)
            {
                itemInfoHandler.DelItemInfoByID(item.ItemInfoID);
            }

            // After rollback the wizard goes back to choosing a description. The user selection is
            // kept.
            PrepareForProcess();
        }

        protected void btnReAdd_Click(object sender, EventArgs e)
        {
            PrepareForProcess();
        }

        /// <summary>
        /// 准备添加多个Item
        /// </summary>
        protected void PrepareForProcess()
        {
            // Index 1 is the description step. hfUserID is not cleared, so several items can be
            // added for the same user in a row.
            this.Wizard1.ActiveStepIndex = 1;

            //清空域
            this.hfItemInfoID.Value = "";
            this.lbItemInfo.Text = "";
            // The add button stays off until BindNoticeInform sees a new description.
            this.btnAddItem.Enabled = false;

            //删除通知信息
            this.panelFinishNotice.Visible = false;

            //搜索框清空
            this.tbSearch.Text = "";

            this.lbNoticeItemInfo.Text = "重新选择";
        }

        #region Link按钮切换书籍
        /// <summary>
        /// The tabs switch which form panel is shown. The "ClickOn" and "ClickOut" CSS classes mark
        /// the active tab, as in the first-load state in Page_Load.
        /// </summary>
        protected void LinkButtonAddBook_Click(object sender, EventArgs e)
        {
            this.PanelItemInfo.Visible = false;
            this.PanelAddBook.Visible = true;
            this.LinkButtonAddBook.CssClass = "ClickOn";
            this.LinkButtonAddItem.CssClass = "ClickOut";
        }

        /// <summary>
        /// Shows the general goods form and marks its tab active.
        /// </summary>
        protected void LinkButtonAddItem_Click(object sender, EventArgs e)
        {
            this.PanelItemInfo.Visible = true;
            this.PanelAddBook.Visible = false;
            this.LinkButtonAddBook.CssClass = "ClickOut";
            this.LinkButtonAddItem.CssClass = "ClickOn";
        }
        #endregion

    }
}
