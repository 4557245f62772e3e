/*
 * Shows one item's details from the "id" query string, bound only on the first load. BindData
 * loads the item through ItemInfoHandler and wraps it in ItemInfoInIxletorModel for the name,
 * category, prices, stock and booked count. Remarks, book fields and the image are read straight
 * from the item. The item type decides the price text, whether the stock panel shows and whether
 * the book table shows; the book and ordinary-item branches each set these themselves.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BraviRa.Components;
using BraviRa.Models;
using BraviRa.BLL;

namespace BraviRa.Ixletor
{
    public partial class Detail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                BindData();
        }

        protected void BindData()
        {
            int itemInfoId = StringHelper.getNumFromString(Request.QueryString["id"]);
            if (itemInfoId == 0)
            {//若参数为空或nan（=0），跳转到错误页面
                // Redirect with one argument ends the response, so the lookup below never runs
                // with id 0.
                Response.Redirect("Error.aspx");
            }
            ItemInfoHandler itemInfoHanler = new ItemInfoHandler();
            ItemInfo itemInfo = itemInfoHanler.GetItemInfoByID(itemInfoId);
            if (itemInfo == null)
            {//如果没能得到对应的商品信息，跳转到错误页面
                // This also ends the response, so nothing below ever reads a null item.
                Response.Redirect("Error.aspx");
            }
            var itemInfoModel = new ItemInfoInIxletorModel(itemInfo);
            //设置页面信息（基本）
            lbItemName.Text = itemInfoModel.ItemInfoName;
            lbCateName.Text = Server.HtmlEncode(itemInfoModel.CategoryName);
           
            IsRecommand.Visible = itemInfoModel.IsRecommanded;
            //具体两价需要根据商品类型指定
            //设置库存量显示
            int availableVolume = itemInfoModel.Quantity;//总库存
            // Exactly one of the two stock panels is shown: a quantity of 0 or less shows the
            // out-of-stock panel.
            if (availableVolume > 0)
            {
                EnoughInventory.Visible = true;
                NonInventory.Visible = false;
            }
            else
            {
                EnoughInventory.Visible = false;
                NonInventory.Visible = true;
            }
            // For a book the saving is original minus discounted price: 30.00 and 12.50 show a
            // saving of 17.50.
            if (itemInfo.Type == (int)ItemInfoType.SecondBook)//课本
            {
                //显示原价
                lbOriginalPrice.Text = "原价：" + String.Format("{0:c}", itemInfoModel.OriginalPrice);
                // The quantity and booked count fill labels inside pnlStockInfo, which only this
                // book branch makes visible.
                lbQuantity.Text = availableVolume.ToString();//对应库存字段
                lbBookedQuantity.Text = itemInfoModel.BookedQuantity.ToString();//对应预订数量
                //计算为用户节省了（原价-优惠价）
                lbSecondPrice.Text = "淘淘二手价：" + String.Format("{0:c}", itemInfoModel.DiscountedPrice) + "　（为您节省了" + String.Format("{0:c}", itemInfoModel.OriginalPrice - itemInfoModel.DiscountedPrice) + "）";
                pnlStockInfo.Visible = true;
            }
            // Types other than SecondBook and SecondItem set no price label and leave both panels at
            // their markup defaults.
            if (itemInfo.Type == (int)ItemInfoType.SecondItem)// 普通商品
            {
                //显示现价
                lbSecondPrice.Text = "淘淘二手价：" + String.Format("{0:c}", itemInfoModel.DiscountedPrice);
                pnlStockInfo.Visible = false;
            }
            //设置备注信息
            if (itemInfo.Remarks != null)
            {
                // Only null gets the placeholder text; an empty string is shown as it is, leaving
                // the label blank.
                lbRemarks.Text = itemInfo.Remarks;
            }
            else
            { lbRemarks.Text = "暂无"; }
            //若商品是课本,显示课本信息
            if (itemInfo.Type == (int)ItemInfoType.SecondBook)
            {
                // The book fields come from the raw item, not from the model.
                tblBookInfo.Visible = true;
                lbISBN.Text = itemInfo.ISBN;
                lbAuthor.Text = itemInfo.Author;
                lbPublisher.Text = itemInfo.Publisher;
                lbVersion.Text = itemInfo.Version;
            }
            //若商品是一般商品，隐藏课本信息
            if (itemInfo.Type == (int)ItemInfoType.SecondItem)
            {
                tblBookInfo.Visible = false;
            }
            //显示图片
            if (!string.IsNullOrEmpty(itemInfo.ImageURL))
            {
                // The image is hidden when its URL is null or empty; otherwise its alt text is the
                // item's raw name.
                imgItemImage.Visible = true;
                imgItemImage.ImageUrl = itemInfo.ImageURL;
                imgItemImage.AlternateText = itemInfo.ItemName;
            }
            else//没有的话，隐藏控件
                imgItemImage.Visible = false;
        }
    }
}
