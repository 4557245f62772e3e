namespace BraviRa.Admin.UserControl
{
  public partial class QuickAddandSelectUser
  {
    protected global::System.Web.UI.WebControls.Panel PanelUserAdd;
    protected global::System.Web.UI.WebControls.LinkButton LinkButtonHide;
    protected global::System.Web.UI.WebControls.TextBox tbUserName;
    protected global::System.Web.UI.WebControls.TextBox tbStudentNo;
    protected global::System.Web.UI.WebControls.TextBox tbPhone;
    protected global::System.Web.UI.WebControls.Button btnAddUser;
    protected global::System.Web.UI.WebControls.Label lbAddNotice;
    protected global::System.Web.UI.WebControls.LinkButton LinkButtonQuickAdd;
    protected global::System.Web.UI.WebControls.TextBox tbUserSearch;
    protected global::System.Web.UI.WebControls.RadioButtonList UserRadioList;
    protected global::System.Web.UI.WebControls.Panel panelUserComfirm;
    protected global::System.Web.UI.WebControls.Label lbUserDetailLink;
    protected global::System.Web.UI.WebControls.Label lbUserID;
    protected global::System.Web.UI.WebControls.Label lbUserName;
    protected global::System.Web.UI.WebControls.Label lbStudentNo;
    protected global::System.Web.UI.WebControls.Label lbPhone;
    protected global::System.Web.UI.WebControls.Button btnComfirmUser;
  }
}
