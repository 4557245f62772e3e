/*
 * Looks up, searches, validates, prices, inserts, updates and deletes book records and counts
 * their copies, all through one shared data context. The lookups by ISBN and by ID are reused by
 * the ID, name, insert, update and delete methods, so every change is made on entities tracked by
 * that same context before SubmitChanges writes them. List methods return deferred queries that
 * run only when enumerated, still on that context. Methods signal "not found" or "rejected" with
 * 0, an empty string or null rather than throwing.
 */
using System;
using System.Linq;
using System.Web;
using BraviRa.Models;
using System.Data.Linq.SqlClient;

namespace BraviRa.BLL
{
    /// <summary>
    /// 书籍信息处理工具
    /// </summary>
    public class ItemInfoHandler
    {
        /// <summary>
        /// One context per handler instance; every query, insert and delete in this class shares
        /// it, so entities fetched here are tracked and later SubmitChanges calls persist edits
        /// made to them.
        /// </summary>
        BraviRaDataContext db = new BraviRaDataContext();
        
        /// <summary>
        /// 输入书籍信息，返回在售数量
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <returns></returns>
        public int GetOnSaleItemsQuantity(ItemInfo itemInfo)
        {
            // Counts over the entity's own Items association rather than issuing a fresh query by
            // ID, so the record must come from a live context.
            int quantity = itemInfo.Items.Where(i => i.Status == (int)ItemStatusEnum.OnSale).Count();
            return quantity;
        }

        /// <summary>
        /// 输入书籍ID，返回在售数量
        /// </summary>
        /// <param name="itemInfoID"></param>
        /// <returns></returns>
        public int GetOnSaleItemsQuantity(int itemInfoID)
        {
            // Unlike the overload above, this builds one count query from the ID alone and needs
            // no loaded entity; an unknown ID simply gives 0.
            int quantity = db.Items.Where(i => (i.ItemInfoID == itemInfoID) && (i.Status == (int)ItemStatusEnum.OnSale)).Count();
            return quantity;
        }

        /// <summary>
        /// 通过二手书分类获取二手书信息列表
        /// </summary>
        /// <param name="cateID"></param>
        /// <returns></returns>
        public IQueryable<ItemInfo> GetItemInfoListByCateID(int cateID)
        {
            // Newest records come first because a higher ID is treated as more recent; the query
            // is deferred until enumerated.
            var itemInfo = from i in db.ItemInfos where i.CategoryID == cateID orderby i.ItemInfoID descending select i;
            return itemInfo;
        }

        /// <summary>
        /// 通过查询关键词获取二手书信息列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public IQueryable<ItemInfo> GetItemInfoListBySearch(string query)
        {
            // A record matches if the text appears in any of five fields, including the ID
            // rendered as text, so searching "12" also matches ID 112 or 312.
            var items = from i in db.ItemInfos where i.Publisher.Contains(query) || i.ItemName.Contains(query) || i.ItemInfoID.ToString().Contains(query)||i.ISBN.Contains(query)||i.Author.Contains(query)  select i;
            return items;
        }

        /// <summary>
        /// 通过ISBN查找书籍ID，返回0表示没找到书籍
        /// </summary>
        /// <param name="isbn"></param>
        /// <returns></returns>
        public int GetItemInfoIDByISBN(string isbn)
        {
            // 0 is the not-found sentinel, so callers must not treat it as a real ID.
            ItemInfo itemInfo = GetItemInfoByISBN(isbn);
            if (itemInfo != null)
                return itemInfo.ItemInfoID;
            return 0;
        }

        /// <summary>
        /// 通过ISBN获取书籍信息
        /// </summary>
        /// <param name="isbn"></param>
        /// <returns></returns>
        public ItemInfo GetItemInfoByISBN(string isbn)
        {
            // SingleOrDefault gives null when no record has this ISBN and throws if more than one
            // does, so ISBNs are expected to be unique.
            ItemInfo itemInfo = db.ItemInfos.Where(i => i.ISBN == isbn).SingleOrDefault();
            return itemInfo;
        }

        /// <summary>
        ///  根据ID获取书籍数据
        /// </summary>
        /// <param name="itemInfoID"></param>
        /// <returns></returns>
        public ItemInfo GetItemInfoByID(int itemInfoID)
        {
            // Same null-or-single behaviour as the ISBN lookup, keyed on the ID.
            ItemInfo itemInfo = db.ItemInfos.Where(i => i.ItemInfoID == itemInfoID).SingleOrDefault();
            return itemInfo;
        }


