/*
 * Finds the year record for one year and one category abbreviation, using a parameterised where
 * clause.
 */
using System.Linq;
using SqlSugar;
namespace LawOA.Core
{
    public class CaseYearFactory : DbContext<CaseYearModel>
    {
        public CaseYearModel GetByYearAbbr(int year,string catabbr)
        {
            const string whereSql = "caseyear=@caseyear and catabbr=@catabbr";
            var list = Db.Queryable<CaseYearModel>().Where(whereSql, new { caseyear = year, catabbr = catabbr }).ToList();
            // When several rows match, the first in query order is returned; no match gives null.
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
    }
}
