namespace BraviRa.Admin
{
    public partial class UserDetail
    {
        protected global::System.Web.UI.WebControls.LinkButton ModifyUser;
        protected global::System.Web.UI.WebControls.LinkButton ViewItemList;
        protected global::System.Web.UI.WebControls.LinkButton ViewOrderList;
        protected global::System.Web.UI.WebControls.Panel PanelModify;
        protected global::System.Web.UI.WebControls.Label lbActionInfo;
        protected global::System.Web.UI.WebControls.Label lbUserID;
        protected global::System.Web.UI.WebControls.TextBox tbUserName;
        protected global::System.Web.UI.WebControls.TextBox tbStudentsNo;
        protected global::System.Web.UI.WebControls.TextBox tbPhone;
        protected global::System.Web.UI.WebControls.TextBox tbEmail;
        protected global::System.Web.UI.WebControls.TextBox tbContact;
        protected global::System.Web.UI.WebControls.TextBox tbBirthDay;
        protected global::System.Web.UI.WebControls.DropDownList ListCollege;
        protected global::System.Web.UI.WebControls.DropDownList ListDorm;
        protected global::System.Web.UI.WebControls.TextBox tbRoomNum;
        protected global::System.Web.UI.WebControls.TextBox tbAccountName;
        protected global::System.Web.UI.WebControls.TextBox tbAccountPassword;
        protected global::System.Web.UI.WebControls.TextBox tbRegisterDate;
        protected global::System.Web.UI.WebControls.Button btnSelectToday;
        protected global::System.Web.UI.WebControls.TextBox tbImageUrl;
        protected global::System.Web.UI.WebControls.TextBox tbOriginalID;
        protected global::System.Web.UI.WebControls.TextBox tbRemarks;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxIsInfoOpen;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Label lbNotice;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Panel PanelItemList;
        protected global::BraviRa.Admin.UserControl.ItemList ItemList1;
        protected global::System.Web.UI.WebControls.Panel PanelOrderList;
        protected global::BraviRa.Admin.UserControl.OrderList OrderList1;
    }
}
