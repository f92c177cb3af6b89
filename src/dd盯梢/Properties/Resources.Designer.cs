namespace dd盯梢.Properties
{
    using System;

    /// <summary>
    /// 强类型资源类：登录窗口和主窗口标题栏按钮的图片。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("dd盯梢.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap 最小化悬停图标21x20
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("最小化悬停图标21x20"))); }
        }

        internal static System.Drawing.Bitmap 找人特效最小化悬停图标21x20
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("找人特效最小化悬停图标21x20"))); }
        }

        internal static System.Drawing.Bitmap 最小化图标21x20
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("最小化图标21x20"))); }
        }

        internal static System.Drawing.Bitmap 关闭悬停图标21x20
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("关闭悬停图标21x20"))); }
        }

        internal static System.Drawing.Bitmap 关闭_悬停
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("关闭_悬停"))); }
        }

        internal static System.Drawing.Bitmap 关闭图标21x20
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("关闭图标21x20"))); }
        }
    }
}
