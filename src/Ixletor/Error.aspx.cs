/*
 * Code-behind for a general error page. Loading it runs no logic, so the page shows only its
 * markup.
 */
namespace BraviRa.Ixletor
{
    using System;
    using System.Web.UI;

    /// <summary>
    /// 一般错误提示页面。
    /// </summary>
    public partial class Error : Page
    {
        #region 事件
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
