namespace SelnoTix.Foundation.BeldeZa.BraraFenAirportServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetAirportCompletedEventHandler(object sender, GetAirportCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void CheckOnetimeGuidCompletedEventHandler(object sender, CheckOnetimeGuidCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetOnetimeGuidCompletedEventHandler(object sender, GetOnetimeGuidCompletedEventArgs e);
}
