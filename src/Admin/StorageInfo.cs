/*
 * A plain data holder pairing an item's category, name and ID with a user name, an added date and
 * a status string, with no logic of its own.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BraviRa.Admin
{
    public class StorageInfo
    {
        public string CateName { get; set; }
        public string ItemName { get; set; }
        public string UserName { get; set; }
        public int ItemID { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime AddDate { get; set; }
        public string Status { get; set; }
    }
}
