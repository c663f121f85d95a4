/*
 * Environment checks that flight planning runs before work starts, each reporting through the
 * Result(success, code, message) helper of EnviromenteCheckBase. The navigation check needs a NAV2
 * data set valid now, and optionally its legacy folder. The corporate data check needs the account
 * folder and the subfolders it was asked to check. The CSV check runs the integrity checker, marks
 * its entries so a repair is offered, and RepairEnvironment runs the integrity repair.
 */
using System;
using System.IO;
using ASInterfaces.UserInterfaces;
using Infrastructure.Interfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Domain.Configurations;

namespace Infrastructure.EnviromenteCheck
{
    /// <summary>
    /// Flight planning needs a NAV2 data set valid today; with CheckLegacyData also its legacy data folder.
    /// </summary>
    public class NavConnectionCheck : EnviromenteCheckBase
    {
        public bool CheckLegacyData { get; set; }

        public override EnvoirementCheckResult CheckEnvironment()
        {
            // The validity date is the current UTC time.
            var dataSet = NAVDataHelper.GetLatestValidNAV2DataSet(DateTime.UtcNow);
            if (dataSet == null)
            {
                return Result(false, "NAV_NO_DATASET", "No navigation data valid today is installed.");
            }
            // With CheckLegacyData false this passes whenever a data set exists; the message is
            // used only on failure.
            return Result(!CheckLegacyData || Directory.Exists(dataSet.LegacyPath), "NAV_NO_LEGACY_DATA",
                string.Format("The legacy navigation data of {0} is missing.", dataSet.Name));
        }
    }

    /// <summary>
    /// The account's data folder must exist, and in it the folders asked for: aircraft (Assets), crew, pilot CSV data.
    /// </summary>
    public class CoroporateDataIsAvailableCheck : EnviromenteCheckBase
    {
        private readonly IAccount m_Account;
        private readonly bool m_CheckAircraft;
        private readonly bool m_CheckCrew;
        private readonly bool m_CheckPilotCsvData;

        public CoroporateDataIsAvailableCheck(IAccount account, bool checkAircraft, bool checkCrew, bool checkPilotCsvData)
        {
            m_Account = account;
            m_CheckAircraft = checkAircraft;
            m_CheckCrew = checkCrew;
            m_CheckPilotCsvData = checkPilotCsvData;
        }

        public override EnvoirementCheckResult CheckEnvironment()
        {
            // Collects one failure entry per missing subfolder; when none is missing it is
            // returned empty.
            var result = new EnvoirementCheckResult();
            // A null account, or an account without a path, is treated like a missing folder.
            var root = m_Account == null || m_Account.Path == null ? null : m_Account.Path.Path;
            if (root == null || !Directory.Exists(root))
            {
                return Result(false, "CORPORATE_DATA_MISSING", "The data folder of the account is missing.");
            }
            // Unchecked folders become null and are skipped. A checked folder is named after its
            // enum member, for example Assets gives root\Assets.
            foreach (var folder in new[] { m_CheckAircraft ? PPSDataType.Assets : (PPSDataType?)null, m_CheckCrew ? PPSDataType.Crew : (PPSDataType?)null, m_CheckPilotCsvData ? PPSDataType.PilotCsvData : (PPSDataType?)null })
            {
                if (folder.HasValue && !Directory.Exists(Path.Combine(root, folder.Value.ToString())))
                {
                    // Only the entries of the failure result are copied, so one result can report
                    // several missing folders.
                    result.Result.AddRange(Result(false, "CORPORATE_DATA_MISSING", string.Format("The {0} data of the account {1} is missing.", folder.Value, m_Account.Name)).Result);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// The CSV data files of the user's account must pass the integrity check; repairing runs the integrity repair.
    /// </summary>
    public class IsCSVDataValidCheck : EnviromenteCheckBase
    {
        private readonly IUser m_User;

        public IsCSVDataValidCheck(IUser user)
        {
            m_User = user;
        }

        public override EnvoirementCheckResult CheckEnvironment()
        {
            var message = IntegrityChecker.Instance.ExecuteIntegrityCheck(m_User);
            var result = Result(message == null, "CSV_DATA_INVALID", message);
            // The integrity checker returns a null message when the data is valid. Every entry
            // produced is marked to request a repair.
            result.Result.ForEach(e => e.ShouldRequestRepair = true);
            return result;
        }

        public override EnvoirementCheckResult RepairEnvironment()
        {
            var message = IntegrityChecker.Instance.ExecuteIntegrityRepairing(m_User);
            // The repair likewise reports success as a null message.
            return Result(message == null, "CSV_DATA_INVALID", message);
        }
    }
}
