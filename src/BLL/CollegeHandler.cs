/*
 * Looks up colleges through a LINQ to SQL data context, one per handler instance. The first two
 * methods translate between a college ID and a college name. GetCollegeList returns a deferred
 * query, which BindToListControl fills into a drop-down.
 */
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using BraviRa.Models;

namespace BraviRa.BLL
{
    public class CollegeHandler
    {
        BraviRaDataContext db = new BraviRaDataContext();

        /// <summary>
        /// 根据学院id获取学院名
        /// </summary>
        /// <param name="collegeID">学院id</param>
        /// <returns>学院名</returns>
        public string GetCollegeNamebyID(int collegeID)
        {
            // SingleOrDefault gives null when no college has this ID and throws if more than one
            // does.
            string returnString = db.Colleges.Where(d => d.ID == collegeID).Select(d => d.CollegeName).SingleOrDefault();
            return returnString;
        }

        /// <summary>
        /// 根据学院名获取学院id
        /// </summary>
        /// <param name="collegeName">学院名</param>
        /// <returns>返回collegeID</returns>
        public int GetCollegeIDbyName(string collegeName)
        {
            // Gives 0 when no college has this name; duplicate names make SingleOrDefault throw.
            int returnInt = db.Colleges.Where(d => d.CollegeName == collegeName).Select(d => d.ID).SingleOrDefault();

            return returnInt;
        }


        /// <summary>
        /// 获取全部学院列表
        /// </summary>
        /// <returns></returns>
        public IQueryable GetCollegeList()
        {
            // The query runs only when enumerated, so the handler's data context must still be
            // usable at that point.
            var rtnData = from d in db.Colleges
                          select d;
            return rtnData;
        }


        /// <summary>
        /// 把学院列表绑定到指定的控件上
        /// </summary>
        /// <param name="listControl"></param>
        public void BindToListControl(DropDownList listControl)
        {
            // The text and value field names must match the Colleges entity's properties.
            listControl.DataSource = GetCollegeList();
            listControl.DataTextField = "CollegeName";
            listControl.DataValueField = "ID";
            listControl.DataBind();
        }
    }
}
