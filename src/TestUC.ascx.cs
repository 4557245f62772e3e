/*
 * When the button is clicked, copies the text box value into a label named Label1 on the host
 * page. Text only stores a string, and the load and drop-down handlers do nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BraviRa
{
    public partial class TestUC : System.Web.UI.UserControl
    {
        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // FindControl returns null if no Label1 is found, and then the next line throws; a
            // control of another type makes this cast throw.
            var lb = (Label)this.Page.FindControl("Label1");
            lb.Text = tb1.Text;
        }

        protected void ddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
