/*
 * Reads dormitories through one data context held per handler instance. It looks up a name by ID
 * or an ID by name, and binds the full list to a DropDownList that shows DormName with ID as the
 * value.
 */
using System.Linq;
using System.Web.UI.WebControls;
using BraviRa.Models;
using System.Web.UI;

namespace BraviRa.BLL
{
    /// <summary>
    /// 宿舍业务处理
    /// </summary>
    public class DormHandler
    {
        private BraviRaDataContext db = new BraviRaDataContext();
        /// <summary>
        /// 通过ID获得宿舍名称
        /// </summary>
        public string GetDormNamebyID(int dormID)
        {
            // Returns null when no dormitory has the ID.
            return db.Dormitories.Where(d => d.ID == dormID).Select(d => d.DormName).SingleOrDefault();
        }

        /// <summary>
        /// 通过宿舍名查找ID
        /// </summary>
        public int GetDormIDbyName(string dormName)
        {
            // Returns 0 when the name is not found, since SingleOrDefault yields the default int;
            // a name shared by two rows throws.
            var dorm = db.Dormitories.Where(d => d.DormName == dormName).Select(d => d.ID).SingleOrDefault();
            return dorm;
        }

        /// <summary>
        /// 获得宿舍列表
        /// </summary>
        public IQueryable GetDormList()
        {
            var list = db.Dormitories.Select(d => d);
            return list;
        }

        /// <summary>
        /// 将宿舍按照列表绑定到一个DropDownList中
        /// </summary>
        public void BindToListControl(DropDownList listControl)
        {
            listControl.DataSource = GetDormList();
            listControl.DataTextField = "DormName";
            listControl.DataValueField = "ID";
            listControl.DataBind();
        }
    }
}
