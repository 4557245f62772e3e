/*
 * Shows money totals and user, order and booking counts on the admin page. The figures are bound
 * once with no start date on the first load, and again whenever the period drop-down changes, with
 * the start date that handler works out.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BraviRa.Admin
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Skipping postbacks avoids an extra query with no start date before the period
            // handler rebinds with its own date.
            if (!IsPostBack)
            {
                BindData(null);
            }
        }

        protected void BindData(DateTime? fromDate)
        {
            // GetMoneyStatistic replaces each of these values, because C# requires a method to
            // assign every out parameter before it returns.
            decimal moneyReturned = 0;
            decimal moneyToReturn = 0;
            decimal allCost = 0;
            decimal revenue = 0;
            decimal income = 0;
            BLL.StatisticHandler statisticHandler = new BLL.StatisticHandler();
            statisticHandler.GetMoneyStatistic(fromDate, out moneyReturned, out moneyToReturn, out allCost, out revenue, out income);
            // {0:c} uses the current culture, so 1234.5 prints as 1,234.50 with that culture's
            // currency symbol.
            lbAllCost.Text = String.Format("{0:c}", allCost);
            lbIncome.Text = String.Format("{0:c}", income);
            lbMoneyReturned.Text = String.Format("{0:c}", moneyReturned);
            lbMoneyToReturn.Text = String.Format("{0:c}", moneyToReturn);
            lbRevenue.Text = String.Format("{0:c}", revenue);
            // DateTime.Now is read separately for each count, so the three end times can differ
            // slightly.
            lbUserNum.Text = statisticHandler.GetUserRegisterCount(fromDate, DateTime.Now).ToString();
            lbOrderCount.Text = statisticHandler.GetOrderCount(fromDate, DateTime.Now).ToString();
            lbBookingCount.Text = statisticHandler.GetBookingCount(fromDate, DateTime.Now).ToString();
        }
        protected void ddlPeriodStatusList_Changed(Object sender, EventArgs e)
        {
            DateTime? fromDate;
            // Start dates count back from midnight today: on the 15th, "week" gives the 8th at
            // 00:00, and "month" goes back 30 days rather than one calendar month.
            switch (ddlPeriodStatusList.SelectedValue)
            { 
                case "today":
                    fromDate = DateTime.Today.Date;
                    break;
                case "week":
                    fromDate = DateTime.Today.Date.AddDays(-7);
                    break;
                case "month":
                    fromDate = DateTime.Today.Date.AddDays(-30);
                    break;
                // Any other value gives null, the same start date the first load uses.
                default:
                    fromDate = null;
                    break;
            }
            BindData(fromDate);
        }
}
}
