using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class StorefrontTests
    {
        [Fact]
        public void HomeShowsTheCategoriesAndTheRecommendedAndNewestItems()
        {
            Category category = Data.Category("首页");
            ItemInfo info = Data.Add(new ItemInfo { ItemName = Data.Unique("推荐书"), CategoryID = category.CategoryID, ISBN = "1", OriginalPrice = 30m, FirstPrice = 20m, SecondPrice = 12m, IsRecommanded = true });
            Data.Item(info.ItemInfoID, Data.User().UserID, ItemStatusEnum.OnSale);

            Browser browser = new Browser();
            browser.Get("");
            Assert.EndsWith("/Ixletor/Default.aspx", browser.Url.AbsolutePath);
            Assert.Contains("list.aspx?id=" + category.CategoryID + "\">", browser.Html);
            Assert.Contains("Detail.aspx?id=" + info.ItemInfoID + "'>" + info.ItemName, browser.Html);
            Assert.Equal("0", browser.Text("lbItemCountInCart"));
        }
    }
}
