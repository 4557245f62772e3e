/*
 * Business layer for orders. Status names and list binding go through StatusMapper with
 * OrderStatusEnum, and order lists are read through this instance's own BraviRaDataContext.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using BraviRa.Models;

namespace BraviRa.BLL
{
    /// <summary>
    /// 订单业务处理
    /// </summary>
    public class OrderHandler
    {
        BraviRaDataContext db = new BraviRaDataContext();

        public static string GetStatusName(int statusCode)
        {
            return StatusMapper.ConvertToDisplayName(typeof(OrderStatusEnum), statusCode);
        }

        public void BindOrderStatusList(ListControl listCtrl)
        {
            StatusMapper.BindStatusEnumToListCtrl(listCtrl, typeof(OrderStatusEnum));
        }

        /// <summary>
        /// 用户的订单，最新的在前；status为-1表示全部状态
        /// </summary>
        public List<Order> GetOrdersByUserID(int userID, int status)
        {
            // -1 skips the status filter. ToList runs the SQL at once, with the newest OrderDate
            // first.
            var orders = db.Orders.Where(o => o.UserID == userID);
            if (status != -1)
                orders = orders.Where(o => o.Status == status);
            return orders.OrderByDescending(o => o.OrderDate).ToList();
        }
    }
}
