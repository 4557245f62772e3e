/*
 * Enumerations for the integer codes stored on records: description type, and status values for
 * items, orders and bookings.
 */
namespace BraviRa.Models
{
    /// <summary>
    /// 与Status相关的操作，变更，取值，都可以通过Entity Class属性获得
    /// </summary>
    public enum ItemInfoType
    { 
        /// <summary>
        /// ProcessAddItem stores this as an int in ItemInfo.Type. It prices books using system
        /// rates and other goods at their original price.
        /// </summary>
        SecondBook=0,
        SecondItem=1
    }

    /// <summary>
    /// OnSale是默认的Status，其他都是指引处理的
    /// </summary>
    public enum ItemStatusEnum 
    { 
        OnSale=0,
        InOrder=1,
        SoldOut=2,
        PaidMoneyBack=3,
        GivenItemBack=4,
        Deleted=5
    }

    public enum OrderStatusEnum
    {
        NewlyAdded = 0,
        AdminChecked = 1,
        Sending = 2,
        MoneyReceived = 3,
        Cancelled = 4
    }

    public enum BookingStatusEnum
    { 
        NewlyBooked = 0,
        Checked = 1,
        Cancelled = 2,
        CheckedAndExpired = 3
    }

}
