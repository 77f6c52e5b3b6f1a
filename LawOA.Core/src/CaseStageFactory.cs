/*
 * Exposes the inherited DbContext operations for case stage records and adds nothing.
 */
using SqlSugar;
namespace LawOA.Core
{
    public class CaseStageFactory : DbContext<CaseStageModel>
    {

    }
}
