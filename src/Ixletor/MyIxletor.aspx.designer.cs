namespace BraviRa.Ixletor
{
    public partial class MyIxletor
    {
        protected global::AjaxControlToolkit.TabContainer TabContainer1;
        protected global::System.Web.UI.WebControls.Label lbUserID;
        protected global::System.Web.UI.WebControls.TextBox tbStudentsNo;
        protected global::System.Web.UI.WebControls.TextBox tbAccountName;
        protected global::System.Web.UI.WebControls.TextBox tbUserName;
        protected global::System.Web.UI.WebControls.TextBox tbPhone;
        protected global::System.Web.UI.WebControls.TextBox tbOldPassword;
        protected global::System.Web.UI.WebControls.TextBox tbNewPassword;
        protected global::System.Web.UI.WebControls.TextBox tbReNewPassword;
        protected global::System.Web.UI.WebControls.DropDownList ListCollege;
        protected global::System.Web.UI.WebControls.DropDownList ListDorm;
        protected global::System.Web.UI.WebControls.TextBox tbRoomNum;
        protected global::System.Web.UI.WebControls.TextBox tbEmail;
        protected global::System.Web.UI.WebControls.TextBox tbContact;
        protected global::System.Web.UI.WebControls.TextBox tbBirthDay;
        protected global::System.Web.UI.WebControls.TextBox tbRemarks;
        protected global::System.Web.UI.WebControls.TextBox tbImageUrl;
        protected global::System.Web.UI.WebControls.Button btnUserDetailSubmit;
        protected global::System.Web.UI.WebControls.Label lbNotice;
        protected global::AjaxControlToolkit.TabPanel TabContainer2;
        protected global::System.Web.UI.WebControls.Repeater rptBookingList;
        protected global::System.Web.UI.WebControls.Panel pnlBookingDetail;
        protected global::System.Web.UI.WebControls.Label lbBookingRemark;
        protected global::System.Web.UI.WebControls.Label lbBookingTotalPrice;
        protected global::System.Web.UI.WebControls.Repeater rptBookItemInfoList;
        protected global::AjaxControlToolkit.TabPanel TabContainer3;
        protected global::System.Web.UI.WebControls.Repeater rptSoldItemList;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Repeater rptBoughtList;
    }
}
