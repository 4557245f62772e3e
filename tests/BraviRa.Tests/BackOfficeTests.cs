/*
 * Drives the admin web pages through a scripted browser that gets pages, sends postbacks, and
 * reads labels and form fields. It checks what the pages show against database queries and the
 * records the test itself created. The pages covered are the dashboard statistics with their
 * period filter, booking review, the category tree editor, site settings and the stock spreadsheet
 * export. Control names are built from the master page's content placeholder prefix, because
 * WebForms prefixes the names of nested controls with their naming containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using BraviRa.BLL;
using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class BackOfficeTests
    {
        /// <summary>
        /// Prefix that WebForms gives to controls inside the master page's content placeholder;
        /// posted field names and postback targets start with it.
        /// </summary>
        private const string Content = "ctl00$ContentPlaceHolder1$";

        /// <summary>
        /// Arguments alternate field name and value, as in Form("ddlPeriodStatusList", "today"),
        /// and each name gets the content prefix.
        /// </summary>
        private static Dictionary<string, string> Form(params string[] pairs)
        {
            return Browser.Form(Content, pairs);
        }

        [Fact]
        public void StatisticsShowTheCountsAndMoneyAndFollowThePeriod()
        {
            // This user is inside the all-time count but outside the month view, which is why the
            // month view is expected to show all - 1.
            Data.Add(new User { UserName = Data.Unique("旧"), RegisterDate = DateTime.Today.AddDays(-40) });
            Data.User();
            int all, today;
            using (BraviRaDataContext db = new BraviRaDataContext())
            {
                // Both counts stop at now, so future-dated users added by other tests stay out;
                // "today" starts at midnight.
                all = db.Users.Count(u => u.RegisterDate <= DateTime.Now);
                today = db.Users.Count(u => u.RegisterDate >= DateTime.Today && u.RegisterDate <= DateTime.Now);
            }

            Browser browser = new Browser();
            browser.Get("Admin/Default.aspx");
            Assert.Equal(all.ToString(), browser.Text("lbUserNum"));
            // Only the currency sign is checked, since the income figure depends on every order in
            // the database.
            Assert.StartsWith("￥", browser.Text("lbIncome"));
            // The dropdown is passed as the postback target, so the page handles the new period as
            // a selection change.
            browser.PostBack(Content + "ddlPeriodStatusList", Form("ddlPeriodStatusList", "today"));
            Assert.Equal(today.ToString(), browser.Text("lbUserNum"));
            browser.PostBack(Content + "ddlPeriodStatusList", Form("ddlPeriodStatusList", "month"));
            Assert.Equal((all - 1).ToString(), browser.Text("lbUserNum"));
        }

        [Fact]
        public void BookingsAreFilteredShownCheckedCancelledAndExpired()
        {
            User user = Data.User("预约人");
            ItemInfo info = Data.ItemInfo(Data.Category("预约").CategoryID, "英语词汇", ItemInfoType.SecondBook, 8m);
            // Bookings are dated a minute or two ahead so they come out newest. toCheck is two
            // minutes ahead and toCancel one minute ahead.
            Booking toCheck = Data.Add(new Booking { UserID = user.UserID, Addtime = DateTime.Now.AddMinutes(2), Remarks = "周五取" });
            Data.Add(new Booking_ItemInfo { BookingID = toCheck.ID, ItemInfoID = info.ItemInfoID, Quantity = 2 });
            Booking toCancel = Data.Add(new Booking { UserID = user.UserID, Addtime = DateTime.Now.AddMinutes(1) });
            // Checked three days ago; this is the booking that the expire-all button is expected
            // to move to CheckedAndExpired.
            Booking old = Data.Add(new Booking { UserID = user.UserID, Status = (int)BookingStatusEnum.Checked, Addtime = DateTime.Now.AddDays(-5), CheckedTime = DateTime.Now.AddDays(-3) });

            Browser browser = new Browser();
            browser.Get("Admin/BookingManage.aspx");
            Assert.Contains(user.UserName, browser.Html);
            Assert.Contains("未处理新预约", browser.Html);
            // Filtering by Cancelled hides this user, because none of the user's bookings is
            // cancelled yet.
            browser.PostBack(Content + "ddlStatusList", Form("ddlStatusList", ((int)BookingStatusEnum.Cancelled).ToString()));
            Assert.DoesNotContain(user.UserName, browser.Html);
            // -1 brings back the unfiltered list before the detail links are clicked.
            browser.PostBack(Content + "ddlStatusList", Form("ddlStatusList", "-1"));

            using (BraviRaDataContext db = new BraviRaDataContext())
                browser.Click("详细", index: db.Bookings.Count(b => b.Addtime > toCheck.Addtime));
            // The one line holds 2 copies at 8 each, so the total label reads 16.00.
            Assert.Equal("￥16.00", browser.Text("lbBookingTotalPrice"));
            browser.Post(Form("tbAddBookingRemark", "已核对"), Content + "btnCheckBooking");
            // The new remark is appended to the existing one after a line break, and the check
            // button is then rendered disabled.
            Assert.Contains("周五取<br />已核对", browser.Html);
            Assert.Contains("disabled", System.Text.RegularExpressions.Regex.Match(browser.Html, "<input[^>]*btnCheckBooking[^>]*>").Value);

            using (BraviRaDataContext db = new BraviRaDataContext())
                browser.Click("详细", index: db.Bookings.Count(b => b.Addtime > toCancel.Addtime));
            browser.Post(Form("tbAddBookingRemark", "不要了"), Content + "btnCancelBooking");
            // Expire-all is expected to change only the booking checked days ago: the just-checked
            // toCheck stays Checked and the cancelled one stays Cancelled.
            browser.Post(Form(), Content + "btnExpireAll");
            using (BraviRaDataContext db = new BraviRaDataContext())
            {
                Dictionary<int, int> status = db.Bookings.Where(b => b.UserID == user.UserID).ToDictionary(b => b.ID, b => b.Status);
                Assert.Equal((int)BookingStatusEnum.Checked, status[toCheck.ID]);
                Assert.Equal((int)BookingStatusEnum.Cancelled, status[toCancel.ID]);
                Assert.Equal((int)BookingStatusEnum.CheckedAndExpired, status[old.ID]);
            }
            Assert.Contains("审核过", browser.Html);
            Assert.Contains("已作废", browser.Html);
        }

        [Fact]
        public void CategoriesAreEditedAddedAndDeletedButNotWithChildren()
        {
            Category parent = Data.Category("管理");
            Category child = Data.Category("子", parent.CategoryID);
            Browser browser = new Browser();
            browser.Get("Admin/CateManage.aspx");
            // Each child line starts with a full-width space and the |-- marker before its name.
            Assert.Contains(">　|--" + child.CategoryName + "<", browser.Html);

            browser.PostBack(Content + "CateList", Form("CateList", child.CategoryID.ToString()));
            Assert.Equal(child.CategoryName, browser.Text("lbSeletedCateName"));
            // Edit switches the detail view into edit mode. Update then posts the new name into
            // the field that currently holds the child's name.
            browser.Click("Edit");
            string renamed = Data.Unique("改名");
            browser.Click("Update", new Dictionary<string, string> { { browser.NameOfInputWithValue(child.CategoryName), renamed } });
            Assert.Equal("更新成功", browser.Text("lbNotice"));
            Assert.Contains(">　|--" + renamed + "<", browser.Html);

            browser.PostBack(Content + "CateList", Form("CateList", parent.CategoryID.ToString()));
            // Deleting a parent that still has a child is refused with a notice, and the parent
            // row stays.
            browser.Click("Delete");
            Assert.Equal("该分类下还有子类，请删除所有子类。", browser.Text("lbNotice"));
            browser.Click("添加子类目");
            string added = Data.Unique("新子类");
            // The insert box is taken to be the first form field whose name contains DetailsView1.
            browser.Click("Insert", new Dictionary<string, string> { { browser.Fields().Keys.First(k => k.Contains("DetailsView1")), added } });
            Assert.Equal("新建成功", browser.Text("lbNotice"));

            // The root button opens the same insert form. The database check then expects ParentID
            // 0 for the new root and the parent's ID for the new child.
            browser.Post(Form(), Content + "btnAddRootCate");
            string root = Data.Unique("新根");
            browser.Click("Insert", new Dictionary<string, string> { { browser.Fields().Keys.First(k => k.Contains("DetailsView1")), root } });
            using (BraviRaDataContext db = new BraviRaDataContext())
            {
                Assert.Equal(parent.CategoryID, db.Categories.Single(c => c.CategoryName == added).ParentID);
                Assert.Equal(0, db.Categories.Single(c => c.CategoryName == root).ParentID);
            }

            browser.PostBack(Content + "CateList", Form("CateList", child.CategoryID.ToString()));
            // The child now has no children of its own, so its delete succeeds and its line leaves
            // the tree.
            browser.Click("Delete");
            Assert.Equal("删除成功", browser.Text("lbNotice"));
            Assert.DoesNotContain(">　|--" + renamed + "<", browser.Html);
        }

        [Fact]
        public void SiteSettingsAreSavedCheckedAndReset()
        {
            Browser browser = new Browser();
            browser.Get("Admin/SysConfiger.aspx");
            // The current name and anonymous user ID are kept so the test can restore them at the
            // end.
            string name = browser.Fields()[Content + "tbSiteName"], anonymous = browser.Fields()[Content + "tbAnonymousUserID"];
            browser.Post(Form("tbSiteName", "校园二手"), Content + "btnConfirm");
            Assert.Equal("已经保存", browser.Text("lbNotice"));
            Assert.Equal("校园二手", browser.Fields()[Content + "tbSiteName"]);

            // An empty site name is not saved: the stored name stays the one saved just before.
            browser.Post(Form("tbSiteName", ""), Content + "btnConfirm");
            Assert.Equal("校园二手", SysInfoHandler.GetSysInfo().SiteName);
            // An anonymous user ID that no user has makes the save fail with the error notice.
            browser.Post(Form("tbSiteName", name, "tbAnonymousUserID", int.MaxValue.ToString()), Content + "btnConfirm");
            Assert.Equal("系统错误，或检查匿名账户UserID是否有效", browser.Text("lbNotice"));
            browser.Post(Form("tbSiteName", name, "tbAnonymousUserID", anonymous), Content + "btnConfirm");
            Assert.Equal("已经保存", browser.Text("lbNotice"));
            // Reset discards the name posted with it, and the form again shows the original name.
            browser.Post(Form("tbSiteName", "未保存"), Content + "btnReset");
            Assert.Equal("已恢复默认值", browser.Text("lbNotice"));
            Assert.Equal(name, browser.Fields()[Content + "tbSiteName"]);
        }

        [Fact]
        public void StockExportDownloadsOneRowPerItem()
        {
            ItemInfo info = Data.ItemInfo(Data.Category("库存").CategoryID, Data.Unique("导出书"), ItemInfoType.SecondBook);
            Item item = Data.Item(info.ItemInfoID, Data.User().UserID, ItemStatusEnum.SoldOut);

            // Get returns the raw response here, so the download headers and body can be read.
            HttpResponseMessage response = new Browser().Get("Admin/BizDataDown.aspx");
            // The file name carries today's date as yyyyMMdd. The body is XML text with ItemName,
            // ItemID and Status elements.
            Assert.Equal("StorageInfo" + DateTime.Today.ToString("yyyyMMdd") + ".xls", response.Content.Headers.ContentDisposition.FileName);
            string xml = response.Content.ReadAsStringAsync().Result;
            Assert.Contains("<ItemName>" + info.ItemName + "</ItemName>", xml);
            Assert.Contains("<ItemID>" + item.ItemID + "</ItemID>", xml);
            // Status is written as display text rather than the enum number.
            Assert.Contains("<Status>已卖出，未还款</Status>", xml);
        }
    }
}
