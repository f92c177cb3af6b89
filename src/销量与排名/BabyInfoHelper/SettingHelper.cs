namespace 销量与排名.BabyInfoHelper
{
    /// <summary>
    /// A user's settings, kept in &lt;user&gt;.txt.
    /// </summary>
    public class SettingHelper
    {
        public UserInfo UserDetailInfo { set; get; }

        /// <summary>
        /// 定时自动刷新排名
        /// </summary>
        public bool AutoSerach { set; get; }

        /// <summary>
        /// 开机启动
        /// </summary>
        public bool StartComputerOpen { set; get; }

        public bool BackGrounde { set; get; }
    }
}
