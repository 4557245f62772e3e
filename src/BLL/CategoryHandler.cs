/*
 * Reads and changes the category tree in the Categories table, where each row names its parent
 * through ParentID and top-level rows use ParentID 0. A depth-first walk from a made-up root with
 * ID 0 flattens the tree into a list of copies whose names are indented by depth, and that list
 * feeds the ListBox and DropDownList binders. Lookups, existence checks, adding and deleting all
 * share the one data context held by the instance. A separate walk renders the top three levels as
 * nested HTML links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraviRa.Models;
using System.Text;

namespace BraviRa.BLL
{
    public class CategoryHandler
    {
        /// <summary>
        /// One context per handler instance, so entities loaded by any method are tracked by it and
        /// saved by the next SubmitChanges on it.
        /// </summary>
        BraviRaDataContext db = new BraviRaDataContext();

        public List<Category> BindToList(bool NeedRoot)
        {
            List<Category> list = new List<Category>();
            // The root is built in memory and never saved; its ID 0 matches the ParentID of
            // top-level rows, so the walk starts from them.
            Category rootCate = new Category { CategoryID = 0, CategoryName = "RootCate" };
            list.Add(rootCate);
            GetCateTree(rootCate, list, 0);
            if (NeedRoot)
                return list;
            // Removal is by reference and drops the made-up root at index 0, leaving only real
            // categories.
            list.Remove(rootCate);
            return list;
        }
        //避开根节点
        private void GetCateTree(Category cate, List<Category> list, int level)
        {
            foreach (Category subcate in GetChildCategoryList(cate))
            {
                // A new Category is added instead of the tracked entity, so the indented name
                // never changes the stored row. Because it is added before the recursion, each
                // child lands right after its parent.
                list.Add(new Category { CategoryID = subcate.CategoryID, CategoryName = RenameForList(subcate.CategoryName, level) });
                // This runs one extra query per node just to decide whether to descend.
                if (GetChildCategoryList(subcate).Count() > 0)
                    GetCateTree(subcate, list, level + 1);
            }
        }
        private string RenameForList(string name, int level)
        {
            // Level 0 keeps the name as it is. Level n gets n wide spaces before a "|--" marker.
            // For example, level 2 and "Books" give two wide spaces, then "|--Books".
            string head = "";
            if (level != 0)
                head = "|--";
            for (int i = 0; i < level; i++)
            {
                head = "　" + head;
            }
            name = head + name;
            return name;
        }
        private IQueryable<Category> GetChildCategoryList(Category cate)
        {
            // Rows with an OrderIndex come first, sorted by it, then rows without one. The query
            // is deferred and hits the database each time it is enumerated.
            var catelist = from c in db.Categories
                           where c.ParentID == cate.CategoryID
                           orderby c.OrderIndex.HasValue descending, c.OrderIndex.Value
                           select c;
            return catelist;
        }

        public int AddCategory(BraviRa.Models.Category cate)
        {
            // Names are kept unique, which GetCateByName depends on. A duplicate returns 0 and
            // inserts nothing.
            if (ifSelfExists(cate.CategoryName))
                return 0;
            db.Categories.InsertOnSubmit(cate);
            db.SubmitChanges();
            // SubmitChanges fills in the generated key, so the new ID is read back from the same
            // object.
            return cate.CategoryID;
        }
        /// <summary>
        /// Returns 0 when the category has children or no category has the ID.
        /// </summary>
        public int DelCategory(int id)
        {
            Category cate = GetCateByID(id);
            // GetCateByID never returns null, so the existence check is what stops a placeholder
            // from being deleted.
            if (IfChildExists(id) || !ifSelfExists(id))
                return 0;
            db.Categories.DeleteOnSubmit(cate);
            db.SubmitChanges();
            return id;
        }


        public IQueryable<string> GetCateNameListByID(int parentID)
        {
            // Sorted by OrderIndex alone, without putting rows that have a value first, so the
            // order can differ from the tree list.
            var names = from c in db.Categories
                        where c.ParentID == parentID
                        orderby c.OrderIndex
                        select c.CategoryName;
            return names;
        }
        /// <summary>
        /// A name that is not found returns 0.
        /// </summary>
        public int GetCateIDbyName(string cateName)
        {
            Category cate = GetCateByName(cateName);
            return cate == null ? 0 : cate.CategoryID;
        }
        public string GetCateNamebyID(int id)
        {
            // A missing ID gives the placeholder from GetCateByID, whose name is never set.
            return GetCateByID(id).CategoryName;
        }

        public Category GetCateByName(string cateName)
        {
            Category cate;
            // FirstOrDefault returns null when no row matches, unlike GetCateByID.
            cate = db.Categories.Where(c => c.CategoryName == cateName).FirstOrDefault();
            return cate;
        }
        public Category GetCateByID(int id)
        {
            Category cate;
            // SingleOrDefault throws if more than one row has the ID.
            cate = (from c in db.Categories
                    where c.CategoryID == id
                    select c).SingleOrDefault();
            if (cate == null)
                return new Category { CategoryID = 0 };
            return cate;
        }
        public bool IfChildExists(int id)
        {
            var cate = from c in db.Categories
                       where c.ParentID == id
                       select c;
            if (cate.Count() > 0)
                return true;
            return false;
        }
        public bool ifSelfExists(int id)
        {
            var cate = from c in db.Categories
                       where c.CategoryID == id
                       select c;
            if (cate.Count() > 0)
                return true;
            return false;
        }

        public bool ifSelfExists(string name)
        {
            var cate = from c in db.Categories
                       where c.CategoryName == name
                       select c;
            if (cate.Count() > 0)
                return true;
            return false;
        }

        public void BindToListControl(System.Web.UI.WebControls.ListBox listBox)
        {
            // The list is bound without the root, so only real categories can be chosen.
            listBox.DataSource = BindToList(false);
            listBox.DataTextField = "CategoryName";
            listBox.DataValueField = "CategoryID";

            listBox.DataBind();
            // Rows is set only when there are items, because a ListBox rejects a Rows value of
            // zero. With items, every entry shows without scrolling.
            if (listBox.Items.Count > 0)
                listBox.Rows = listBox.Items.Count;
        }
        public void BindToListControl(System.Web.UI.WebControls.DropDownList dropDownList)
        {
            // The root stays as the first entry, so ID 0 can be picked, for example as the parent
            // of a new top-level category.
            dropDownList.DataSource = BindToList(true);
            dropDownList.DataTextField = "CategoryName";
            dropDownList.DataValueField = "CategoryID";

            dropDownList.DataBind();
        }

        public string GetIxletorCateListHTML()
        {
            return GetHTMLCateTree(0);
        }
        /// <summary>
        /// Renders at most three levels below the root. Deeper categories are left out. Names are
        /// HTML-encoded.
        /// </summary>
        private string GetHTMLCateTree(int rootCategoryID)
        {
            StringBuilder sb = new StringBuilder();
            Category cate = GetCateByID(rootCategoryID);
            if (cate == null) return sb.ToString();
            IQueryable<Category> catelist = GetChildCategoryList(cate);
            foreach (var subcate in catelist)
            {
                // The category ID is an integer and goes into the link as it is. Only the names
                // are HTML-encoded.
                sb.Append("<div class=\"Module\"><div class=\"BoxHead\"><div class=\"IconMini CategoryTitle\"><a href=\"list.aspx?id=" + subcate.CategoryID.ToString() + "\">\r\n                                " + HttpUtility.HtmlEncode(subcate.CategoryName) + "</a></div></div><div class=\"BoxBody RedBorder\">");
                sb.Append("<ul>");

                var subsubcatelist = GetChildCategoryList(subcate);
                foreach (var subsubcate in subsubcatelist)
                {
                    sb.Append("<li><a href=\"list.aspx?id=" + subsubcate.CategoryID.ToString() + "\">" + HttpUtility.HtmlEncode(subsubcate.CategoryName) + "</a>");

                    // An empty inner list is still written for a second-level item that has no
                    // children.
                    sb.Append("<ul>");
                    var subsubsubcatelist = GetChildCategoryList(subsubcate);
                    foreach (var subsubsubcate in subsubsubcatelist)
                    {
                        sb.Append("<li><a href=\"list.aspx?id=" + subsubsubcate.CategoryID.ToString() + "\">" + HttpUtility.HtmlEncode(subsubsubcate.CategoryName) + "</a></li>");
                    }
                    sb.Append("</ul>");

                    sb.Append("</li>");
                }
                sb.Append("</ul>");
                sb.Append("</div></div>");
            }
            return sb.ToString();
        }


    }
}
