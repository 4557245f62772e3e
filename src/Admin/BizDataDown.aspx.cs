/*
 * Builds a download of every item in storage: the page load gets the rows from GetStorageInfo,
 * turns them into a DataTable with ConvertToDataTable, places it in a DataSet and writes that as
 * XML into memory. The bytes are then sent as an attachment with an Excel content type, and the
 * response is ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BraviRa.Models;
using System.Data;
using System.IO;
using System.Text;
using System.Reflection;

namespace BraviRa.Admin
{
    public class BizDataDown : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取库存商品信息
            List<StorageInfo> ReadyItems = GetStorageInfo();
            // When the list is empty, ConvertToDataTable returns null, so the DataSet gets no
            // table and the download holds no rows.
            DataSet ds = new DataSet();
            //库存信息转化为DataTable
            DataTable dt = this.ConvertToDataTable<StorageInfo>(ReadyItems);
            if (dt != null)
                ds.Tables.Add(dt);
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new System.IO.StreamWriter(stream, System.Text.Encoding.UTF8);
            writer.Write("<?xml version=\"1.0\" standalone=\"yes\"?>");
            ds.WriteXml(writer);
            // Writing left the stream position at the end, so it is rewound before the whole
            // content is copied into the array.
            byte[] data = new Byte[stream.Length];
            stream.Seek(0, SeekOrigin.Begin);
            stream.Read(data, 0, data.Length);
            Response.Clear();
            Response.ContentType = "application/vnd.ms-excel";
            // The yyyyMMdd format gives eight digits (year, month, day), so the file name is
            // StorageInfo, those digits and .xls.
            Response.AddHeader("Content-Disposition", "attachment;filename=StorageInfo" + DateTime.Today.ToString("yyyyMMdd") + ".xls");
            Response.BinaryWrite(data);
            Response.Flush();
            // Ending the response here keeps the page's own markup out of the downloaded file.
            Response.End();
        }
        public List<StorageInfo> GetStorageInfo()
        {
            BraviRaDataContext db = new BraviRaDataContext();
            // Rows are sorted by the numeric status code before it is mapped to a display name, so
            // they group in code order, not alphabetically by name.
            var items = from item in db.Items
                        orderby item.Status
                        select new StorageInfo
                        {
                            CateName = item.ItemInfo.Category.CategoryName,
                            ItemName = item.ItemInfo.ItemName,
                            ItemID = item.ItemID,
                            UserName = item.User.UserName,
                            AddDate = item.AddTime,
                            Status = StatusMapper.ConvertToDisplayName(typeof(ItemStatusEnum),item.Status)
                        };
            return items.ToList();
        }

        /// <summary>
        /// Returns null for a null or empty list. Columns are the public instance properties of T
        /// and are added while the first non-null element is read. Null elements are skipped, so a
        /// list holding only nulls gives a table named after T with no columns and no rows.
        /// </summary>
        private DataTable ConvertToDataTable<T>(IList<T> list)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            DataTable dt = new DataTable(typeof(T).Name);
            DataColumn column;
            DataRow row;
            PropertyInfo[] myPropertyInfo = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (T t in list)
            {
                if (t == null)
                {
                    continue;
                }
                row = dt.NewRow();
                for (int i = 0, j = myPropertyInfo.Length; i < j; i++)
                {
                    PropertyInfo pi = myPropertyInfo[i];
                    string name = pi.Name;
                    if (dt.Columns[name] == null)
                    {
                        column = new DataColumn(name, pi.PropertyType);
                        dt.Columns.Add(column);
                    }
                    row[name] = pi.GetValue(t, null);
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

    }
}
