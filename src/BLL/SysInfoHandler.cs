/*
 * Keeps site-wide settings in a single SysInfo row and serves them through static getters.
 * GetSysInfo opens a new data context on each call and inserts a row of defaults when the table is
 * empty, so each getter triggers its own query. UpdateSysInfo copies new values onto the first
 * row. DefaultAnonymousUser caches the user named by AnonymousUserID in a static field, which
 * UpdateSysInfo clears after saving.
 */
using System.Linq;
using BraviRa.Models;

namespace BraviRa.BLL
{
    public class SysInfoHandler
    {
        /// <summary>
        /// Static, so the cached user is shared by all requests in the application until
        /// UpdateSysInfo resets it.
        /// </summary>
        private static User _defaultAnonymousUser;

        /// <summary>
        /// 获得SysInfo表对象
        /// </summary>
        public static SysInfo GetSysInfo()
        {
            BraviRaDataContext db = new BraviRaDataContext();
            SysInfo currentInfo = db.SysInfos.FirstOrDefault();
            //如果数据空，那么创建一个新的
            if (currentInfo == null)
            {
                // Defaults are rates of 1 and AnonymousUserID 0; saving here means later calls
                // find this row instead of creating another.
                currentInfo = new SysInfo()
                {
                    AnonymousUserID = 0,
                    DefaultFirstPriceRate = 1,
                    DefaultPaidBackPriceRate = 1,
                    DefaultSecondPriceRate = 1,
                    SiteDescription = "",
                    SiteName = "ixletor"
                };
                db.SysInfos.InsertOnSubmit(currentInfo);
                db.SubmitChanges();
            }
            return currentInfo;
        }


        /// <summary>
        /// 更新参数（更新之前请务必确定相应的UserID是存在的）
        /// </summary>
        public static bool UpdateSysInfo(SysInfo newInfo)
        {
            bool result = true;
            BraviRaDataContext db = new BraviRaDataContext();

            // Refuses the update when AnonymousUserID does not match an existing user, so
            // DefaultAnonymousUser can resolve after the change.
            if (db.Users.Where(u => u.UserID == newInfo.AnonymousUserID).SingleOrDefault() == null)
            {
                return false;
            }

            try
            {
                SysInfo currentInfo = db.SysInfos.FirstOrDefault();
                currentInfo.SiteDescription = newInfo.SiteDescription;
                currentInfo.SiteName = newInfo.SiteName;
                currentInfo.DefaultFirstPriceRate = newInfo.DefaultFirstPriceRate;
                currentInfo.DefaultPaidBackPriceRate = newInfo.DefaultPaidBackPriceRate;
                currentInfo.DefaultSecondPriceRate = newInfo.DefaultSecondPriceRate;
                currentInfo.AnonymousUserID = newInfo.AnonymousUserID;

                db.SubmitChanges();
                // Cleared only after a successful save, so the next DefaultAnonymousUser read
                // loads the user for the new ID.
                _defaultAnonymousUser = null;
            }
            catch
            {
                result = false;

            }

            return result;
        }

        /// <summary>
        /// 获得网站名称
        /// </summary>
        public static string GetSiteName()
        {
            return GetSysInfo().SiteName;
        }

        /// <summary>
        /// 获得网站描述
        /// </summary>
        public static string GetSiteDescription()
        {
            return GetSysInfo().SiteDescription;
        }

        /// <summary>
        /// 默认第一价格系数
        /// </summary>
        public static decimal GetDefaultFirstPriceRate()
        {
            return GetSysInfo().DefaultFirstPriceRate;
        }

        /// <summary>
        /// 默认返款价格系数
        /// </summary>
        public static decimal GetDefaultPaidBackPriceRate()
        {
            return GetSysInfo().DefaultPaidBackPriceRate;
        }

        /// <summary>
        /// 默认第二价格系数
        /// </summary>
        public static decimal GetDefaultSecondPriceRate()
        {
            return GetSysInfo().DefaultSecondPriceRate;
        }

        public static User DefaultAnonymousUser
        {
            get
            {
                // A lookup that finds no user leaves the field null, so the query is repeated on
                // each access until a match exists.
                if (_defaultAnonymousUser == null)
                {
                    BraviRaDataContext db = new BraviRaDataContext();
                    _defaultAnonymousUser =
                        db.Users.Where(u => u.UserID == GetSysInfo().AnonymousUserID).SingleOrDefault();
                }
                return _defaultAnonymousUser;
            }
        }
    }
}
