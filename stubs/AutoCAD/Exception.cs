// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.Exception (acdbmgd.dll), so that
// Csv_Functions builds and runs outside AutoCAD. Inside AutoCAD, reference acdbmgd.dll instead.
namespace Autodesk.AutoCAD.Runtime
{
    public class Exception : System.Exception
    {
    }
}
