/*
 * Exposes a user's PPS subscription details as read-only, display-annotated properties that a
 * property grid can list under one category. The constructor builds one verification object from
 * the current account's name. Nearly every getter forwards to that object, turning numbers and
 * flags into text. The directory and computer name are instead looked up fresh on each read.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;

namespace LanraBex
{
    public class clsPPSUserProfileSettings
    {
        /// <summary>
        /// Created once in the constructor, and every subscription getter reads from this same
        /// instance, so their values stay tied to the account name given at construction.
        /// </summary>
        private PPSCodeVerify.Verify CodeVerify;
        /// <summary>
        /// Kept so PPSDir can reach the account again at read time, not only at construction.
        /// </summary>
        private ASInterfaces.UserInterfaces.IUser CurrentUser;


        /// <summary>
        /// The user and its CurrentAccount must not be null, because the account name is read here
        /// at once to build the verifier.
        /// </summary>
        public clsPPSUserProfileSettings(ASInterfaces.UserInterfaces.IUser user)
        {
            CurrentUser = user;
            CodeVerify = new PPSCodeVerify.Verify(CurrentUser.CurrentAccount.Name);
        }



        /// <summary>
        /// Each property carries the same attribute set: Browsable and ReadOnly(true) make a
        /// property grid show the value but refuse edits, and Category groups them all under
        /// General.
        /// </summary>
        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Geographical Coverage")]
        [Description("List of geographical areas covered by the PPS subscription")]
        public string GeoCoverage { get { return CodeVerify.GeoCoverage; } }

        /// <summary>
        /// Weight limits are returned as text through ToString, so a grid shows them unformatted
        /// and callers must parse them before any numeric comparison.
        /// </summary>
        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Flight planning up to")]
        [Description("The maximum weight (in Lbs) of an aircraft that can be used in normal flight planning")]
        public string MaxFltWeight { get { return CodeVerify.MaxWeight.ToString(); } }

        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Scheduled flight planning up to")]
        [Description("The maximum weight (in Lbs) of an aircraft that can be used in scheduled flight planning")]
        public string MaxSchWeight { get { return CodeVerify.MaxWeight.ToString(); } }

        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Price Calculation subscription")]
        [Description("Price Calculation subscription")]
        public string PriceCalc { get { return CodeVerify.PriceCalc.ToString(); } }


        /// <summary>
        /// The flag is turned into its string form and then converted with the Visual Basic rules,
        /// which accept True or False text and numeric strings, where any nonzero number gives
        /// true; other text throws InvalidCastException.
        /// </summary>
        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("FBO Module active")]
        [Description("FBO Module Active (True/False)")]
        public bool FBO { get { return Conversions.ToBoolean(CodeVerify.FBO.ToString()); } }


        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Flight service provider up to")]
        [Description("The maximum weight (in Lbs) of an aircraft that can be used as flight service provider")]
        public string FSP { get { return CodeVerify.MaxWeightServiceProvider.ToString(); } }



        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Aeronautical data service subscription")]
        [Description("Aeronautical data service subscription")]
        public string ADS { get { return CodeVerify.ADS.ToString(); } }




        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("NOTAM subscription")]
        [Description("NOTAM subscription")]
        public string NOTAM { get { return CodeVerify.NOTAM.ToString(); } }
        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Brarafen subscription")]
        [Description("Brarafen subscription")]
        public string Brarafen { get { return CodeVerify.Brarafen.ToString(); } }
        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Overflight cost subscription")]
        [Description("Overflight cost subscription")]
        public string Overflight { get { return CodeVerify.Overflight.ToString(); } }

        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("EROPS/ETOPS subscription")]
        [Description("EROPS/ETOPS subscription")]
        public string EROPSETOPS { get { return CodeVerify.EROPSETOPS.ToString(); } }




        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("ICAO Code")]
        [Description("ICAO Code")]
        public string ICAOCode { get { return CodeVerify.TreeLetterCode; } }


        /// <summary>
        /// Resolved from CurrentUser.CurrentAccount on every read, so it follows the user's current
        /// account even if the verifier was built for an earlier one.
        /// </summary>
        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("PPS directory")]
        [Description("PPS directory")]
        public string PPSDir { get { return SelnoTix.Legacy.PPS2CBSettings.get_CompanyDataDir(CurrentUser.CurrentAccount); } }





        /// <summary>
        /// Comes from the Visual Basic My.Computer object, so it names the machine running this
        /// code, not anything stored with the user's account.
        /// </summary>
        [Category("General")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Bindable(false)]
        [DefaultValue("")]
        [DesignOnly(false)]
        [DisplayName("Local computer name")]
        [Description("Local computer name")]
        public string Computername { get { return LanraBex.My.MyProject.Computer.Name; } }
    }
}
