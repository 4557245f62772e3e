/*
 * Reads and writes bug reports through one data context held for each handler instance. It lists
 * reports newest first, copies edited fields onto a stored report, and inserts new reports with
 * both flags cleared and a current timestamp.
 */
using System;
using System.Linq;
using System.Web;
using BraviRa.Models;

namespace BraviRa.BLL
{
    public class BugHandler
    {
        private BraviRaDataContext db = new BraviRaDataContext();

        public IQueryable GetBugList() {
            var queryBugList = from b in db.BugReports
                               orderby b.id descending
                               select b;
                        
            return queryBugList;
        }
        public void UpdateBug(BugReport bug) {
            // Single throws unless exactly one report has bug.id, so an unknown id fails before
            // anything is submitted.
            var queryBugReport = (from b in db.BugReports
                                 where b.id == bug.id
                                 select b).Single();

            queryBugReport.IsChecked = bug.IsChecked;
            queryBugReport.IsSolved = bug.IsSolved;
            queryBugReport.LastUpdateTime = DateTime.Now;
            queryBugReport.BugContent = bug.BugContent;

            db.SubmitChanges();
        }
        public void InsertNewBug(BugReport bug) {
            bug.IsChecked = false;
            bug.IsSolved = false;
            bug.LastUpdateTime = DateTime.Now;

            db.BugReports.InsertOnSubmit(bug);
            db.SubmitChanges();
        }
    }
}
