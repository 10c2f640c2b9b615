/*
 * Right-button presses skip the base DataGridView handling, so the selection stays and MouseDown
 * handlers are not raised.
 */
using System.Windows.Forms;

namespace STEP
{
    /// <summary>
    /// 多段数据表：右键只弹出菜单，不改变已选的行。Mono的DataGridView按右键时也会重新选择单元格。
    /// </summary>
    class MCDataGridView : DataGridView
    {
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                base.OnMouseDown(e);
            }
        }
    }
}
