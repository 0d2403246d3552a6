// Stand-in for DevExpress WinForms (not the vendor's code). The program imports these namespaces but uses
// none of their types; one type in each lets the imports compile.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : BaseView { }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView : BaseView { }
}
