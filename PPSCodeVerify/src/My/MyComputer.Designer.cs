namespace PPSCodeVerify.My {
    using Microsoft.VisualBasic.Devices;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : Computer {
        
        [System.Diagnostics.DebuggerHiddenAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() {
        }
    }
}
