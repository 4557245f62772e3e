/*
 * Counts users, bookings and orders in an optional date range and sums money figures for paid-back
 * items and paid orders. Each method builds a LINQ query on the one data context held by the
 * instance and adds a Where clause only for the bounds that have values. The filters and the count
 * or sum therefore run as one database query.
 */
using BraviRa.Models;
using System;
using System.Linq;

namespace BraviRa.BLL
{
    /// <summary>
    /// 数据统计功能处理类
    /// </summary>
    public class StatisticHandler
    {
        /// <summary>
        /// One data context for the handler's lifetime, shared by all its methods.
        /// </summary>
        private BraviRaDataContext db = new BraviRaDataContext();

        /// <summary>
        /// 获取从指定日期开始用户注册人数
        /// </summary>
        /// <param name="fromDate">开始日期</param>
        /// <returns>人数</returns>
        public int GetUserRegisterCount(DateTime? fromDate, DateTime? ToDate)
        {
            var result = from u in db.Users
                         select u;
            // Both bounds are inclusive, and a null bound leaves that side open; with both null
            // every user is counted.
            if (fromDate.HasValue)
            {
                result = result.Where(u => u.RegisterDate >= fromDate.Value);
            }
            if (ToDate.HasValue)
            {
                result = result.Where(u => u.RegisterDate <= ToDate.Value);
            }
            return result.Count<User>();
        }
        /// <summary>
        /// 获取指定日期内预定数量
        /// </summary>
        /// <param name="fromDate">开始日期</param>
        /// <returns>预定数量</returns>
        public int GetBookingCount(DateTime? fromDate, DateTime? ToDate)
        {
            // Uses the same bound handling as GetUserRegisterCount, on the booking add time.
            var result = from b in db.Bookings
                         select b;
            if (fromDate.HasValue)
            {
                result = result.Where(b => b.Addtime >= fromDate.Value);
            }
            if (ToDate.HasValue)
            {
                result = result.Where(b => b.Addtime <= ToDate.Value);
            }
            return result.Count<Booking>();
        }
        /// <summary>
        /// 获取指定日期内订单数量
        /// </summary>
        /// <param name="fromDate">开始日期</param>
        /// <returns>订单数量</returns>
        public int GetOrderCount(DateTime? fromDate, DateTime? ToDate)
        {
            var result = from o in db.Orders
                         select o;
            if (fromDate.HasValue)
            {
                result = result.Where(o => o.OrderDate >= fromDate.Value);
            }
            if (ToDate.HasValue)
            {
                result = result.Where(o => o.OrderDate <= ToDate.Value);
            }
            return result.Count<Order>();
        }

        /// <summary>
        /// 获取金钱统计信息
        /// </summary>
        /// <param name="fromDate">统计期间</param>
        /// <param name="moneyReturned">已退钱款</param>
        /// <param name="moneyToReturn">未退钱款</param>
        /// <param name="allCost">总成本</param>
        /// <param name="revenue">毛利润</param>
        /// <param name="income">总收入</param>
        public void GetMoneyStatistic(DateTime? fromDate, out decimal moneyReturned, out decimal moneyToReturn, out decimal allCost, out decimal revenue, out decimal income)
        {
            // Money returned counts only items whose status is paid back, and income and cost only
            // orders whose status is money received. Each set is filtered by its process date.
            var items = from i in db.Items
                        where i.Status == (int)ItemStatusEnum.PaidMoneyBack
                        select i;
            var orders = from o in db.Orders
                         where o.Status == (int)OrderStatusEnum.MoneyReceived
                         select o;
            // Only a lower bound is applied here, so the figures run from fromDate to the present,
            // or over all time when it is null.
            if (fromDate != null)
            {
                items = items.Where(i => i.ProcessDate >= fromDate);
                orders = orders.Where(o => o.ProcessDate >= fromDate);
            }
            // The out values are zeroed before the try block. If a query throws, the empty catch
            // leaves the values computed so far and the rest at 0.
            moneyReturned = 0;
            income = 0;
            allCost = 0;
            moneyToReturn = 0;
            revenue = 0;
            // The sums are taken as nullable, since a sum over no rows is NULL; an empty set counts
            // as zero.
            try
            {
                moneyReturned = items.Sum(i => (decimal?)i.CostPrice) ?? 0;
                // Income is the total price of every item across the selected orders, and allCost
                // is the total cost price of those same items.
                income = orders.Sum(o => o.Items.Sum(i => (decimal?)i.Price)) ?? 0;
                allCost = orders.Sum(o => o.Items.Sum(i => (decimal?)i.CostPrice)) ?? 0;
                // Example: income 500, allCost 300 and moneyReturned 120 give moneyToReturn 180
                // and revenue 200.
                moneyToReturn = allCost - moneyReturned;
                revenue = income-allCost;
            }
            catch { }
        }
    }
}
