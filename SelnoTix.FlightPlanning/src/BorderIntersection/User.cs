namespace SelnoTix.Domain.BorderIntersection
{
    /// <summary>The account (PPS name) and user name the border intersection service calculates for.</summary>
    public class User
    {
        public string PPSName { get; set; }
        public string PPSUserName { get; set; }
    }
}
