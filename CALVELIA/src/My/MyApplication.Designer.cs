using Microsoft.VisualBasic;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace CALVELIA.My
{
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
