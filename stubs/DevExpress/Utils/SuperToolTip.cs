// Stand-in for DevExpress WinForms (not the vendor's code): a tool tip made of title, text and separator items.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();

        /// <summary>The tip as plain text, one line per item, for a WinForms ToolTip.</summary>
        public override string ToString()
        {
            return string.Join("\n", Items.Select(i => i.Text).Where(t => !string.IsNullOrEmpty(t)));
        }
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipSeparatorItem : BaseToolTipItem { }
}
