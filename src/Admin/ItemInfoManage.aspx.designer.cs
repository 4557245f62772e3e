namespace BraviRa.Admin
{
    public partial class ItemInfoManage
    {
        protected global::System.Web.UI.WebControls.LinkButton SearchByKeyWord;

        protected global::System.Web.UI.WebControls.LinkButton SearchByCate;

        protected global::System.Web.UI.WebControls.LinkButton AddNewItemInfo;

        protected global::System.Web.UI.WebControls.Panel PanelKeyWord;

        protected global::System.Web.UI.WebControls.TextBox tbItemInfoSearch;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Panel PanelCate;

        protected global::System.Web.UI.WebControls.ListBox CateList;

        protected global::System.Web.UI.WebControls.ListView ItemInfoListView;

        protected global::System.Web.UI.WebControls.Label lbNotice;
    }
}
