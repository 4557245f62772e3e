/*
 * Lists one user's orders with a status filter, and hides itself when no user ID is set. The ID is
 * kept in a hidden field, so it survives postbacks. BindData reads the ID and the selected status
 * on every call, and both the filter and the paging events simply rebind.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BraviRa.Components;
using BraviRa.BLL;

namespace BraviRa.Admin.UserControl
{
    public partial class OrderList : System.Web.UI.UserControl
    {
        private OrderHandler orderHandler = new OrderHandler();
        public int UserID
        {//用户id
            // Page_Load treats a parsed value of 0 as "no user".
            get { return StringHelper.getNumFromString(hfUserID.Value); }
            set { hfUserID.Value = value.ToString(); }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (UserID != 0)//若UserID为0，隐藏控件
                {
                    // The status list must be filled before BindData, which reads its
                    // SelectedValue as the filter.
                    orderHandler.BindOrderStatusList(OrderStatusList);
                    BindData();
                }
                else
                    this.Visible = false;
            }
        }

        protected void BindData()
        { //绑定订单列表
            int status = StringHelper.getNumFromString(OrderStatusList.SelectedValue);
            OrderListView.DataSource = orderHandler.GetOrdersByUserID(UserID, status);
            OrderListView.DataBind();
        }

        protected void OrderStatusList_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindData();
        }

        protected void OrderListView_OnPagePropertiesChanged(object sender, EventArgs e)
        {//分页
            BindData();
        }

        protected string ConvertUserIdToName(object id)
        {//将用户id转换为用户名
            // Each row creates a new UserHandler, so n rows make n separate lookups.
            return (new UserHandler()).GetUserNameByID((int)id);
        }

        protected string ConvertStatusIDtoName(object id)
        {//将状态码转换为文字
            // (int) unboxes, so the bound value must be a boxed int; any other type throws
            // InvalidCastException.
            return BLL.OrderHandler.GetStatusName((int)id);
        }
    }
}
