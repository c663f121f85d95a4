namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Defines a callback function that handle resource validation
    /// </summary>
    public delegate void ValidateValueCallback(object sender, ValidateValueEventArgs e);
}

namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Passed to a ValidateValueCallback when a resource is validated.
    /// </summary>
    public class ValidateValueEventArgs : System.EventArgs {
    }
}
