/*
 * Checks and repairs an account's CSV data files against integrity files stored in a configuration
 * directory, and records per account when a check last passed. A single lazily created instance
 * resolves the template and configuration directories once. Its entry points take a user and
 * either run a fixed sequence of adapter types through CheckOrRepairCvsIntegrity and
 * IntegrityCheckOrRepair, or call the CheckCSVFileIntegrity_ methods, which return one
 * CSVIntegrityResult per file. Every file is handed to ASCSVHelper as a CSV path, a ".csc"
 * integrity path and a column count. All entry points share m_LastCheck, keyed by account name,
 * which lets a check be skipped within 24 hours of the stored time.
 */
using System.Collections.Generic;
using ASConfiguration;
using SelnoTix.Domain;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Foundation.ASCSVUtility;
using SelnoTix.Foundation.ASCSVUtility.Enums;
using SelnoTix.Foundation.ASCSVUtility.Exceptions;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Configurations.Entity.Settings.CSVAdapterSettings;

namespace SelnoTix.Domain.Configurations
{
    /// <summary>
    /// Holds the resolved directories and the per-account timestamps for the lifetime of the
    /// process when reached through Instance. The constructor is public, so a separate instance
    /// would have its own empty timestamp table.
    /// </summary>
    public sealed class IntegrityChecker
    {
        #region Members

        /// <summary>
        /// Created on first access of Instance and never replaced afterwards.
        /// </summary>
        private static IntegrityChecker instance;

        private ICollection<IUser> m_Users;
        private ASDirectory m_TemplateDir;
        private ASDirectory m_ConfigurationDir;
        /// <summary>
        /// Account name mapped to the local time of the last successful check or repair.
        /// ExecuteIntegrityCheck and SkipAccountIntegrityCheck read it to skip accounts checked
        /// less than 24 hours ago. Failures in the string-returning entry points remove the entry
        /// again.
        /// </summary>
        private Dictionary<string, DateTime> m_LastCheck;
        /// <summary>
        /// Shared by all instances; receives the debug start and end messages and the critical
        /// errors of failed runs.
        /// </summary>
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(IntegrityChecker));

        #endregion

        #region Con- Destructor

        /// <summary>
        /// Reads all directory settings once, so later changes to the application settings do not
        /// affect an instance that already exists.
        /// </summary>
        public IntegrityChecker()
        {
            m_Users = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers();
            // Template directory holding the reference copies that repairing passes to
            // ASCSVHelper.IntegrityRepairing.
            m_TemplateDir = new ASDirectory(EApplication.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.Library));
            // Directory where every ".csc" integrity file is looked up, whatever subfolder the CSV
            // itself lives in.
            m_ConfigurationDir = EApplication.GenericInstance.ApplicationSettings.GetProgramDataDir(PPSDataType.Configuration);

            // Only the presence of the key is tested, so any value, including "false" or an empty
            // string, switches both directories to the fixed locations below.
            if (ConfigurationManager.AppSettings["IntegrityCheckViaFixedFiles"] != null)
            {
                // The fixed locations are relative to the folder of the executing assembly, not to
                // the current working directory.
                var executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Goes three directory levels up from the assembly folder, then down into the
                // fixed template folder; this replaces the template directory set from the
                // settings above.
                var fixedPath = string.Format("{0}\\..\\..\\..\\FixedFiles\\ProgramFiles\\System\\PPS Default Config", executingPath);
                m_TemplateDir = new ASDirectory(fixedPath);

                // Likewise replaces the configuration directory, so in this mode the integrity
                // files are also read from the fixed tree.
                fixedPath = string.Format("{0}\\..\\..\\..\\FixedFiles\\\\AllAppData\\SELNOTIX\\PPS8\\Configuration", executingPath);
                m_ConfigurationDir = new ASDirectory(fixedPath);
            }
            
