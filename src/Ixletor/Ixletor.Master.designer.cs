namespace BraviRa.Ixletor
{
    public partial class Ixletor
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Panel PanelLogin;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor LoginHref;

        protected global::System.Web.UI.WebControls.Panel PanelUserInfo;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Label lbUserName;

        protected global::System.Web.UI.WebControls.TextBox tbSearch;

        protected global::System.Web.UI.WebControls.Button btbSearch;

        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;

        protected global::System.Web.UI.WebControls.Literal ltCategoryList;

        protected global::System.Web.UI.WebControls.Label lbItemCountInCart;

        protected global::System.Web.UI.WebControls.Label lbItemTotalPriceInCart;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
