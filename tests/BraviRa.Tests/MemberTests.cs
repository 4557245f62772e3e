/*
 * Drives the admin member pages through Browser against rows that Data inserts directly, then
 * checks both the page text and the stored rows. Controls are posted under the master page's
 * content prefix. Results are read back from notice labels or, through Stored, from a fresh data
 * context. Steps within a test build on one another, since each Post or Click uses the form on the
 * page left by the previous request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class MemberTests
    {
        /// <summary>
        /// Name prefix of controls inside the master page's ContentPlaceHolder1; Form puts it
        /// before every field name.
        /// </summary>
        private const string Content = "ctl00$ContentPlaceHolder1$";

        private static Dictionary<string, string> Form(params string[] pairs)
        {
            return Browser.Form(Content, pairs);
        }

        /// <summary>
        /// A new context per call reads what the site wrote, not a cached entity. It returns null
        /// once the row is gone.
        /// </summary>
        private static User Stored(int userID)
        {
            using (BraviRaDataContext db = new BraviRaDataContext())
                return db.Users.SingleOrDefault(u => u.UserID == userID);
        }

        [Fact]
        public void MembersAreSearchedEditedDeletedAndAdded()
        {
            // This user has no account name but a unique phone, so searching by phone lists just
            // this user.
            User user = Data.Add(new User { UserName = Data.Unique("会员"), StudentsNo = Data.Unique("s"), Phone = Data.Unique("139"), RegisterDate = DateTime.Now });
            User seller = Data.User("卖家");
            // The seller owns an on-sale item, which is why deleting the seller is refused further
            // down.
            Data.Item(Data.ItemInfo(Data.Category("会员").CategoryID, "书", ItemInfoType.SecondBook).ItemInfoID, seller.UserID, ItemStatusEnum.OnSale);

            Browser browser = new Browser();
            browser.Get("Admin/UserManage.aspx");
            // No user list is rendered before a search.
            Assert.DoesNotContain("UserList", browser.Html);
            browser.Post(Form("tbUserSearch", user.Phone), Content + "btnSearch");
            Assert.Contains(user.UserName, browser.Html);
            browser.Post(Form("tbUserSearch", ""), Content + "btnSearch");
            Assert.DoesNotContain(user.UserName, browser.Html);

            browser.Post(Form("tbUserSearch", user.Phone), Content + "btnSearch");
            // With one user listed, the first edit link is this user's row.
            browser.Click("编辑");
            string renamed = Data.Unique("改");
            // The edit row's textbox names are generated, so the name field is found by the value
            // it currently shows.
            browser.Click("保存", new Dictionary<string, string> { { browser.NameOfInputWithValue(user.UserName), renamed } });
            Assert.Equal("用户修改成功", browser.Text("lbNotice"));
            Assert.Equal(renamed, Stored(user.UserID).UserName);

            string added = Data.Unique("新");
            // Fills the insert row: every field ending in TextBox gets a unique value, and the
            // user-name box gets "added", so the new row can be found in the page afterwards.
            Dictionary<string, string> insert = browser.Fields().Keys.Where(k => k.EndsWith("TextBox")).ToDictionary(k => k, k => k.EndsWith("UserNameTextBox") ? added : Data.Unique("1"));
            browser.Click("新建", insert);
            Assert.Equal("用户新建成功", browser.Text("lbNotice"));
            Assert.Contains(added, browser.Html);

            browser.Post(Form("tbUserSearch", user.Phone), Content + "btnSearch");
            // This user owns nothing, so the delete goes through and the row is gone.
            browser.Click("删除");
            Assert.Null(Stored(user.UserID));
            // The seller is found by AccountName, which Data.User sets.
            browser.Post(Form("tbUserSearch", seller.AccountName), Content + "btnSearch");
            browser.Click("删除");
            Assert.Equal("用户删除错误，请先行确认此用户无订单无物品在库。", browser.Text("lbNotice"));
            // The refused delete leaves the row in place.
            Assert.NotNull(Stored(seller.UserID));
        }

        [Fact]
        public void MemberDetailAddsShowsAndSavesAMember()
        {
            // The account name of this user is reused below to force a failed add.
            User taken = Data.User();
            Browser browser = new Browser();
            browser.Get("Admin/UserDetail.aspx");
            string account = Data.Unique("acc");
            // The date is posted as eight digits, year then month then day, the same form the
            // birthday check below relies on.
            browser.Post(Form("tbUserName", Data.Unique("详"), "tbStudentsNo", Data.Unique("s"), "tbAccountName", account, "tbAccountPassword", "pw", "tbRegisterDate", "20240131"), Content + "btnSubmit");
            Assert.Equal("添加新用户成功，现在可以继续添加新用户。", browser.Text("lbNotice"));
            // After an add the page shows the new ID. The next post on the same page edits that
            // user rather than adding another, as the notice and the stored phone show.
            int id = int.Parse(browser.Text("lbUserID"));
            Assert.Equal("pw", Stored(id).AccountPassword);
            browser.Post(Form("tbPhone", "13600000000"), Content + "btnSubmit");
            Assert.Equal("修改成功", browser.Text("lbNotice"));
            Assert.Equal("13600000000", Stored(id).Phone);

            browser.Get("Admin/UserDetail.aspx");
            // A duplicate account name with the other fields blank makes the add fail.
            browser.Post(Form("tbUserName", "x", "tbAccountName", taken.AccountName), Content + "btnSubmit");
            Assert.Equal("添加出错，请查找原因，并再次尝试", browser.Text("lbNotice"));

            // With ?ID the page loads the existing user into its fields.
            browser.Get("Admin/UserDetail.aspx?ID=" + id);
            Assert.Contains("value=\"" + account + "\"", browser.Html);
            // ListCollege "2" is stored as CollegeID 2, and "19991231" is parsed into the Birthday
            // date.
            browser.Post(Form("tbPhone", "13700000000", "ListCollege", "2", "tbBirthDay", "19991231", "tbOriginalID", "原42"), Content + "btnSubmit");
            Assert.Equal("修改成功", browser.Text("lbNotice"));
            Assert.Equal("13700000000", Stored(id).Phone);
            Assert.Equal(2, Stored(id).CollegeID);
            Assert.Equal(new DateTime(1999, 12, 31), Stored(id).Birthday);
            Assert.Equal("原42", Stored(id).OriginalID);

            browser.Get("Admin/UserDetail.aspx?ID=" + int.MaxValue);
            // An ID with no user redirects to the admin error page.
            Assert.EndsWith("/Admin/Error.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void MembersItemsAreFilteredAndOnlyOnSaleOnesDeleted()
        {
            User user = Data.User("物品");
            ItemInfo info = Data.ItemInfo(Data.Category("物品").CategoryID, Data.Unique("寄卖"), ItemInfoType.SecondBook);
            Item onSale = Data.Item(info.ItemInfoID, user.UserID, ItemStatusEnum.OnSale);
            Item sold = Data.Item(info.ItemInfoID, user.UserID, ItemStatusEnum.SoldOut);
            // The insert leaves status and prices unset. IsSecond is set false by a separate
            // update after it.
            Item notSecond = Data.Add(new Item { ItemInfoID = info.ItemInfoID, UserID = user.UserID, AddTime = DateTime.Now });
            using (BraviRaDataContext db = new BraviRaDataContext())
            {
                db.Items.Single(i => i.ItemID == notSecond.ItemID).IsSecond = false;
                db.SubmitChanges();
            }

            Browser browser = new Browser();
            browser.Get("Admin/UserDetail.aspx?ID=" + user.UserID);
            browser.Click("寄卖物品");
            Assert.Contains("<td>" + onSale.ItemID + "</td>", browser.Html);
            Assert.Contains("已卖出，未还款", browser.Html);
            // The default list shows this member's second-hand items of every status and hides the
            // one with IsSecond false.
            Assert.DoesNotContain("<td>" + notSecond.ItemID + "</td>", browser.Html);

            // The dropdown's generated name is found by its suffix among the current form fields.
            string statusList = browser.Fields().Keys.Single(k => k.EndsWith("ItemStatusList"));
            // An auto-postback with SoldOut selected filters out the on-sale item.
            browser.PostBack(statusList, new Dictionary<string, string> { { statusList, ((int)ItemStatusEnum.SoldOut).ToString() } });
            Assert.DoesNotContain("<td>" + onSale.ItemID + "</td>", browser.Html);
            // The filter value is posted again so the list keeps it. The first delete link is then
            // the sold item's, and the page refuses it with a notice.
            browser.Click("删除", new Dictionary<string, string> { { statusList, ((int)ItemStatusEnum.SoldOut).ToString() } });
            Assert.Equal("Only the Items can be delete whose Item.Status==(int)ItemStatusEnum.OnSale", browser.Text("lbNotice"));

            string radio = browser.Fields().Keys.Single(k => k.EndsWith("RadioButtonIsSecond"));
            // "-1" is the All entry. Choosing false for the radio lists the non-second item.
            browser.PostBack(radio, new Dictionary<string, string> { { statusList, "-1" }, { radio, "false" } });
            Assert.Contains("<td>" + notSecond.ItemID + "</td>", browser.Html);
            browser.PostBack(radio, new Dictionary<string, string> { { statusList, "-1" }, { radio, "true" } });
            // With All selected and IsSecond true, the first delete link is expected to be
            // onSale's, the earlier inserted of the two listed items.
            browser.Click("删除", new Dictionary<string, string> { { statusList, "-1" } }, index: 0);
            Assert.Equal("Success. Deleted Item(ID= " + onSale.ItemID + " )", browser.Text("lbNotice"));
            // The row stays listed, now with the Deleted status name. The check below confirms the
            // row is kept with status Deleted, not removed.
            Assert.Contains("<td>" + BLL.ItemHandler.GetStatusName((int)ItemStatusEnum.Deleted) + "</td>", browser.Html);
            using (BraviRaDataContext db = new BraviRaDataContext())
                Assert.Equal((int)ItemStatusEnum.Deleted, db.Items.Single(i => i.ItemID == onSale.ItemID).Status);
        }

        [Fact]
        public void MembersOrdersAreListedWithStatusNamesAndFiltered()
        {
            User user = Data.User("订单");
            Order sent = Data.Add(new Order { UserID = user.UserID, Status = (int)OrderStatusEnum.Sending, OrderDate = DateTime.Now });
            // Status is left unset, so it is stored as code 0, which displays as the first
            // OrderStatusEnum name asserted below.
            Order fresh = Data.Add(new Order { UserID = user.UserID, OrderDate = DateTime.Now });

            Browser browser = new Browser();
            browser.Get("Admin/UserDetail.aspx?ID=" + user.UserID);
            browser.Click("订单");
            Assert.Contains("<td>" + sent.OrderID + "</td>", browser.Html);
            Assert.Contains("已发送", browser.Html);
            Assert.Contains("未付款未处理", browser.Html);

            string statusList = browser.Fields().Keys.Single(k => k.EndsWith("OrderStatusList"));
            // Filtering by Sending keeps the sent order and drops the one with code 0.
            browser.PostBack(statusList, new Dictionary<string, string> { { statusList, ((int)OrderStatusEnum.Sending).ToString() } });
            Assert.Contains("<td>" + sent.OrderID + "</td>", browser.Html);
            Assert.DoesNotContain("<td>" + fresh.OrderID + "</td>", browser.Html);
        }
    }
}
