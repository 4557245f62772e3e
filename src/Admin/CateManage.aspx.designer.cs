namespace BraviRa.Admin
{
    public partial class CateManage
    {
        protected global::System.Web.UI.WebControls.ListBox CateList;
        protected global::System.Web.UI.WebControls.Button btnAddRootCate;
        protected global::System.Web.UI.WebControls.Label lbNotice;
        protected global::System.Web.UI.WebControls.Label lbSeletedCateName;
        protected global::System.Web.UI.WebControls.Label lbSeletedID;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
        protected global::System.Web.UI.WebControls.SqlDataSource CateSqlDataSource;
    }
}
