namespace BraviRa.Admin
{
    public partial class BookingManage
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlStatusList;

        protected global::System.Web.UI.WebControls.Button btnExpireAll;

        protected global::System.Web.UI.WebControls.ListView BookingListView;

        protected global::System.Web.UI.WebControls.Panel pnlBookingDetail;

        protected global::System.Web.UI.WebControls.Repeater rptBookItemInfoList;

        protected global::System.Web.UI.WebControls.Label lbBookingTotalPrice;

        protected global::System.Web.UI.WebControls.Label lbBookingRemark;

        protected global::System.Web.UI.WebControls.TextBox tbAddBookingRemark;

        protected global::System.Web.UI.WebControls.Button btnCheckBooking;

        protected global::System.Web.UI.WebControls.Button btnCancelBooking;
    }
}
