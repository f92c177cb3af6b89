/*
 * Borderless, centered wait message for update checks; the form adds no behavior.
 */
using System.Windows.Forms;

namespace dd盯梢
{
    /// <summary>
    /// 检查更新时显示的等待窗口，由检查更新的线程关闭。
    /// </summary>
    public partial class FormUpdateLoading : Form
    {
        public FormUpdateLoading()
        {
            InitializeComponent();
        }
    }
}
