/*
 * Resets user input across a whole control tree, depth first.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BraviRa.Components
{
    public static class PageHelper
    {
        /// <summary>
        /// 清空控件及其子控件中的输入：文本框、复选框和列表的选择
        /// </summary>
        public static void ClearControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TextBox)
                    ((TextBox)c).Text = "";
                else if (c is CheckBox)
                    ((CheckBox)c).Checked = false;
                else if (c is ListControl)
                    ((ListControl)c).ClearSelection();
                // Recurses into every child whatever its type, so inputs nested in panels or other
                // containers are cleared too.
                ClearControls(c);
            }
        }
    }
}
