namespace PPSCodeVerify.My {
    using Microsoft.VisualBasic.ApplicationServices;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyApplication : ApplicationBase {
    }
}
