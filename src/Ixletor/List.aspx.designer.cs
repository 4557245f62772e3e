namespace BraviRa.Ixletor
{
    public partial class List
    {
        protected global::System.Web.UI.WebControls.Image CateImg;

        protected global::System.Web.UI.WebControls.Label lbCategoryName;

        protected global::System.Web.UI.WebControls.Label lbSearchQuery;

        protected global::System.Web.UI.WebControls.Label lbItemInfoNumber;

        protected global::System.Web.UI.WebControls.Label lbCategoryRemark;

        protected global::System.Web.UI.UpdatePanel updatePanle1;

        protected global::System.Web.UI.WebControls.ListView ListView1;

        protected global::System.Web.UI.WebControls.DataPager DataPager1;
    }
}
