/*
 * Hands out per-year document sequence numbers tied to cases, and finds the record of a given
 * year. GetDocNo reuses the number already stored for the case in the current year. Otherwise it
 * stores the year's highest number plus one, and returns the number zero-padded to four digits.
 */
using System;
using System.Linq;
using SqlSugar;
namespace LawOA.Core
{
    public class DocYearFactory : DbContext<DocYearModel>
    {
        /// <summary>
        /// Static, so every DocYearFactory instance in the process shares this one lock.
        /// </summary>
        static readonly object docNoLock = new object();
        public DocYearModel GetByYear(int year)
        {
            const string whereSqlTemplate = "docyear={0}";
            string whereSql = string.Format(whereSqlTemplate, year);
            var list = Db.Queryable<DocYearModel>().Where(whereSql).ToList();
            // Only the first matching row is returned; no match gives null.
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
        public string GetDocNo(int caseid)
        {
            // Requests run at the same time take turns here, so two cases never read the same
            // maximum and get the same document number.
            lock (docNoLock)
            {
                int year = DateTime.Now.Year;
                DocYearModel m= CurrentDb.GetSingle(dm => dm.docyear == year && dm.caseid == caseid);
                int seqno;
                if (m!=null)
                {
                    seqno = m.docseqno;
                    return seqno.ToString().PadLeft(4, '0');
                }
                // For example, if the year's highest docseqno is 41, this case is stored with 42
                // and the method returns "0042". PadLeft never truncates, so numbers above 9999
                // keep all their digits.
                seqno = Db.Ado.GetInt(string.Format("select max(docseqno) from DocYear where docyear={0}", year))+1;
                m = new DocYearModel();
                m.caseid = caseid;
                m.docyear = year;
                m.docseqno = seqno;
                Insert(m);
                seqno = m.docseqno;
                return seqno.ToString().PadLeft(4, '0');
            }
        }
    }
}
