/*
 * Shows a list of items filtered by a category ID and a search keyword, both taken from the query
 * string. On first load it fills the category-name and keyword labels. It then binds the search
 * results and their count to the list view. A paging change rebinds with the same arguments.
 */
namespace BraviRa.Ixletor
{
    using System;
    using System.Web.UI;
    using BraviRa.BLL;
    using BraviRa.Components;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 按分类及关键词显示物品列表。
    /// </summary>
    public partial class List : Page
    {
        // 需要查找的栏目id，0为所有栏目
        public int CategoryID
        {
            get { return StringHelper.getNumFromString(Request.QueryString["id"]); }
        }

        // 搜索关键词
        public string SearchQuery
        {
            get
            {
                // A missing search parameter becomes an empty string, so callers can compare
                // against "" without null checks.
                if (Request.QueryString["search"] != null)
                    return Request.QueryString["search"].Trim();
                return "";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // 显示相应栏目的描述信息
                BindNoticeInfo(CategoryID);
                // 绑定物品的数据
                BindItemsData(CategoryID, SearchQuery, 0, 0);
            }
        }

        // 显示相应栏目的描述信息
        protected void BindNoticeInfo(int categoryID)
        {
            // 如果传入的栏目id大于0即查单个栏目
            if (categoryID > 0)
            {
                // Only a positive ID is looked up. For 0 or less, the category label keeps
                // whatever text the markup gives it.
                CategoryHandler ch = new CategoryHandler();
                var category = ch.GetCateByID(categoryID);

                if (category.CategoryName != null)
                {
                    // HtmlEncode stops markup in category names and keywords from being rendered
                    // as HTML.
                    lbCategoryName.Text = Server.HtmlEncode(category.CategoryName);
                }
                else
                {
                    lbCategoryName.Text = "所有类别";
                }
            }
            // 如果有搜索就显示搜索的关键词
            if (SearchQuery != "")
                lbSearchQuery.Text = Server.HtmlEncode(SearchQuery);
        }

        // 绑定物品列表
        protected void BindItemsData(int categoryID, string searchQuery, int skip, int take)
        {
            ItemInfoHandler iih = new ItemInfoHandler();
            
            int count;
            //物品按分类及关键词列表
            ListView1.DataSource = iih.Search(categoryID, searchQuery, skip, take, out count).ToList();
            ListView1.DataBind();

            // count comes from Search's out parameter and is filled only after Search runs, so it
            // is read after binding.
            lbItemInfoNumber.Text = count.ToString();
        }

        protected void ListView1_OnPagePropertiesChanged(object sender, EventArgs e)
        {
            // The list is rebound when the pager changes pages. skip and take stay 0 here, as on
            // first load, and how Search treats them is decided inside Search.
            BindItemsData(CategoryID, SearchQuery, 0, 0);
        }
    }
}
