/*
 * Reads, searches, inserts, updates and deletes user records through one data context created per
 * handler instance, so queries and SubmitChanges calls in every method act on the same tracked
 * objects. Before writing, inserts and updates run a duplicate check: a taken account name, or a
 * matching student number and user name pair, blocks the write and the method returns 0.
 * Successful writes return the record's UserID. ForeRegisterUser builds on InsertUser, falling
 * back to filling in the login of an existing record that has no account name.
 */
using System;
using System.Linq;
using BraviRa.Models;
using BraviRa.Components;
using System.Security.Cryptography;

namespace BraviRa.BLL
{
    public class UserHandler
    {
        //数据源
        BraviRaDataContext db = new BraviRaDataContext();
        /// <summary>
        /// 根据ID获取一个User的相关属性，但不筛选user。
        /// </summary>
        /// <param name="query">可以为：学号、用户名、昵称、QQ号、手机号。</param>
        /// <returns></returns>
        public IQueryable<User> GetUserList(string query)
        {
            // The numeric form of query is used only for the UserID match; non-numeric text gives
            // 0, e.g. "abc" becomes 0, while the text columns still match by substring.
            int queryNum = query.getNumFromString();
            // The query is returned unexecuted, so the filter runs when the caller enumerates it,
            // against this handler's context.
            var users = from u in db.Users
                        where u.UserName.Contains(query)
                        || u.AccountName.Contains(query)
                        || u.StudentsNo.Contains(query)
                        || u.UserID == queryNum
                        || u.OriginalID.Contains(query)
                        || u.Phone.Contains(query)
                        select u;
            return users;
        }
        /// <summary>
        /// 根据ID获取一个User的相关属性，但不筛选user。 用于绑定产品和供应者 两个下拉列表
        /// </summary>
        /// <param name="query">可以为：学号、用户名、昵称、QQ号、手机号。</param>
        /// <returns></returns>
        public IQueryable GetUserListForRadioButtonList(string query)
        {
            var users = from u in GetUserList(query)
                        select new { u.UserID, UserDescription = u.UserName + "（" + u.StudentsNo + "）" };
            return users;
        }
        /// <summary>
        /// 获取全部的User
        /// </summary>
        /// <returns></returns>
        public IQueryable GetAllUser()
        {
            var result = from u in db.Users
                         select u;
            return result;
        }

