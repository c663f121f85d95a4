namespace QuickZip.MiniHtml2 {
    /// <summary>
    /// Defines a callback function that handle resource validation
    /// </summary>
    public delegate void ValidateValueCallback(object sender, ValidateValueEventArgs e);
}
