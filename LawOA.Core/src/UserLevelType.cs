namespace LawOA.Core
{
    /// <summary>
    /// 用户类型，可扩展
    /// </summary>
    public class UserLevelType
    {
        /// <summary>
        /// 律师
        /// </summary>
        public const int Lawyer = 3;
        /// <summary>
        /// 合伙人
        /// </summary>
        public const int Partner = 10;
        /// <summary>
        /// 管理员
        /// </summary>
        public const int Administrater = 99;
    }

    /// <summary>
    /// 岗位权限，对应用户类型的级别
    /// </summary>
    public enum Employees_Power
    {
        LawManagement = UserLevelType.Lawyer,
        DeputyDirector = UserLevelType.Partner,
        SealManagement = UserLevelType.Partner
    }
}