            // Logs both resolved directories, which shows whether the fixed-file switch was
            // applied.
            s_Log.DebugFormat("IntegrityChecke: TemplateDir: '{0}' - ConfigurationDir: '{1}'", m_TemplateDir, m_ConfigurationDir);
            // Starts empty, so the first check of every account after the instance is created
            // always runs.
            m_LastCheck = new Dictionary<string, DateTime>();
        }

        #endregion

        #region Methods

        #region Singleton

        /// <summary>
        /// Lock object used only while creating the singleton; later reads of Instance do not lock.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the shared instance, building it on first use under syncRoot.
        /// </summary>
        public static IntegrityChecker Instance
        {
            get
            {
                // Fast path: once the instance exists, no lock is taken.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock, so two threads that both saw null create
                        // only one instance.
                        if (instance == null)
                        {
                            instance = new IntegrityChecker();
                        }
                    }
                }

                return instance;
            }
        }

        #endregion

        /// <summary>
        /// Repairs all files in the fixed sequence for the user's current account. Returns null
        /// when the repair succeeds or when user is null, and otherwise the exception message,
        /// which can hold one "TYPE: message" line per failing file. Unlike ExecuteIntegrityCheck,
        /// it never skips because of a recent timestamp.
        /// </summary>
        public string ExecuteIntegrityRepairing(IUser user)
        {
            // Stays null unless an exception reaches the catch below, so callers can treat null as
            // success.
            string result = null;

            if (user != null)
            {
                // Captured before the run; the tests below combine it with ContainsKey to choose
                // between updating and adding an entry.
                var numberOfEntries = m_LastCheck.Count;
                // The account name is the key for all timestamp bookkeeping, so accounts with
                // equal names share one entry.
                var accountName = user.CurrentAccount.Name;

                s_Log.Debug(string.Format("Start IntegrityRepairing of account '{0}'...", accountName));

                try
                {
                    // Per-file CSV problems are gathered inside the sequence and thrown at its end,
                    // one line per file; they reach the catch below and become the returned message.
                    CsvIntegrityChecksOrRepairing(user, true);
                    // Taken only after every file was processed without error, so a failed repair
                    // never refreshes the timestamp.
                    var now = DateTime.Now;

                    // Updates an existing entry or adds a new one. Adding an existing key would
                    // throw, and the ContainsKey test prevents that.
                    if (numberOfEntries > 0 && m_LastCheck.ContainsKey(accountName))
                    {
                        // Storing the time means an ExecuteIntegrityCheck for this account within
                        // the next 24 hours is skipped.
                        m_LastCheck[accountName] = now;
                    }
                    else
                    {
                        m_LastCheck.Add(accountName, now);
                    }
                }
                catch (Exception e)
                {
                    // Exception messages from a file are collected as lines and thrown at the end
                    // of the sequence, so this string can list several adapter types. Any other
                    // exception from a file's step stops the sequence at that file.
                    result = e.Message;
                    s_Log.CriticalError(string.Format("An error occurred during integrityRepairing of account '{0}': {1}", accountName, e));

                    // Dropping the entry makes the next ExecuteIntegrityCheck for this account run
                    // instead of being skipped.
                    if (numberOfEntries > 0 && m_LastCheck.ContainsKey(accountName))
                    {
                        m_LastCheck.Remove((accountName));
                    }
                }
                finally
                {
                    // Logged on success, on failure and when the catch ends, but not when user is
                    // null, since the whole block is skipped then.
                    s_Log.Debug("End IntegrityRepairing...");
                }
            }

            // Null for a null user, for success, or for a run with no failing file.
            return result;
        }

        /// <summary>
        /// Checks all files in the fixed sequence without changing them. It is skipped when the
        /// account passed a check or repair less than 24 hours ago. Returns null for a null user, a
        /// skipped check or success, and otherwise the collected error text.
        /// </summary>
        public string ExecuteIntegrityCheck(IUser user)
        {
            string result = null;

            if (user != null)
            {
                var numberOfEntries = m_LastCheck.Count;
                var accountName = user.CurrentAccount.Name;
                // Defaults to running; only a recent entry for the account turns it off.
                var performCheck = true;

                if (numberOfEntries > 0 && m_LastCheck.ContainsKey(accountName))
                {
                    // Uses local time. Example: last entry at 10:00, call at 09:59 the next day
                    // gives 23.98 hours, so the check is skipped; a call at 10:00 gives exactly
                    // 24, which is not below 24, so it runs.
                    if (DateTime.Now.Subtract(m_LastCheck[accountName]).TotalHours < 24)
                    {
                        performCheck = false;
                    }
                }

                if (performCheck)
                {
                    s_Log.Debug(string.Format("Start IntegrityCheck of account '{0}'...", accountName));

                    try
                    {
                        // In check mode each failing file raises ASCSVUtilityException inside
                        // IntegrityCheckOrRepair, and the sequence turns these into lines of one
                        // ApplicationException.
                        CsvIntegrityChecksOrRepairing(user, false);
                        // Reached only when no file failed.
                        var now = DateTime.Now;

                        // Same update-or-add rule as in ExecuteIntegrityRepairing; with an empty
                        // table it always adds.
                        if (numberOfEntries > 0 && m_LastCheck.ContainsKey(accountName))
                        {
                            m_LastCheck[accountName] = now;
                        }
                        else
                        {
                            m_LastCheck.Add(accountName, now);
                        }
                    }
                    catch (Exception e)
                    {
                        // The returned text is the ApplicationException message, for example
                        // "STDALT: <helper message>" with further lines for later failing files.
                        result = e.Message;
                        s_Log.CriticalError(string.Format("An error occurred during integritycheck of account '{0}': {1}", accountName, e));

                        // Removing the entry forces the next call to check again rather than reuse
                        // an older passing time.
                        if (numberOfEntries > 0 && m_LastCheck.ContainsKey(accountName))
                        {
                            m_LastCheck.Remove((accountName));
                        }
                    }
                    finally
                    {
                        s_Log.Debug("End IntegrityCheck...");
                    }
                }
            }

            // A skipped check returns null, the same as a passing check, so callers cannot tell
            // the two apart from the result.
            return result;
        }

        /// <summary>
        /// Repairs a single adapter's file for the user's current account and returns null or a
        /// "TYPE: message" line. It neither reads nor updates m_LastCheck. It is also the way
        /// autoUpload and index can be repaired, since the fixed sequence does not contain them.
        /// </summary>
        public string ExecuteCheckAndRepairCvsIntegrity(CSVAdapterType adapterType, IUser user)
        {
            // A null seed means the result stays null unless the helper throws
            // ASCSVUtilityException.
            return CheckOrRepairCvsIntegrity(true, adapterType, user, null);
        }

        #region Private

        /// <summary>
        /// Runs every adapter type in the sequence in check or repair mode. A file whose step
        /// throws ASCSVUtilityException does not stop the later files. After the last file, all
        /// collected messages are thrown together as one ApplicationException.
        /// </summary>
        private void CsvIntegrityChecksOrRepairing(IUser user, bool repair)
        {
            // Null seed: the first failing file adds its line without a leading newline.
            string errorMessages = null;
            // Each call returns the text it was given, extended by one line if that file failed.
            // Threading the value through every call keeps all messages in sequence order.
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.stdfuel, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.stdalt, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.fuel, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.fuelrules, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.acconfig, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.rmk18, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.aftnaddr, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.aptdata, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.crew, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.addinfo, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.callsign, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.userapt, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.usernav, user, errorMessages);

            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.stdvianotvia, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.eraalt, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.sidstaravlb, user, errorMessages);

            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.ppsprice, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.email, user, errorMessages);

            // The enum member's exact casing is used here; the message prefix is upper-cased in
            // CheckOrRepairCvsIntegrity anyway.
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.NoUpload, user, errorMessages);

            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.raim, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.taxi, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.adequate, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.mel, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.permit, user, errorMessages);
            errorMessages = CheckOrRepairCvsIntegrity(repair, CSVAdapterType.fuelstat, user, errorMessages);

            // Empty and null both mean that no file failed.
            if (!string.IsNullOrEmpty(errorMessages))
            {
                // The callers catch this and return its message, so it carries every failing
                // file's line at once.
                throw new ApplicationException(errorMessages);
            }
        }

        #endregion

        /// <summary>
        /// Checks the same set of files as the fixed sequence and returns one result per file in a
        /// fixed order, so callers can show every file's status. It expects a non-null user with a
        /// current account, because the skip test reads the account name.
        /// </summary>
        public List<CSVIntegrityResult> ExecuteCSVIntegrityCheck(IUser user)
        {
            // Stays empty when the account is skipped because of a recent timestamp.
            var result = new List<CSVIntegrityResult>();

            // Same 24-hour rule and shared table as ExecuteIntegrityCheck, so a recent repair or
            // string-based check also suppresses this one.
            if (!SkipAccountIntegrityCheck(user))
            {
                // Each call returns its helper's result directly; no exception handling wraps
                // these calls, so a throwing helper aborts the whole list.
                result.Add(CheckCSVFileIntegrity_StandardFuel(user));
                result.Add(CheckCSVFileIntegrity_StandardAlternate(user));
                result.Add(CheckCSVFileIntegrity_Fuel(user));
                result.Add(CheckCSVFileIntegrity_FuelRules(user));
                result.Add(CheckCSVFileIntegrity_AircraftConfig(user));
                result.Add(CheckCSVFileIntegrity_Remark18(user));
                result.Add(CheckCSVFileIntegrity_AFTNAddress(user));
                result.Add(CheckCSVFileIntegrity_AirportData(user));
                result.Add(CheckCSVFileIntegrity_Crew(user));
                result.Add(CheckCSVFileIntegrity_AddInfo(user));
                result.Add(CheckCSVFileIntegrity_CallSign(user));
                result.Add(CheckCSVFileIntegrity_UserAirports(user));
                result.Add(CheckCSVFileIntegrity_UserNav(user));
                result.Add(CheckCSVFileIntegrity_StandardViaNotVia(user));
                result.Add(CheckCSVFileIntegrity_ERAAlternate(user));
                result.Add(CheckCSVFileIntegrity_SidStarAvailability(user));
                result.Add(CheckCSVFileIntegrity_PPSPrice(user));
                result.Add(CheckCSVFileIntegrity_Email(user));
                result.Add(CheckCSVFileIntegrity_NoUpload(user));
                result.Add(CheckCSVFileIntegrity_RAIM(user));
                result.Add(CheckCSVFileIntegrity_Taxi(user));
                result.Add(CheckCSVFileIntegrity_Adequate(user));
                result.Add(CheckCSVFileIntegrity_MEL(user));
                result.Add(CheckCSVFileIntegrity_Permit(user));
                result.Add(CheckCSVFileIntegrity_FuelStat(user));

                // Only a list where every one of the 25 results is Succeeded counts as a pass. Any
                // warning or error severity blocks registration.
                var integrityCheckSucceeded = result.All(x => x.Severity == CSVIntegrityEnum.Succeeded);

                if (integrityCheckSucceeded)
                {
                    // On failure the existing entry is left in place, unlike in the
                    // string-returning methods, which remove it.
                    RegisterAccountIntegrityCheck(user);
                }
            }

            return result;
        }

        #region Implementation

        /// <summary>
        /// True only when an entry exists and is less than 24 hours old, measured in local time.
        /// </summary>
        private bool SkipAccountIntegrityCheck(IUser user)
        {
            var skipIntegrityCheck = false;

            if (m_LastCheck.ContainsKey(user.CurrentAccount.Name))
            {
                if (DateTime.Now.Subtract(m_LastCheck[user.CurrentAccount.Name]).TotalHours < 24)
                {
                    skipIntegrityCheck = true;
                }
            }

            return skipIntegrityCheck;
        }

        /// <summary>
        /// Stores the current local time for the account, overwriting an older entry.
        /// </summary>
        private void RegisterAccountIntegrityCheck(IUser user)
        {
            if (m_LastCheck.ContainsKey(user.CurrentAccount.Name))
            {
                m_LastCheck[user.CurrentAccount.Name] = DateTime.Now;
            }
            else
            {
                m_LastCheck.Add(user.CurrentAccount.Name, DateTime.Now);
            }
        }

        #region Check Integrity

        /// <summary>
        /// The per-file checkers repeat one recipe. The CSV is built from the account folder,
        /// optionally with a subfolder named after a PPSDataType member. The integrity file has the
        /// CSV's name with a ".csc" extension and lives in the configuration directory. Both go to
        /// ASCSVHelper.CheckForValidCSVData with the column count.
        /// </summary>
        private CSVIntegrityResult CheckCSVFileIntegrity_StandardFuel(IUser user)
        {
            // The same file name and count appear in the stdfuel case of
            // CheckOrRepairCvsIntegrity, so a change here needs the same change there.
            var columns = 19;
            var csvFileName = "stdfuel.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            // Example: "stdfuel.csv" yields "stdfuel.csc" combined with the configuration
            // directory, independent of where the CSV lives.
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            // Returns the helper's result unchanged; no exception handling here.
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_StandardAlternate(IUser user)
        {
            var columns = 14;
            var csvFileName = "stdalt.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        /// <summary>
        /// Despite the method name, this reads fuelrules.csv with 20 columns, the same pairing the
        /// fuelrules case of CheckOrRepairCvsIntegrity uses.
        /// </summary>
        private CSVIntegrityResult CheckCSVFileIntegrity_Fuel(IUser user)
        {
            var columns = 20;
            var csvFileName = "fuelrules.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        /// <summary>
        /// Despite the method name, this reads fuel.csv with 6 columns, matching the fuel case of
        /// CheckOrRepairCvsIntegrity.
        /// </summary>
        private CSVIntegrityResult CheckCSVFileIntegrity_FuelRules(IUser user)
        {
            var columns = 6;
            var csvFileName = "fuel.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_AircraftConfig(IUser user)
        {
            var columns = 17;
            var csvFileName = "acconfig.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_Remark18(IUser user)
        {
            var columns = 13;
            var csvFileName = "rmk18.csv";
            // The subfolder name is the enum member's name as text, so renaming that member
            // changes the path read here.
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Crew.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_AFTNAddress(IUser user)
        {
            var columns = 13;
            var csvFileName = "aftnaddr.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_AirportData(IUser user)
        {
            var columns = 10;
            var csvFileName = "aptdata.csv";
            // The CSV lives under the subfolder named after PilotCsvData, but its integrity file
            // is still looked up directly in the configuration directory.
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_Crew(IUser user)
        {
            var columns = 5;
            var csvFileName = "crew.csv";
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Crew.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_AddInfo(IUser user)
        {
            var columns = 13;
            var csvFileName = "addinfo.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_CallSign(IUser user)
        {
            var columns = 7;
            var csvFileName = "callsign.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_UserAirports(IUser user)
        {
            var columns = 10;
            var csvFileName = "userapt.csv";
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_UserNav(IUser user)
        {
            var columns = 10;
            var csvFileName = "usernav.csv";
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_StandardViaNotVia(IUser user)
        {
            var columns = 11;
            var csvFileName = "stdvianotvia.csv";
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_ERAAlternate(IUser user)
        {
            var columns = 11;
            var csvFileName = "eraalt.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_SidStarAvailability(IUser user)
        {
            var columns = 11;
            var csvFileName = "sidstaravlb.csv";
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_PPSPrice(IUser user)
        {
            var columns = 4;
            var csvFileName = "ppsprice.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_Email(IUser user)
        {
            var columns = 14;
            var csvFileName = "email.csv";
            // Read from the account's subfolder named after the Configuration member, which is
            // separate from m_ConfigurationDir.
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Configuration.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_NoUpload(IUser user)
        {
            var columns = 8;
            // The file name keeps its mixed case; the integrity file becomes "NoUpload.csc".
            var csvFileName = "NoUpload.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_RAIM(IUser user)
        {
            var columns = 5;
            var csvFileName = "raim.csv";
            // Read from the same Crew subfolder as crew.csv and rmk18.csv.
            var csvFile = new ASFileName(Path.Combine(Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Crew.ToString()), csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_Taxi(IUser user)
        {
            var columns = 14;
            var csvFileName = "taxi.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_Adequate(IUser user)
        {
            var columns = 13;
            var csvFileName = "adequate.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_MEL(IUser user)
        {
            // The widest file in the set; the same count is used in the mel case of
            // CheckOrRepairCvsIntegrity.
            var columns = 27;
            var csvFileName = "mel.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_Permit(IUser user)
        {
            var columns = 13;
            var csvFileName = "permit.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            return result;
        }

        private CSVIntegrityResult CheckCSVFileIntegrity_FuelStat(IUser user)
        {
            var columns = 7;
            var csvFileName = "fuelstat.csv";
            var csvFile = new ASFileName(Path.Combine(user.CurrentAccount.Path.Path, csvFileName));
            var integrityFile = Path.Combine(m_ConfigurationDir.Name, Path.ChangeExtension(csvFile.FileName, "csc"));
            var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, columns);

            // Like the others, the result reaches the caller as is and counts toward the
            // all-succeeded test in ExecuteCSVIntegrityCheck.
            return result;
        }
        #endregion

        #region Repair integrity
        
        /// <summary>
        /// Maps an adapter type to its file, subfolder and column count and runs the check or
        /// repair. ASCSVUtilityException from that step is turned into a line appended to
        /// errorMessage, and the extended text is returned. Other exceptions pass through to the
        /// caller. An adapter type without a case does nothing and returns errorMessage unchanged.
        /// </summary>
        private string CheckOrRepairCvsIntegrity(bool repair, CSVAdapterType adapterType, IUser user, string errorMessage)
        {
            // Empty unless earlier text exists, so the first message has no leading newline.
            var newLine = "";

            try
            {
                // File names and column counts here must stay in step with the
                // CheckCSVFileIntegrity_ methods. Types stored in a subfolder get that subfolder
                // appended to both the template directory and the account directory, but not to
                // the configuration directory.
                switch (adapterType)
                {
                    case CSVAdapterType.stdfuel:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "stdfuel.csv", 19);
                        break;
                    case CSVAdapterType.stdalt:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "stdalt.csv", 14);
                        break;
                    case CSVAdapterType.fuel:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "fuel.csv", 6);
                        break;
                    case CSVAdapterType.fuelrules:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "fuelrules.csv", 20);
                        break;
                    case CSVAdapterType.acconfig:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "acconfig.csv", 17);
                        break;
                    case CSVAdapterType.rmk18:
                        // The template copy is taken from the same subfolder name under the
                        // template directory as the account copy.
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.Crew.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Crew.ToString()), "rmk18.csv", 13);
                        break;
                    case CSVAdapterType.aftnaddr:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "aftnaddr.csv", 13);
                        break;
                    case CSVAdapterType.aptdata:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.PilotCsvData.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), "aptdata.csv", 10);
                        break;
                    case CSVAdapterType.crew:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.Crew.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Crew.ToString()), "crew.csv", 5);
                        break;
                    case CSVAdapterType.addinfo:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "addinfo.csv", 13);
                        break;
                    case CSVAdapterType.callsign:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "callsign.csv", 7);
                        break;
                    case CSVAdapterType.userapt:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.PilotCsvData.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), "userapt.csv", 10);
                        break;
                    case CSVAdapterType.usernav:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.PilotCsvData.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), "usernav.csv", 10);
                        break;
                    case CSVAdapterType.stdvianotvia:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.PilotCsvData.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), "stdvianotvia.csv", 11);
                        break;
                    case CSVAdapterType.eraalt:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "eraalt.csv", 11);
                        break;
                    case CSVAdapterType.sidstaravlb:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.PilotCsvData.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()), "sidstaravlb.csv", 11);
                        break;
                    case CSVAdapterType.ppsprice:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "ppsprice.csv", 4);
                        break;
                    case CSVAdapterType.email:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.Configuration.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Configuration.ToString()), "email.csv", 14);
                        break;
                    case CSVAdapterType.NoUpload:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "NoUpload.csv", 8);
                        break;
                    case CSVAdapterType.raim:
                        IntegrityCheckOrRepair(repair, Path.Combine(m_TemplateDir.Name, PPSDataType.Crew.ToString()), m_ConfigurationDir.Name, Path.Combine(user.CurrentAccount.Path.Path, PPSDataType.Crew.ToString()), "raim.csv", 5);
                        break;
                    case CSVAdapterType.taxi:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "taxi.csv", 14);
                        break;
                    case CSVAdapterType.adequate:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "adequate.csv", 13);
                        break;
                    case CSVAdapterType.mel:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "mel.csv", 27);
                        break;
                    case CSVAdapterType.permit:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "permit.csv", 13);
                        break;
                    case CSVAdapterType.fuelstat:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "fuelstat.csv", 7);
                        break;
                    // Not part of the fixed sequence, so here it runs only when
                    // ExecuteCheckAndRepairCvsIntegrity asks for it.
                    case CSVAdapterType.autoUpload:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "autoupload.csv", 7);
                        break;
                    // Like autoUpload, reachable here only by a direct request for this adapter
                    // type.
                    case CSVAdapterType.index:
                        IntegrityCheckOrRepair(repair, m_TemplateDir.Name, m_ConfigurationDir.Name, user.CurrentAccount.Path.Path, "index.csv", 6);
                        break;
                }
            }
            catch (ASCSVUtilityException ex)
            {
                // Distinguishes the first collected message from later ones so the lines are
                // separated by Environment.NewLine.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    newLine = Environment.NewLine;
                }

                // Example: with errorMessage null and a stdalt failure "bad", the result is
                // "STDALT: bad"; a later fuel failure "x" makes it "STDALT: bad", a newline, then
                // "FUEL: x".
                errorMessage = errorMessage + newLine + adapterType.ToString().ToUpper() + ": " + ex.Message;
            }

            // Unchanged input when no ASCSVUtilityException was caught, so a null seed stays null
            // on success.
            return errorMessage;

        }

        /// <summary>
        /// Builds the three paths for one file and either repairs it from the template or checks
        /// it. In repair mode the helper's returned text is only logged, so a repair never raises
        /// an error from here. Exceptions thrown by the helper itself still propagate.
        /// </summary>
        private void IntegrityCheckOrRepair(bool repair, string templateDir, string configurationDir, string csvDir, string csvFileName, int numberOfColumns)
        {
            // The CSV path combines the account directory, possibly extended by a subfolder, with
            // the file name.
            var csvFile = new ASFileName(Path.Combine(csvDir, csvFileName));
            // The reference copy has the same file name as the CSV inside the given template
            // directory.
            var templateFile = Path.Combine(templateDir, csvFile.FileName);
            // The integrity file shares the CSV's name with a ".csc" extension, for example
            // "raim.csv" gives "raim.csc" in the configuration directory.
            var integrityFile = Path.Combine(configurationDir, Path.ChangeExtension(csvFile.FileName, "csc"));

            if (repair)
            {
                // The helper receives the CSV, its integrity file, the template copy and the
                // expected column count.
                var result = ASCSVHelper.IntegrityRepairing(csvFile.Name, integrityFile, templateFile, numberOfColumns);

                // Only non-empty text is logged, at debug level, and it does not count as a
                // failure for the caller.
                if (!string.IsNullOrEmpty(result))
                {
                    s_Log.Debug(result);
                }
            }
            else
            {
                // A file that fails the check is reported like a helper exception.
                var result = ASCSVHelper.CheckForValidCSVData(csvFile.Name, integrityFile, numberOfColumns);
                // Any severity other than Succeeded, including non-error levels the enum may have,
                // fails the check.
                if (result.Severity != CSVIntegrityEnum.Succeeded)
                {
                    // Throwing the helper's own exception type lets CheckOrRepairCvsIntegrity
                    // catch it and prefix the message with the adapter type.
                    throw new ASCSVUtilityException(result.Message);
                }
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
