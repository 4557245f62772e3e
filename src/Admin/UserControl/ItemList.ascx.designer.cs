namespace BraviRa.Admin.UserControl
{
    public partial class ItemList
    {
        protected global::System.Web.UI.WebControls.HiddenField hfUserID;
        protected global::System.Web.UI.WebControls.HiddenField hfItemInfoID;
        protected global::System.Web.UI.WebControls.DropDownList ItemStatusList;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonIsSecond;
        protected global::System.Web.UI.WebControls.Label lbItemInfoID;
        protected global::System.Web.UI.WebControls.Label lbNotice;
        protected global::System.Web.UI.WebControls.ListView ItemListView;
    }
}
