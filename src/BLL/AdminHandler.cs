/*
 * Reads and changes administrator records through one data context created with each handler
 * instance. Password changes and name lookups load the record through the ID lookup, so the entity
 * that is edited is tracked by the same context that submits it. Adding an account first runs the
 * name check and then inserts a level-1 record stamped with the caller's address and the current
 * time.
 */
namespace BraviRa.BLL
{
    using System;
    using System.Data.Linq;
    using System.Linq;
    using System.Web;

    using BraviRa.Models;

    public class AdminHandler
    {
        BraviRaDataContext db = new BraviRaDataContext();

        /// <summary>
        /// 获取管理员列表。
        /// </summary>
        /// <returns>管理员List。</returns>
        public IQueryable GetAdminList()
        {
            return db.Admins;
        }

        //修改用户密码
        public bool ModifyPwd(int adminID, string oldPwd, string newPwd)
        {
            try
            {
                Admin adm = GetAdminByID(adminID); 

                // The stored password is compared as an exact string. On a mismatch nothing is
                // submitted and false is returned.
                if (oldPwd == adm.AdminPassword)
                {
                    adm.AdminPassword = newPwd;
                    db.SubmitChanges();
                    return true;
                }
                return false;
            }
            catch
            {
                // Any failure is reported as false, including GetAdminByID throwing when no row
                // has this ID.
                return false;
            }
        }

        // 根据ID取得管理员实体
        public Admin GetAdminByID(int adminID)
        {
            // Single throws when no row or more than one row matches, so an unknown ID raises an
            // exception rather than returning null.
            Admin admin = db.Admins.Where(a => a.AdminID == adminID).Single();

            return admin;
        }

        // 返回管理员名字
        public string GetAdminNameByID(int id)
        {
            return GetAdminByID(id).AdminName;
        }

        /// <summary>
        /// 添加新管理员。
        /// </summary>
        /// <param name="adminName">新管理员帐户</param>
        /// <param name="pwd">新管理员密码</param>
        /// <returns>是否添加成功 (bool)</returns>
        public bool AddNewAdmin(string adminName, string pwd)
        {
            // An empty name, or one that is already stored, is refused before any insert. A null
            // name throws here, outside the try.
            if (adminName.Length == 0 || CheckAdminExists(adminName))
                return false;
            try
            {
                Admin na = new Admin { 
                    AdminName = adminName,
                    AdminPassword = pwd
                };
                na.AdminLevel = 1;
                // This needs a live HTTP request. Outside one, HttpContext.Current is null, and
                // the catch turns the error into false.
                na.LastIP = HttpContext.Current.Request.UserHostAddress;
                na.LastTime = DateTime.Now;
                db.Admins.InsertOnSubmit(na);
                db.SubmitChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 检测管理员是否存在。
        /// </summary>
        /// <param name="adminName">管理员名称</param>
        /// <returns>是否存在</returns>
        public bool CheckAdminExists(string adminName)
        {
            var ad = from a in db.Admins where a.AdminName == adminName select a;
            // Any matching row counts, so a name is reported as taken even if several rows share
            // it.
            if (ad.Count() > 0)
                return true;
            return false;
        }
    }
}
