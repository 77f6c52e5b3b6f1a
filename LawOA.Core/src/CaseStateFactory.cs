/*
 * Exposes the inherited DbContext operations for case state records and adds nothing.
 */
using SqlSugar;
namespace LawOA.Core
{
    public class CaseStateFactory : DbContext<CaseStateModel>
    {

    }
}
