using System.Web.UI.WebControls;

namespace BraviRa.Admin
{
    public partial class UserManage
    {
        protected LinkButton SearchByKeyWord;
        protected LinkButton AddNewUser;
        protected TextBox tbUserSearch;
        protected Button btnSearch;
        protected Label lbNotice;
        protected ListView UserListView;
    }
}
