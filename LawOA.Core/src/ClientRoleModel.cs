/*
 * Maps the ClientRole table through SqlSugar. rid is not an identity column, so callers assign it,
 * and catid ties a role to a case category, while rolename and roledesc stay null until set.
 */
using SqlSugar;

namespace LawOA.Core
{
    /// <summary>
    /// 当事人角色
    /// </summary>
    [SugarTable("ClientRole")]
    public class ClientRoleModel
    {
        private int _rid;
        [SugarColumn(IsPrimaryKey = true, IsIdentity = false)]
        public int rid { get => _rid; set => _rid = value; }
        private string _rolename;
        public string rolename { get => _rolename; set => _rolename = value; }
        private string _roledesc;
        public string roledesc { get => _roledesc; set => _roledesc = value; }
        private int _catid;
        public int catid { get => _catid; set => _catid = value; }
    }
}