        /// <summary>
        /// 检查二手书是否符合规定
        /// </summary>
        /// <returns></returns>
        public bool CheckItemInfoLegel(ItemInfo itemInfo)
        {
            // All four conditions must hold; a null name or ISBN throws instead of returning
            // false.
            if (itemInfo.OriginalPrice > 0 && itemInfo.ItemName.Length > 0 && itemInfo.CategoryID > 0 && itemInfo.ISBN.Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 插入二手书信息
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <returns></returns>
        public int InsertItemInfo(ItemInfo itemInfo)
        {
            if (CheckItemInfoLegel(itemInfo))
            {
                // A zero price counts as unset and is derived from the original price; if the
                // configured rate were 0.5, an original price of 40 would give 20.
                if (itemInfo.FirstPrice == 0)
                    itemInfo.FirstPrice = GetItemInfoFirstPrice(itemInfo.OriginalPrice);
                if (itemInfo.SecondPrice == 0)
                    itemInfo.SecondPrice = GetItemInfoSecondPrice(itemInfo.OriginalPrice);

                // The record is queued and written immediately; after SubmitChanges the
                // database-generated ID is available on the entity and is returned.
                db.ItemInfos.InsertOnSubmit(itemInfo);
                db.SubmitChanges();
                return itemInfo.ItemInfoID;
            }
            // Records that fail validation are not written and yield 0.
            return 0;
        }

        /// <summary>
        /// 获取一手价
        /// </summary>
        /// <param name="originalPrice"></param>
        /// <returns></returns>
        public decimal GetItemInfoFirstPrice(decimal originalPrice)
        {
            // The rate is read from the system settings on each call, so changing it affects only
            // records priced afterwards.
            return originalPrice * SysInfoHandler.GetDefaultFirstPriceRate();
        }

        /// <summary>
        /// 获取二手价
        /// </summary>
        /// <param name="originalPrice"></param>
        /// <returns></returns>
        public decimal GetItemInfoSecondPrice(decimal originalPrice)
        {
            return originalPrice * SysInfoHandler.GetDefaultSecondPriceRate();
        }

        /// <summary>
        /// 更新二手书信息，成功返回正数ID，失败返回0
        /// </summary>
        /// <param name="updatedItemInfo"></param>
        /// <returns></returns>
        public int UpdateItemInfo(ItemInfo updatedItemInfo)
        {
            // Loading through the shared context makes the fetched entity tracked, so copying
            // fields onto it and calling SubmitChanges updates the stored row.
            ItemInfo itemInfo = GetItemInfoByID(updatedItemInfo.ItemInfoID);
            if (itemInfo == null)
                return 0;
            // Only the fields listed here are overwritten; Type, Items and any other unlisted data
            // keep their stored values.
            itemInfo.Author = updatedItemInfo.Author;
            itemInfo.CategoryID = updatedItemInfo.CategoryID;
            itemInfo.FirstPrice = updatedItemInfo.FirstPrice;
            itemInfo.ISBN = updatedItemInfo.ISBN;
            itemInfo.IsRecommanded = updatedItemInfo.IsRecommanded;
            itemInfo.ItemName = updatedItemInfo.ItemName;
            itemInfo.OriginalPrice = updatedItemInfo.OriginalPrice;
            itemInfo.Publisher = updatedItemInfo.Publisher;
            itemInfo.Remarks = updatedItemInfo.Remarks;
            itemInfo.SecondPrice = updatedItemInfo.SecondPrice;
            itemInfo.Version = updatedItemInfo.Version;
            itemInfo.VoteScore = updatedItemInfo.VoteScore;
            db.SubmitChanges();
            return itemInfo.ItemInfoID;
        }

        /// <summary>
        /// 删除二手书，通过ID
        /// </summary>
        /// <param name="itemInfoID"></param>
        /// <returns></returns>
        public int DelItemInfoByID(int itemInfoID)
        {
            try
            {
                ItemInfo itemInfo = GetItemInfoByID(itemInfoID);//.singleordefault可以在抛出null错误后自动变为catch
                // Deletion is allowed only when no copies of any status reference the record.
                if (itemInfo.Items.Count() == 0)
                {
                    db.ItemInfos.DeleteOnSubmit(itemInfo);
                    db.SubmitChanges();
                    return itemInfo.ItemInfoID;
                }
                else return 0;
            }
            catch { return 0; }
        }


        /// <summary>
        /// 检查是否还有存在书籍个体，输入书籍ID
        /// </summary>
        /// <param name="itemInfoID"></param>
        /// <returns></returns>
        public bool CheckIfHaveItems(int itemInfoID)
        {
            // Delegates to the ID count, which includes copies of every status.
            if (GetItemsCount(itemInfoID) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 获取书籍持有者个数
        /// </summary>
        /// <param name="itemInfoID"></param>
        /// <returns></returns>
        public int GetItemsCount(int itemInfoID)
        {
            // Counts all copies whatever their status, unlike GetOnSaleItemsQuantity.
            int itemsCount = db.ItemInfos.Where(i => i.ItemInfoID == itemInfoID).SelectMany(i => i.Items).Count();
            return itemsCount;
        }

        /// <summary>
        /// 通过ISBN获取持有者数量
        /// </summary>
        /// <param name="ISBN"></param>
        /// <returns></returns>
        public int GetItemsCount(string ISBN)//by ISBN
        {
            // If several records share the ISBN their copies are summed; an unknown ISBN gives 0.
            int itemsCount = db.ItemInfos.Where(i => i.ISBN == ISBN).SelectMany(i => i.Items).Count();
            return itemsCount;
        }

        /// <summary>
        /// 输入ID，获取书名
        /// </summary>
        /// <param name="itemInfoId"></param>
        /// <returns></returns>
        public string GetItemInfoNameByID(int itemInfoId)
        {
            // An unknown ID yields an empty string, not null.
            ItemInfo itemInfo = GetItemInfoByID(itemInfoId);
            if (itemInfo != null)
                return itemInfo.ItemName;
            else
                return "";
        }

        /// <summary>
        /// 根据二手书ID返回属于的分类名称
        /// </summary>
        /// <param name="itemInfoID"></param>
        /// <returns></returns>
        public string GetCategoryNameByItemInfoID(int itemInfoID)
        {
            // Projects only the category name, so null is returned when the ID does not exist.
            var itemInfo = from i in db.ItemInfos where i.ItemInfoID == itemInfoID select i.Category.CategoryName;
            return itemInfo.SingleOrDefault();
        }

        /// <summary>
        /// 获取推荐二手书列表
        /// </summary>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public IQueryable<ItemInfoInIxletorModel> GetRecommandList(int skip, int take)
        {
            // Only recommended records with at least one copy qualify, ordered by db.NEWID(), so
            // each execution reshuffles and successive skip/take pages come from different
            // orderings.
            var result = from i in db.ItemInfos where i.IsRecommanded == true && i.Items.Count>0 orderby db.NEWID() select new ItemInfoInIxletorModel()
                         {
                             // Quantity counts all copies of the record, not only those on sale,
                             // and the shown price is the second-hand price.
                             CategoryID = i.CategoryID,
                             CategoryName = i.Category.CategoryName,
                             DiscountedPrice = i.SecondPrice,
                             ItemInfoID = i.ItemInfoID,
                             ItemInfoName = i.ItemName,
                             Quantity = i.Items.Count()
                         };
            return result.Skip(skip).Take(take);
        }

        /// <summary>
        /// 获取最新上架二手书
        /// </summary>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public IQueryable<ItemInfoInIxletorModel> GetNewOnsaleList(int skip, int take)
        {
            // Includes records with no copies; newest by ID first.
            var result = from i in db.ItemInfos orderby i.ItemInfoID descending select new ItemInfoInIxletorModel(i);
            return result.Skip(skip).Take(take);
        }

        /// <summary>
        /// 查询二手书信息
        /// </summary>
        /// <param name="categoryID">分类筛选，0表示搜索全部分类</param>
        /// <param name="searchQuery">查询字符串</param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public IQueryable<ItemInfoInIxletorModel> Search(int categoryID, string searchQuery, int skip, int take, out int returnNum)
        {
            //不筛选分类，通过按类型排序，且推荐的靠前，且持有数量多的靠前；
            //筛选分类，通过己内联的结果，在三级分类中挑选出二级分类，在二级分类中挑选出一级分类，则可以通过按执行优先级倒序获得排序如下结果：二级分类中：推荐，持有数量多的靠前；一级分类中：推荐，持有数量多的靠前；一级平级分类在按分类优先度排序
            IQueryable<ItemInfo> result;
            // A category ID of 0 means search across all categories.
            if (categoryID == 0)
            {
                // Lower Type values sort first, then recommended records, then those with more
                // copies.
                result = db.ItemInfos.Where(i => i.ItemName.Contains(searchQuery)).OrderBy(i => i.Type).ThenByDescending(i => i.IsRecommanded).ThenByDescending(i => i.Items.Count);
            }
            else
            {
                // Matches the chosen category and its direct children through ParentID; sorting by
                // CategoryID descending groups the higher ID first, so with category 3 and child
                // 7, records in 7 come before those in 3.
                result = db.ItemInfos.Where(i =>(i.CategoryID==categoryID||i.Category.ParentID==categoryID)&& i.ItemName.Contains(searchQuery)).OrderByDescending(i => i.CategoryID).ThenByDescending(i => i.IsRecommanded).ThenByDescending(i => i.Items.Count);
            }
            // This filter is applied after ordering and still keeps that order. SecondItem
            // records stay only while at least one copy is on sale; SecondBook records stay
            // whatever their copies' status. Records of any other type are always dropped.
            result = result.Where(i => (i.Type == (int)ItemInfoType.SecondItem && i.Items.Where(item => item.Status == (int)ItemStatusEnum.OnSale).Count() > 0) || i.Type == (int)ItemInfoType.SecondBook);
            // Projection runs through the model's constructor for every matching record.
            IQueryable<ItemInfoInIxletorModel> returnResult = result.Select(i => new ItemInfoInIxletorModel(i));
            // The count is taken over the full filtered set before paging, so callers get the
            // total for page navigation; this runs a separate query.
            returnNum = returnResult.Count();//求出满足条件的内容个数
            // Paging is skipped only when both values are 0; skip 5 with take 0 applies Take(0)
            // and returns an empty result.
            if(skip>0||take>0)//输入了分页数据
                returnResult = returnResult.Skip(skip).Take(take);
            return returnResult;
        }
    }
}
