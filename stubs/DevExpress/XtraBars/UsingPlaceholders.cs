// Stand-in for DevExpress WinForms (not the vendor's code): namespaces that the program names in
// `using` lines but takes no type from. Each holds one type so that the `using` compiles.
namespace DevExpress.XtraCharts
{
    public static class XtraChartsNamespace { }
}

namespace DevExpress.XtraCharts.Controls
{
    public static class XtraChartsControlsNamespace { }
}

namespace DevExpress.Data.Mask
{
    public static class DataMaskNamespace { }
}

namespace DevExpress.Utils.Drawing
{
    public static class UtilsDrawingNamespace { }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    public static class DockingHelpersNamespace { }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public static class RibbonGalleryNamespace { }
}
