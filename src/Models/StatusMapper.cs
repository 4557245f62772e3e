/*
 * Turns the model's status and type enums into display text and fills list controls with them. The
 * bind method clears the list, adds an "All" entry with value -1, adds one entry per enum value
 * labelled by ConvertToDisplayName, and selects "All". ConvertToDisplayName compares the given
 * type against four known enum types and maps each code to its text. An unknown type, or a code
 * with no case under a known type, yields "Error".
 */
using System;
using System.Web.UI.WebControls;

namespace BraviRa.Models
{
    public class StatusMapper
    {
        public static void BindStatusEnumToListCtrl(ListControl listCtrl, Type enumType)
        {
            listCtrl.Items.Clear();
            // -1 is the "no filter" value; an enum member equal to -1 would give two items with
            // the same value.
            ListItem allItem = new ListItem("All", "-1");
            listCtrl.Items.Add(allItem);
            Array array = Enum.GetValues(enumType);
            ListItem listItem;
            // Each boxed enum value is unboxed straight to int, which only works for enums whose
            // underlying type is int; any other underlying type throws InvalidCastException.
            foreach (int code in array)
            {
                listItem = new ListItem()
                {
                    Text = ConvertToDisplayName(enumType, code),
                    Value = code.ToString()
                };
                listCtrl.Items.Add(listItem);
            }
            // Preselects the "All" entry so the list starts with no filter applied.
            listCtrl.SelectedValue = "-1";
        }

        /// <summary>
        /// A known type with an unmatched code leaves its switch, fails the remaining type checks
        /// and reaches the final return.
        /// </summary>
        public static string ConvertToDisplayName(Type enumType, int statusCode)
        {
            if (enumType == typeof(ItemStatusEnum))
            {
                switch (statusCode)
                {
                    case (int)ItemStatusEnum.OnSale:
                        return "待售中";
                    case (int)ItemStatusEnum.InOrder:
                        return "在未完成的订单中";
                    case (int)ItemStatusEnum.SoldOut:
                        return "已卖出，未还款";
                    case (int)ItemStatusEnum.PaidMoneyBack:
                        return "已卖出，已还款";
                    case (int)ItemStatusEnum.GivenItemBack:
                        return "未卖出，已退还";
                    case (int)ItemStatusEnum.Deleted:
                        return "删除";
                }
            }

            if (enumType == typeof(OrderStatusEnum))
            {
                switch (statusCode)
                {
                    case (int)OrderStatusEnum.NewlyAdded:
                        return "未付款未处理";
                    case (int)OrderStatusEnum.AdminChecked:
                        return "管理员已检查";
                    case (int)OrderStatusEnum.Sending:
                        return "已发送";
                    case (int)OrderStatusEnum.MoneyReceived:
                        return "交易已完成";
                    case (int)OrderStatusEnum.Cancelled:
                        return "已作废";
                }
            }

            if (enumType == typeof(BookingStatusEnum))
            {
                switch (statusCode)
                {
                    case (int)BookingStatusEnum.NewlyBooked:
                        return "未处理新预约";
                    case (int)BookingStatusEnum.Checked:
                        return "审核过";
                    case (int)BookingStatusEnum.Cancelled:
                        return "已作废";
                    case (int)BookingStatusEnum.CheckedAndExpired:
                        return "审核后过期";
                }
            }

            if (enumType == typeof(ItemInfoType))
            {
                switch (statusCode)
                {
                    case (int)ItemInfoType.SecondBook:
                        return "二手书";
                    case (int)ItemInfoType.SecondItem:
                        return "二手物品";
                }
            }
            // Reached for any unlisted type, e.g. ConvertToDisplayName(typeof(string), 0) returns
            // "Error", and that text then appears as a list item's label.
            return "Error";
        }
    }
}
