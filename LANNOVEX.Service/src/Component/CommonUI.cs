using System.Web.UI.WebControls;

namespace LANNOVEX.Component
{
    /// <summary>
    /// 列表控件的公用方法
    /// </summary>
    public class CommonUI
    {
        /// <summary>
        /// Selects the item with this value; the list stays as it is when no item has it.
        /// </summary>
        public static void SetListControlValue(ListControl list, string value)
        {
            ListItem item = list.Items.FindByValue(value);
            if (item != null)
            {
                list.ClearSelection();
                item.Selected = true;
            }
        }

        /// <summary>
        /// Sets Selected of the item with this value.
        /// </summary>
        public static void SetListControl(ListControl list, string value, bool selected)
        {
            ListItem item = list.Items.FindByValue(value);
            if (item != null)
            {
                item.Selected = selected;
            }
        }
    }
}
