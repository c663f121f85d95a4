/*
 * Keeps a per-user cache file of login lines so that a user name and password can later be checked
 * locally. Each line is built as timestamp;username;password, protected with Windows DPAPI in the
 * current user scope, stored as Base64, and kept to one line per user. CacheUserLocally and
 * RemoveUserFromLocalCache both read every line, decrypt it, drop the lines for the given user,
 * re-encrypt the rest and rewrite the whole file; caching then appends a fresh line.
 * CheckUsernamePasswordValidFromLocalCache decrypts lines in file order and reports the result for
 * the first matching line. The file lives under local application data, the configured version
 * path and a System folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.Configurations.Entity.Users
{
    /*
     * A class that handles caching of username and password locally on the computer to be used at later start ups 
     * This is in case that the server is down
     */
    public class UserCaching
    {
        /// <summary>
        /// Joined to the folder from GetLocalUserCacheLocation to give the full path of the cache
        /// file.
        /// </summary>
        private const string UserCacheFileName = "UserCache.puc";

        /// <summary>
        /// Wraps a user name in semicolons. Matching ";ann;" instead of "ann" keeps a name from
        /// matching inside a longer one, so it does not match a line for "joanne".
        /// </summary>
        private const string UserCacheUsernameFormat = (";{0};");
        /// <summary>
        /// Written at the start of each line: eight date digits, a literal T, then hours, minutes,
        /// seconds and hundredths. GetDate reads this layout by character position.
        /// </summary>
        private const string UserCacheDateFormat = "yyyyMMddTHHmmssff";
        /// <summary>
        /// Days added to the current UTC time to get the age limit. A line stamped at or before now
        /// minus 30 days is rejected as too old.
        /// </summary>
        private const int LastCacheDateInterval = -30;

        #region PUBLIC INTERFACE


        /// <summary>
        /// Returns at once when there is no file. Every kept line is decrypted and encrypted again,
        /// so its Base64 text changes while its content stays the same. A line that is not valid
        /// Base64 or cannot be unprotected makes DecryptString throw, and the file is then left
        /// unchanged, because the write happens only after the loop.
        /// </summary>
        public void RemoveUserFromLocalCache(global::ASInterfaces.UserInterfaces.IUser user)
        {
            FileInfo info = GetLocalUserCacheFile();
            if (!info.Exists)
            {
                return;
            }

            var fileLines = File.ReadAllLines(info.FullName);
            List<string> newFileLines = new List<string>();

            foreach (var fileLine in fileLines)
            {
                string decryptedLine = DecryptString(fileLine);
                // Drops every line whose user name field equals this name exactly; the comparison
                // is ordinal and case-sensitive.
                if (!IsLineForUser(decryptedLine, user.UserName.UserName))
                {
                    newFileLines.Add(EncryptString(decryptedLine));
                }
            }
            File.WriteAllLines(info.FullName, newFileLines);
        }

        /// <summary>
        /// Check if a user name and password has been stored and if it is correct
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns>
        /// empty string if correct
        /// errorString if not
        /// </returns>
        public string CheckUsernamePasswordValidFromLocalCache(string userName, string password)
        {
            FileInfo info = GetLocalUserCacheFile();
            if (!info.Exists)
            {
                string errorString = "Error! File does not exist";
                return errorString;
            }

            var fileLines = File.ReadAllLines(info.FullName);

            foreach (var line in fileLines)
            {
                // Blank lines are skipped before decryption. Other lines that are not valid Base64
                // still throw from DecryptString.
                if (!string.IsNullOrEmpty(line))
                {
                    string decryptedLine = DecryptString(line);
                    if (decryptedLine.Contains(";"))
                    {
                        // Built here for the index search that finds where the password starts.
                        string userNamePart = string.Format(UserCacheUsernameFormat, userName);
                        if (IsLineForUser(decryptedLine, userName))
                        {
                            // The timestamp is the text before the first semicolon; IsLineForUser
                            // has already confirmed that a semicolon exists.
                            var dateString = decryptedLine.Substring(0, decryptedLine.IndexOf(";", StringComparison.Ordinal));
                            DateTime date = GetDate(dateString);
                            // GetDate returns DateTime.MinValue for every malformed stamp, so this
                            // one test covers all parse failures.
                            if (date <= DateTime.MinValue)
                            {
                                string errorString = "Error! Invalid date stored in file";
                                return errorString;
                            }
                            else if (date <= DateTime.UtcNow.AddDays(LastCacheDateInterval))
                            {
                                // The stamp was written from DateTime.UtcNow, so both sides of the
                                // age test are UTC. A line is rejected when it is exactly 30 days
                                // old or older.
                                string errorString = "Error! Last cached user name occurred too long ago";
                                return errorString;
                            }
                            else
                            {
                                // For a line "stamp;ann;pw1" and the user "ann", ";ann;" is found
                                // at the first semicolon and passwordIndex points at "pw1". If the
                                // stamp is empty the index is 0, and if the line ends right after
                                // the user name there is no password; both cases skip this block,
                                // and the loop moves on to the next line.
                                int userNameIndex = decryptedLine.IndexOf(userNamePart, StringComparison.Ordinal);
                                int passwordIndex = userNameIndex + userNamePart.Length;
                                if (userNameIndex > 0 && passwordIndex < decryptedLine.Length)
                                {
                                    var storedPassword = decryptedLine.Substring(passwordIndex);
                                    // A stored password shorter than two characters counts as
                                    // missing, and the check stops with an error.
                                    if (string.IsNullOrEmpty(storedPassword) || storedPassword.Length < 2)
                                    {
                                        string errorString = "Error! Invalid password or no password stored in file";
                                        return errorString;
                                    }

                                    // Ordinal comparison with the whole rest of the line, so any
                                    // semicolons after the user name are part of the password.
                                    if (storedPassword == password)
                                    {
                                        return ""; //Correct username and password
                                    }

                                    return "Error! Invalid password for this user";
                                }
                            }
                        }

                    }
                }
            }

            // Reached when no line matched the user, or when every matching line fell through the
            // password position test.
            string notFoundErrorString = "Error! Username not found in file";
            return notFoundErrorString;
        }

        /// <summary>
        /// Parses the UserCacheDateFormat layout by position. It returns DateTime.MinValue instead
        /// of throwing for a missing T, wrong lengths, non-numeric fields or impossible values. The
        /// result has DateTimeKind.Unspecified.
        /// </summary>
        private DateTime GetDate(string dateString)
        {
            if (!dateString.Contains("T"))
            {
                return DateTime.MinValue;
            }
            var datePart = dateString.Substring(0, dateString.IndexOf("T", StringComparison.Ordinal));
            if (string.IsNullOrEmpty(datePart))
            {
                return DateTime.MinValue;
            }
            if (datePart.Length != 8)
            {
                return DateTime.MinValue;
            }
            var timePart = dateString.Substring(dateString.IndexOf("T", StringComparison.Ordinal) + 1);
            if (string.IsNullOrEmpty(timePart))
            {
                return DateTime.MinValue;
            }
            // Needs six digits for hours, minutes and seconds plus at least one fraction digit.
            // Any longer fraction is still read as one integer and divided by 100.
            if (timePart.Length < 7)
            {
                return DateTime.MinValue;
            }
            int year = 0;
            if (!int.TryParse(datePart.Substring(0, 4), out year))
            {
                return DateTime.MinValue;
            }
            int month = 0;
            if (!int.TryParse(datePart.Substring(4, 2), out month))
            {
                return DateTime.MinValue;
            }
            int day = 0;
            if (!int.TryParse(datePart.Substring(6, 2), out day))
            {
                return DateTime.MinValue;
            }
            int hour = 0;
            if (!int.TryParse(timePart.Substring(0, 2), out hour))
            {
                return DateTime.MinValue;
            }
            int minute = 0;
            if (!int.TryParse(timePart.Substring(2, 2), out minute))
            {
                return DateTime.MinValue;
            }
            int second = 0;
            if (!int.TryParse(timePart.Substring(4, 2), out second))
            {
                return DateTime.MinValue;
            }
            int incSeconds = 0;
            if (!int.TryParse(timePart.Substring(6), out incSeconds))
            {
                return DateTime.MinValue;
            }
            // The DateTime constructor throws on impossible values such as month 13 or hour 25,
            // and the catch turns that into DateTime.MinValue.
            try
            {
                DateTime date = new DateTime(year, month, day, hour, minute, second);
                // The fraction counts hundredths: "50" adds 0.5 seconds and "07" adds 0.07.
                return date.AddSeconds(incSeconds / 100.0);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Leaves exactly one line for this user. Any earlier lines for the same name are dropped,
        /// and a fresh line stamped with the current UTC time is appended at the end, which
        /// restarts the 30-day window. A new file gets just this single line.
        /// </summary>
        public void CacheUserLocally(global::ASInterfaces.UserInterfaces.IUser user)
        {
            FileInfo info = GetLocalUserCacheFile();
            if (!info.Exists)
            {
                // WriteAllText adds no trailing newline, but ReadAllLines still reads the text
                // back as one line.
                File.WriteAllText(info.FullName, GetUserCacheLine(user));
            }
            else
            {
                var fileLines = File.ReadAllLines(info.FullName);
                List<string> newFileLines = new List<string>();
                foreach (var fileLine in fileLines)
                {
                    string decryptedLine = DecryptString(fileLine);
                    if (!IsLineForUser(decryptedLine, user.UserName.UserName))
                    {
                        newFileLines.Add(EncryptString(decryptedLine));
                    }
                }

                //Add new user line  
                newFileLines.Add(GetUserCacheLine(user));
                File.WriteAllLines(info.FullName, newFileLines);
            }
        }

        /// <summary>
        /// Build the cache line (time, user name and password) and encrypt it before caching the user in a file on the computer
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private string GetUserCacheLine(global::ASInterfaces.UserInterfaces.IUser user)
        {
            // Fields are separated by semicolons in this fixed order. The check method takes the
            // stamp from before the first semicolon and the password from everything after the
            // user name field.
            string line = string.Format("{0};{1};{2}", DateTime.UtcNow.ToString(UserCacheDateFormat), user.UserName.UserName, user.Password);

            return EncryptString(line);
        }

        /// <summary>
        /// Encrypt a string using the DataProtector on the current user (CurrentUser) 
        /// </summary>
        /// <param name="clearTextString"></param>
        /// <returns></returns>
        private string EncryptString(string clearTextString)
        {
            // UTF-16 bytes via Encoding.Unicode; DecryptString must use the same encoding to turn
            // them back into text.
            byte[] data = Encoding.Unicode.GetBytes(clearTextString);
            // CurrentUser scope ties the ciphertext to the Windows account, so another account
            // cannot unprotect it. No extra entropy is passed.
            byte[] encrypted = ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);

            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Decrypt a string using the DataProtector on the current user (CurrentUser)
        /// </summary>
        /// <param name="encryptedString"></param>
        /// <returns></returns>
        public static string DecryptString(string encryptedString)
        {
            // Throws FormatException for text that is not Base64, and CryptographicException when
            // the data cannot be unprotected for the current user.
            var encrypyedBuffer = Convert.FromBase64String(encryptedString);
            byte[] decrypted = ProtectedData.Unprotect(encrypyedBuffer, null, DataProtectionScope.CurrentUser);

            return Encoding.Unicode.GetString(decrypted);
        }
        #endregion




        /// <summary>
        /// Builds the path from LocalApplicationData, then AppVersionPath, then a System subfolder.
        /// </summary>
        private ASDirectory GetLocalUserCacheLocation()
        {
            var appDataLocation = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // A trailing backslash is trimmed here and the version path is forced to start and end
            // with one, so "Sub" becomes "\Sub\" and each part is joined by exactly one separator.
            if (appDataLocation.EndsWith("\\"))
            {
                appDataLocation = appDataLocation.Substring(0, appDataLocation.Length - 1);
            }

            var pathVersionSubdirectory = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.AppVersionPath;

            if (!pathVersionSubdirectory.StartsWith("\\"))
            {
                pathVersionSubdirectory = "\\" + pathVersionSubdirectory;
            }
            if (!pathVersionSubdirectory.EndsWith("\\"))
            {
                pathVersionSubdirectory += "\\";
            }

            return new ASDirectory(new ASDirectory(appDataLocation + pathVersionSubdirectory),
                "System", true);
        }

        /// <summary>
        /// Makes a fresh FileInfo on each call, so Exists reflects the file as it is at that
        /// moment.
        /// </summary>
        private FileInfo GetLocalUserCacheFile() => new FileInfo(Path.Combine(GetLocalUserCacheLocation().Path, UserCacheFileName));

        /// <summary>
        /// True when the user name field, which starts at the first semicolon, is exactly this user.
        /// </summary>
        private static bool IsLineForUser(string decryptedLine, string userName)
        {
            // For "s;ann;pw" and "ann", both the first semicolon and ";ann;" are at the same
            // index, so the result is true. For "s;bob;x;ann;y", ";ann;" is found later than the
            // first semicolon, so the result is false. A line with no semicolon gives false.
            int firstSemicolon = decryptedLine.IndexOf(";", StringComparison.Ordinal);
            return firstSemicolon >= 0 &&
                   decryptedLine.IndexOf(string.Format(UserCacheUsernameFormat, userName), StringComparison.Ordinal) == firstSemicolon;
        }
    }
}
