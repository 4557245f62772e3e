/*
 * Admin page for editing a category tree. A list box shows the categories, and picking one stores
 * its ID and name in labels and refreshes the DetailsView. The ID label holds "0" to mean root
 * level, which switches the insert notice to root mode. Each successful update, insert or delete
 * rebinds the list box so it matches the stored categories. A delete is cancelled while the
 * category still has children.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BraviRa.BLL;
using BraviRa.Components;
using BraviRa.Models;

namespace BraviRa.Admin
{
    public partial class CateManage : System.Web.UI.Page
    {
        /// <summary>
        /// One handler per page instance; it serves list binding, name lookup and the child check.
        /// </summary>
        CategoryHandler categoryHandler = new CategoryHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds only on the first request, so on postbacks the list keeps its items and the
            // user's selection from view state.
            if (!IsPostBack)
            {
                BindListBox();
            }
        }

        protected void BindListBox()
        {
            categoryHandler.BindToListControl( this.CateList );
        }
        protected void CateList_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            this.lbSeletedID.Text = this.CateList.SelectedValue;
            this.lbNotice.Text = "已选中";
            this.lbSeletedCateName.Text = this.CateList.SelectedItem.Text;
            // Replaces the item text set just above with the name looked up by the numeric ID,
            // HTML-encoded before it is shown in the label.
            lbSeletedCateName.Text = Server.HtmlEncode(categoryHandler.
                GetCateNamebyID(StringHelper.getNumFromString(this.CateList.SelectedValue)));
            // Rebinds the DetailsView so it reflects the newly selected category.
            this.DetailsView1.DataBind();

        }
        protected void DetailsView1_OnModeChanged(object sender, EventArgs e)
        {
            if (this.DetailsView1.CurrentMode == DetailsViewMode.Insert)
            {
                // A nonzero selected ID means the new record goes under that category; "0" means a
                // root category, so the parent name is cleared.
                if (lbSeletedID.Text != "0")
                    lbNotice.Text = "添加子类目";
                else
                {
                    lbNotice.Text = "添加根类目";
                    lbSeletedCateName.Text = "";
                }
            }
        }
        protected void DetailsView1_OnItemUpdated(object sender, DetailsViewUpdatedEventArgs e)
        {
            this.lbNotice.Text = "更新成功";
            BindListBox();
        }
        protected void DetailsView1_OnItemInserted(object sender, DetailsViewInsertedEventArgs e)
        {
            this.lbNotice.Text = "新建成功";
            BindListBox();
        }
        protected void DetailsView1_OnItemDeleting(object sender, DetailsViewDeleteEventArgs e)
        {
            int cateID = StringHelper.getNumFromString(this.lbSeletedID.Text);
            // Cancelling here stops the data source delete, so a parent can't be removed while it
            // still has child categories.
            if (categoryHandler.IfChildExists( cateID ))
            {
                e.Cancel = true;
                this.lbNotice.Text = "该分类下还有子类，请删除所有子类。";
            }
        }
        protected void DetailsView1_OnItemDeleted(object sender, DetailsViewDeletedEventArgs e)
        {
            BindListBox();
            this.lbNotice.Text = "删除成功";
        }

        protected void btnAddRootCate_Click(object sender, EventArgs e)
        {
            // Setting "0" marks the next insert as a root category, the same value the mode-change
            // handler checks.
            this.lbSeletedID.Text = "0";
            this.lbSeletedCateName.Text = "";
            this.lbNotice.Text = "添加根类目";
            DetailsView1.ChangeMode(DetailsViewMode.Insert);
        }
    }
}
