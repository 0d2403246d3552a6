// Stand-in for DevExpress WinForms (not the vendor's code). The program imports this namespace but uses
// none of its types; this one type lets the import compile.
using System.ComponentModel;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXValidationProvider : Component { }
}
