using System;
using System.Web.UI.WebControls;

namespace BraviRa.Models
{
    public class StatusMapper
    {
        public static void BindStatusEnumToListCtrl(ListControl listCtrl, Type enumType)
        {
            listCtrl.Items.Clear();
            ListItem allItem = new ListItem("All", "-1");
            listCtrl.Items.Add(allItem);
            Array array = Enum.GetValues(enumType);
            ListItem listItem;
            foreach (int code in array)
            {
                listItem = new ListItem()
                {
                    Text = ConvertToDisplayName(enumType, code),
                    Value = code.ToString()
                };
                listCtrl.Items.Add(listItem);
            }
            listCtrl.SelectedValue = "-1";
        }

        public static string ConvertToDisplayName(Type enumType, int statusCode)
        {
            if (enumType == typeof(ItemStatusEnum))
            {
                switch (statusCode)
                {
                    case (int)ItemStatusEnum.onSell:
                        return "待售中";
                    case (int)ItemStatusEnum.lockInOrder:
                        return "在未完成的订单中";
                    case (int)ItemStatusEnum.sold:
                        return "已卖出，未还款";
                    case (int)ItemStatusEnum.soldAndPaidBack:
                        return "已卖出，已还款";
                    case (int)ItemStatusEnum.paidBack:
                        return "未卖出，已退还";
                    case (int)ItemStatusEnum.deleted:
                        return "删除";
                }
            }

            if (enumType == typeof(OrderStatusEnum))
            {
                switch (statusCode)
                {
                    case (int)OrderStatusEnum.orderNew:
                        return "未付款未处理";
                    case (int)OrderStatusEnum.confirmed:
                        return "管理员已检查";
                    case (int)OrderStatusEnum.sent:
                        return "已发送";
                    case (int)OrderStatusEnum.bargin:
                        return "交易已完成";
                    case (int)OrderStatusEnum.deleted:
                        return "已作废";
                }
            }

            if (enumType == typeof(BookingStatusEnum))
            {
                switch (statusCode)
                {
                    case (int)BookingStatusEnum.newBooking:
                        return "未处理新预约";
                    case (int)BookingStatusEnum.conmirmed:
                        return "审核过";
                    case (int)BookingStatusEnum.deleted:
                        return "已作废";
                    case (int)BookingStatusEnum.expired:
                        return "审核后过期";
                }
            }

            if (enumType == typeof(ItemInfoType))
            {
                switch (statusCode)
                {
                    case (int)ItemInfoType.book:
                        return "二手书";
                    case (int)ItemInfoType.item:
                        return "二手物品";
                }
            }
            return "Error";
        }
    }
}
