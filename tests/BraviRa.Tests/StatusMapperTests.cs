/*
 * Checks StatusMapper's two conversions against fixed name tables. Binding an enum to a list
 * control should give an "All" item valued "-1", selected, followed by one item per code 0 to n-1
 * with its display name. Unknown codes or unmapped types should give "Error".
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class StatusMapperTests
    {
        [Theory]
        [InlineData(typeof(ItemStatusEnum), new[] { "待售中", "在未完成的订单中", "已卖出，未还款", "已卖出，已还款", "未卖出，已退还", "删除" })]
        [InlineData(typeof(OrderStatusEnum), new[] { "未付款未处理", "管理员已检查", "已发送", "交易已完成", "已作废" })]
        [InlineData(typeof(BookingStatusEnum), new[] { "未处理新预约", "审核过", "已作废", "审核后过期" })]
        [InlineData(typeof(ItemInfoType), new[] { "二手书", "二手物品" })]
        public void EachStatusCodeHasItsNameAndAllComesFirst(Type enumType, string[] names)
        {
            DropDownList list = new DropDownList();
            StatusMapper.BindStatusEnumToListCtrl(list, enumType);

            Assert.Equal(new[] { "All" }.Concat(names), list.Items.Cast<ListItem>().Select(i => i.Text));
            // For BookingStatusEnum the values are "-1", "0", "1", "2", "3": Range(0, 4) after the
            // All entry.
            Assert.Equal(new[] { "-1" }.Concat(Enumerable.Range(0, names.Length).Select(i => i.ToString())), list.Items.Cast<ListItem>().Select(i => i.Value));
            Assert.Equal("-1", list.SelectedValue);
        }

        [Fact]
        public void UnknownCodeIsError()
        {
            Assert.Equal("Error", StatusMapper.ConvertToDisplayName(typeof(ItemStatusEnum), 9));
            // A type that is not one of the mapped enums also gives "Error".
            Assert.Equal("Error", StatusMapper.ConvertToDisplayName(typeof(string), 0));
        }
    }
}
