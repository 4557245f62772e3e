/*
 * Admin page for site-wide settings kept in a SysInfo record through SysInfoHandler. BindData
 * copies the stored values into the text boxes. Confirm parses the boxes into a new SysInfo, saves
 * it, then reloads from the store. Reset only reloads the stored values, discarding unsaved edits.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BraviRa.BLL;
using BraviRa.Components;
using BraviRa.Models;

namespace BraviRa.Admin
{
    public partial class SysConfiger : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loads only on the first request so postbacks keep what the admin typed.
            if (!IsPostBack)
            {
                BindData();
            }
        }

        protected void BindData()
        {
            SysInfo sysInfo = SysInfoHandler.GetSysInfo();

            this.tbDefaultFirstPriceRate.Text = sysInfo.DefaultFirstPriceRate.ToString();
            this.tbDefaultSecondPriceRate.Text = sysInfo.DefaultSecondPriceRate.ToString();
            this.tbDefaultPaidBackPriceRate.Text = sysInfo.DefaultPaidBackPriceRate.ToString();
            this.tbSiteDescription.Text = sysInfo.SiteDescription;
            this.tbSiteName.Text = sysInfo.SiteName;
            this.tbAnonymousUserID.Text = sysInfo.AnonymousUserID.ToString();
        }

        protected void btnConfirm_Click(object sender, EventArgs e)
        {
            // Relies on the page's required-field and regular-expression validators; nothing is
            // saved if any of them fails.
            if (this.Page.IsValid)
            {
                // The rates are parsed as decimals and the anonymous user ID as an integer by
                // StringHelper; the two text fields are stored as typed.
                SysInfo sysInfo = new SysInfo()
                {
                    DefaultSecondPriceRate = StringHelper.getDecimalFromString(this.tbDefaultSecondPriceRate.Text),
                    DefaultFirstPriceRate = StringHelper.getDecimalFromString(this.tbDefaultFirstPriceRate.Text),
                    DefaultPaidBackPriceRate = StringHelper.getDecimalFromString(this.tbDefaultPaidBackPriceRate.Text),
                    SiteDescription = this.tbSiteDescription.Text,
                    SiteName = this.tbSiteName.Text,
                    AnonymousUserID = StringHelper.getNumFromString(this.tbAnonymousUserID.Text)
                };

                bool rst = SysInfoHandler.UpdateSysInfo(sysInfo);
                // Reloads after every save attempt, so on failure the form falls back to the
                // values still stored rather than the rejected input.
                BindData();
                string msg = "";
                if (rst)
                    msg = "已经保存";
                else
                    msg = "系统错误，或检查匿名账户UserID是否有效";
                this.lbNotice.Text = msg;
            }
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Reloads the stored settings, dropping any edits made since the last load.
            BindData();
            this.lbNotice.Text = "已恢复默认值";
        }


    }
}
