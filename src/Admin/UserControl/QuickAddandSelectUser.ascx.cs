/*
 * A user control for choosing a user: it searches users, lets one be picked from a radio list, or
 * quick-adds a new user. Picking or adding a user fills the confirmation panel and writes the
 * user's ID and a summary into hfUserID and lbUserInfo under the master page's
 * ContentPlaceHolder1. On the first load, the add panel is hidden and the default anonymous user
 * is put at the top of the list. Each search rebinds the list from the trimmed search text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BraviRa.BLL;
using BraviRa.Models;
using BraviRa.Components;

namespace BraviRa.Admin.UserControl
{
  public partial class QuickAddandSelectUser : System.Web.UI.UserControl
  {
    UserHandler userHandler = new UserHandler();

    private bool _bHideAddPanel;

    public bool HideAddPanel
    {
      get { return _bHideAddPanel; }
      set { _bHideAddPanel = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      if (HideAddPanel)
        PanelUserAdd.Visible = false;
      if (!IsPostBack)
      {
        PanelUserAdd.Visible = false;
        // Runs only on the first request, so the anonymous entry is added once at index 0 rather
        // than once per postback.
        BindAnonymousUserInfoToRadioList();
      }
    }

    protected void BindAnonymousUserInfoToRadioList()
    {
      User anonymousUser = SysInfoHandler.DefaultAnonymousUser;
      ListItem anonymousUserItem = new ListItem(anonymousUser.UserName, anonymousUser.UserID.ToString());
      UserRadioList.Items.Insert(0, anonymousUserItem);
    }

    protected void BindUserRadioList(string query)
    {
      UserRadioList.DataSource = userHandler.GetUserListForRadioButtonList(query);
      UserRadioList.DataValueField = "UserID";
      UserRadioList.DataTextField = "UserDescription";
      UserRadioList.DataBind();
    }

    protected void tbUserSearch_TextChanged(object sender, EventArgs e)
    {
      string query = tbUserSearch.Text.Trim();
      BindUserRadioList(query);
      // Hides the confirmation panel of any user confirmed earlier, because the result list it
      // belonged to has now changed.
      panelUserComfirm.Visible = false;
    }

    protected void btnAddUser_Click(object sender, EventArgs e)
    {
      User user = new User()
      {
        UserName = tbUserName.Text.Trim(),
        StudentsNo = tbStudentNo.Text.Trim(),
        Phone = tbPhone.Text.Trim()
      };
      int userID = userHandler.InsertUser(user);
      // A positive ID means the insert worked; any other value is shown as "user already exists".
      if (userID > 0)
        ConfirmUser(userID);
      else
        lbAddNotice.Text = "添加失败：该用户已存在，请查找用户";
    }
    protected void UserRadioList_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The selected value is either a bound UserID or the anonymous user's ID, both written from
      // ints.
      int userID = StringHelper.getNumFromString(UserRadioList.SelectedValue);
      ConfirmUser(userID);
    }

    protected void ConfirmUser(int userID)
    {
      panelUserComfirm.Visible = true;
      UserHandler userHandler = new UserHandler();
      User user = userHandler.GetUserByID(userID);
      lbPhone.Text = HttpUtility.HtmlEncode(user.Phone);
      lbUserName.Text = HttpUtility.HtmlEncode(user.UserName);
      lbUserID.Text = user.UserID.ToString();
      lbStudentNo.Text = HttpUtility.HtmlEncode(user.StudentsNo);
      // The id in the link comes from an int, so no encoding is applied to it, unlike the text
      // fields.
      lbUserDetailLink.Text = "<a href=\"UserDetail.aspx?id="
        + userID.ToString() + "\" target=\"_blank\" >查看或修改详细信息</a>";
      lbUserDetailLink.Visible = true;

      //该方法可通用于访问master page上的任何控件。但存在一定风险（如由于网页结构等发生变化可能会导致无法找到目标控件的问题）
      HiddenField hfUserID = (HiddenField)Page.Master.FindControl("ContentPlaceHolder1").FindControl("hfUserID");
      hfUserID.Value = userID.ToString();
      Label label = (Label)Page.Master.FindControl("ContentPlaceHolder1").FindControl("lbUserInfo");
      // The label's text is built as markup, so the name and student number are HTML-encoded
      // first.
      label.Text = "已选用户<span class='KeyWord'>" + HttpUtility.HtmlEncode(user.UserName)
        + "</span>（<span class='KeyWord'>" + HttpUtility.HtmlEncode(user.StudentsNo)
        + "</span>）";
    }

    protected void LinkButtonQuickAdd_Click(object sender, EventArgs e)
    {
      PanelUserAdd.Visible = true;
    }

    protected void LinkButtonHide_Click(object sender, EventArgs e)
    {
      PanelUserAdd.Visible = false;
    }
  }
}