        /// <summary>
        /// Copies every editable field, including password and OriginalID, onto the tracked row;
        /// UserID and RegisterDate are left as stored. Returns 0 when another user would conflict.
        /// </summary>
        public int UpdateUserDetail(User userToUpdate)
        {
            if (IfUserCanBeUpdated(userToUpdate))
            {
                //注意场地只有超级管理员才有修改权限
                var user = db.Users.Where(u => u.UserID == userToUpdate.UserID).Single();
                user.AccountName = userToUpdate.AccountName;
                user.StudentsNo = userToUpdate.StudentsNo;
                user.UserName = userToUpdate.UserName;
                user.AccountPassword = userToUpdate.AccountPassword;
                user.CollegeID = userToUpdate.CollegeID;
                user.Contact = userToUpdate.Contact;
                user.DormID = userToUpdate.DormID;
                user.Email = userToUpdate.Email;
                user.ImageUrl = userToUpdate.ImageUrl;
                user.IsInfoOpen = userToUpdate.IsInfoOpen;
                user.Phone = userToUpdate.Phone;
                user.Remarks = userToUpdate.Remarks;
                user.RoomNum = userToUpdate.RoomNum;
                user.Birthday = userToUpdate.Birthday;
                user.OriginalID = userToUpdate.OriginalID;
                db.SubmitChanges();
                return user.UserID;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Only Phone, StudentsNo and UserName are copied; other fields of the argument are
        /// ignored.
        /// </summary>
        public int UpdateUser(User userToUpdate)
        {
            #region
            if (IfUserCanBeUpdated(userToUpdate))
            {
                //注意场地只有超级管理员才有修改权限
                var user = db.Users.Where(u => u.UserID == userToUpdate.UserID).Single();
                user.Phone = userToUpdate.Phone;
                user.StudentsNo = userToUpdate.StudentsNo;
                user.UserName = userToUpdate.UserName;
                db.SubmitChanges();
                return user.UserID;
            }
            else
            {
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// Returns 0 for a duplicate, otherwise the UserID read from the entity after
        /// SubmitChanges.
        /// </summary>
        public int InsertUser(User user)
        {
            if (IfUserExists(user))
            {
                return 0;
            }
            else
            {
                // Without an account name, the student number becomes both login name and
                // password, e.g. StudentsNo "2019001" gives AccountName and AccountPassword
                // "2019001".
                if (string.IsNullOrEmpty(user.AccountName))
                {
                    user.AccountName = user.StudentsNo;
                    user.AccountPassword = user.StudentsNo;
                } 
                // RegisterDate is always set here, replacing any value passed in.
                user.RegisterDate = DateTime.Now;
                db.Users.InsertOnSubmit(user);
                db.SubmitChanges();
                return user.UserID;
            }
        }


        /// <summary>
        /// Conflicts are rows with a different UserID sharing the AccountName, or sharing both
        /// StudentsNo and UserName; excluding the user's own ID lets an unchanged record pass.
        /// </summary>
        public bool IfUserCanBeUpdated(User user)
        {
            var result = from u in db.Users
                         where u.UserID != user.UserID
                         &&
                         (
                             (u.AccountName == user.AccountName)
                             || (u.StudentsNo == user.StudentsNo && u.UserName == user.UserName)
                         )
                         select u;
            if (result.Count() > 0)
                return false;
            else
                return true;
        }


        /// <summary>
        /// Same conflict rules as IfUserCanBeUpdated but without excluding any ID, so it suits
        /// records not yet stored.
        /// </summary>
        public bool IfUserExists(User user)
        {
            var result = from u in db.Users
                         where ((u.AccountName == user.AccountName)
                             || (u.StudentsNo == user.StudentsNo && u.UserName == user.UserName))
                         select u;
            if (result.Count() > 0)
                return true;
            else
                return false;//若修改时包含这个user本身，有问题
        }

        /// <summary>
        /// Returns the deleted ID, or 0 when the ID is unknown or SubmitChanges throws.
        /// </summary>
        public int DeleteUser(int UserID)
        {
            User user = GetUserByID(UserID);
            if (user != null)
            {
                try
                {
                    db.Users.DeleteOnSubmit(user);
                    db.SubmitChanges();
                    return user.UserID;
                }
                catch
                {
                    return 0;
                }
            }
            else
                return 0;
        }

        /// <summary>
        /// 根据userID获取一个User实体，如果不存在，则返回null
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public User GetUserByID(int userID)
        {
            // SingleOrDefault yields null when no row matches.
            var user = (from u in db.Users
                        where u.UserID == userID
                        select u).SingleOrDefault();
            return user;
        }

        /// <summary>
        /// 根据userid获取name，用于iframe中的单位等
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public string GetUserNameByID(int userID)
        {
            // An unknown ID yields an empty string rather than null.
            var user = GetUserByID(userID);
            if (user == null)
                return "";
            else
                return user.UserName;
        }

        /// <summary>
        /// When InsertUser refuses the record as a duplicate, this looks for an existing row with
        /// the same student number, user name and phone but an empty account name, and gives it the
        /// submitted login name and password.
        /// </summary>
        public int ForeRegisterUser(User user)
        {
            var result = InsertUser(user);
            if (result > 0)
                return result;
            else
            {
                try
                {
                    // Single throws when there is no such row or more than one; the catch turns
                    // both cases into 0.
                    var emptyUser = (from u in db.Users
                                     where u.StudentsNo == user.StudentsNo
                                     && u.UserName == user.UserName
                                     && u.Phone == user.Phone //默认昵称用户名 ，应该就是为了确认第二批的记录
                                     && u.AccountName == string.Empty
                                     select u).Single();
                    emptyUser.AccountName = user.AccountName;
                    emptyUser.AccountPassword = user.AccountPassword;
                    db.SubmitChanges();
                    return emptyUser.UserID;
                }
                catch
                {
                    return 0;
                }
            }

        }

        /// <summary>
        /// Commits pending edits to entities obtained through this handler, such as one returned by
        /// GetUserByID.
        /// </summary>
        public void SubmitChanges()
        {
            db.SubmitChanges();
        }
    }
}
