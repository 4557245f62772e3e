/*
 * Tracks items through their Status value: new items start as OnSale, adding them to an order
 * moves them to InOrder, and other steps check for and set states such as SoldOut, PaidMoneyBack,
 * GivenItemBack or Deleted. Most changes load an entity with GetItemEntityByID, check that its
 * current status allows the step, set the new status, stamp ProcessDate with the current time and
 * save through SubmitChanges on the instance's one data context. The query methods return deferred
 * IQueryable results, so they run against the database each time they are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraviRa.Models;

namespace BraviRa.BLL
{
    public class ItemHandler
    {
        /// <summary>
        /// One context per instance. Entities loaded by one method are saved by the SubmitChanges
        /// of any later method on the same handler.
        /// </summary>
        BraviRaDataContext db = new BraviRaDataContext();

        public static string GetStatusName(int statusCode)
        {
            return StatusMapper.ConvertToDisplayName(typeof(ItemStatusEnum), statusCode);
        }

        public bool DeleteItem(int itemID, bool isPhysicalDel)
        {
            Item item = GetItemEntityByID(itemID);
            // A missing ID yields null, which the overload turns into false.
            return DeleteItem(item, isPhysicalDel);
        }

        /// <summary>
        /// Only items still in the OnSale status can be removed. A soft delete keeps the row,
        /// marks it Deleted and stamps ProcessDate. Returns false for a null item or any other
        /// status.
        /// </summary>
        public bool DeleteItem(Item itemToDel, bool isPhysicalDel)
        {
            if (itemToDel != null && IfItemCanbeDelete(itemToDel))
            {
                if (isPhysicalDel)
                {
                    db.Items.DeleteOnSubmit(itemToDel);
                }
                else
                {
                    itemToDel.Status = (int)ItemStatusEnum.Deleted;
                    itemToDel.ProcessDate = DateTime.Now;
                }
                // This saves the delete or the status change, together with any other pending
                // change in the shared context.
                db.SubmitChanges();
                return true;
            }
            else
                return false;
        }

        public bool IfItemCanbeAddToOrder(int itemID)
        {
            Item item = GetItemEntityByID(itemID);
            if(item!=null && item.Status == (int)ItemStatusEnum.OnSale)
            {
                return true;
            }
            return false;
        }


        public ItemInCartModel GetItemInCartEntityByID(int itemID)
        {
            // This projects the item with its ItemInfo name and Category name in one query. It
            // returns null when the ID is missing.
            ItemInCartModel item = (from i in db.Items
                                   where i.ItemID == itemID
                                   select
                                       new ItemInCartModel
                                       {
                                           ItemID = i.ItemID,
                                           Price = i.Price,
                                           ItemName = i.ItemInfo.ItemName,
                                           CategoryName = i.ItemInfo.Category.CategoryName,
                                           ItemStatusID = i.Status
                                       }
                        ).SingleOrDefault();
            return item;
        }
        public Item GetItemEntityByID(int itemID)
        {
            Item item = (from i in db.Items
                         where i.ItemID == itemID
                         select i).SingleOrDefault();
            return item;
        }

        public bool IfItemCanbeDelete(Item item)
        {
            // The item must not be null, because Status is read directly.
            if (item.Status == (int)ItemStatusEnum.OnSale)
                return true;
            return false;
        }

        public IQueryable<Item> GetItems(int? userID, int? itemInfoID, int? itemStatusID, bool? isSecond)
        {
            // Each filter is applied only when its argument has a value, and all applied filters
            // must hold together. For example, GetItems(5, null, OnSale, null) gives the OnSale
            // items of user 5.
            IQueryable<Item> items = db.Items;
            if (itemInfoID.HasValue)
            {
                items = items.Where(i => i.ItemInfoID == itemInfoID);
            }
            if (userID.HasValue)
            {
                items = items.Where(i => i.UserID == userID);
            }
            if (itemStatusID.HasValue)
            {
                items = items.Where(i => i.Status == itemStatusID);
            }
            if(isSecond.HasValue)
            {
                items = items.Where(i => i.IsSecond == isSecond);
            }
            return items;
        }
        

        public void BindItemStatusList(System.Web.UI.WebControls.ListControl listCtrl)
        {
            StatusMapper.BindStatusEnumToListCtrl(listCtrl, typeof(ItemStatusEnum));
        }

        public int InsertItem(Item item)
        {
            // The defaults overwrite whatever the caller set, even when the ID check below rejects
            // the item.
            item.AddTime = DateTime.Now;
            item.IsSecond = true;
            item.ProcessDate = DateTime.Now;
            item.Status = (int)ItemStatusEnum.OnSale;
            // Without a positive ItemInfoID and UserID nothing is inserted and 0 is returned, so 0
            // means not saved.
            if (item.ItemInfoID > 0 && item.UserID >0)
            {
                try
                {
                    db.Items.InsertOnSubmit(item);
                    db.SubmitChanges();
                    // The generated key is filled in by SubmitChanges and read back from the same
                    // object.
                    return item.ItemID;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
            return 0;
        }

        /// <summary>
        /// Each ID costs one query. IDs that are missing or not OnSale are skipped and add nothing
        /// to the total. A duplicate ID counts once, because the first pass sets it to InOrder. For
        /// example, prices 10 and 15 with one already InOrder return 15.
        /// </summary>
        public decimal AddtoOrder(List<int> itemIdList,int orderID)
        {
            decimal total = 0;
            Item item;
            foreach (int itemID in itemIdList)
            {
                item = GetItemEntityByID(itemID);
                if (item!=null && item.Status == (int)ItemStatusEnum.OnSale)
                {
                    // Tracked entities are only changed here in memory. Setting InOrder is what
                    // makes a repeated ID fail the OnSale check on its second pass.
                    item.Status = (int)ItemStatusEnum.InOrder;
                    item.OrderID = orderID;
                    item.ProcessDate = DateTime.Now;
                    total += item.Price;
                }
            }
            // One submit saves every matched item at once. An empty list still submits and returns
            // 0.
            db.SubmitChanges();
            return total;
        }
        /// <summary>
        /// Lists every item of the user and totals the CostPrice of the SoldOut ones. Returns
        /// null instead of an empty query when the user has no items.
        /// </summary>
        public IQueryable<ItemInCartModel> GetItemsForReturnProcess(int userID, out decimal moneyForReturn)
        {
            // Projects each item to a cart model. The query runs once for the loop, once for Count
            // and again whenever the caller enumerates the result.
            var items = from i in db.Items
                        where i.UserID == userID
                        select new ItemInCartModel
                        {
                            ItemID = i.ItemID,
                            ItemName = i.ItemInfo.ItemName,
                            CategoryName = i.ItemInfo.Category.CategoryName,
                            ItemStatusID = i.Status,
                            CostPrice = i.CostPrice
                        };
            // The out value is reset first, so it is 0 when the user has no items.
            moneyForReturn = 0;
            foreach(var item in items)
            {
                if(item.ItemStatusID == (int)ItemStatusEnum.SoldOut)
                    moneyForReturn += item.CostPrice;
            }
            // Because the returned query runs again later, what the caller sees can differ from
            // what the total was built from.
            return items.Count() > 0 ? items : null;
        }

        private void SetItemStatus(List<int> itemIDs, int StatusIDtoConfirm, int StatusIDtoSet)
        {
            Item item;
            foreach (int id in itemIDs)
            {
                item = GetItemEntityByID(id);
                // The expected-status check makes this a compare-then-set. IDs that are missing or
                // in another status are skipped without notice.
                if (item!=null && item.Status == StatusIDtoConfirm)
                {
                    item.Status = StatusIDtoSet;
                    item.ProcessDate = DateTime.Now;
                }
            }
            db.SubmitChanges();
        }

        public void SetItemStatusToReturnBack(List<int> itemIDs)
        {
            // Only items still OnSale can be marked as handed back to the user.
            SetItemStatus(itemIDs, (int)ItemStatusEnum.OnSale, (int)ItemStatusEnum.GivenItemBack);
        }
        public void SetItemStautusToGiveMoneyBack(List<int> itemIDs)
        {
            // Only SoldOut items can be marked as paid back.
            SetItemStatus(itemIDs, (int)ItemStatusEnum.SoldOut, (int)ItemStatusEnum.PaidMoneyBack);
        }
        /// <summary>
        /// Moves every SoldOut item of the user to PaidMoneyBack and saves them in one
        /// submit.
        /// </summary>
        public void SetItemStautusToGiveMoneyBack(int userID)
        {
            var items = from i in db.Items
                        where i.UserID == userID && i.Status == (int)ItemStatusEnum.SoldOut
                        select i;
            // Enumeration loads tracked entities, so the edits below are saved by the single
            // submit after the loop.
            foreach(var item in items)
            {
                item.Status = (int)ItemStatusEnum.PaidMoneyBack;
                item.ProcessDate = DateTime.Now;
            }

            db.SubmitChanges();
        }
        public IQueryable<Item> GetUserBoughtList(int userID)
        {
            // This filters on the owner of the item's order, not on the item's own UserID. It
            // lists what the user bought, newest ProcessDate first.
            var items = from i in db.Items
                           where i.Order.UserID == userID
                           orderby i.ProcessDate descending
                           select i;
            return items;
        }
    }
}
