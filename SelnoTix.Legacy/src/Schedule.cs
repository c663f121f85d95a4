/*
 * Creates a Windows scheduled task through the TaskScheduler library. The task runs an existing
 * executable at fixed minute steps through the day and, optionally, at logon. An existing task
 * with the same name is replaced only after the user agrees in a message box.
 */
namespace SelnoTix.Legacy
{
    using Microsoft.VisualBasic;
    using System;
    using System.Diagnostics;
    using System.IO;
    using TaskScheduler;

    public class Schedule
    {
        public static void CreateSchedule(string ScheduleName, short interval, bool OnLogin, string ExeFilePath, string Parameter, string Comment)
        {
            // The executable is checked first, so no task is created for a missing file.
            if (!File.Exists(ExeFilePath))
            {
                throw new Exception("The application: " + ExeFilePath + " doesn't exist. The schedule cannot be created.");
            }
            Scheduler scheduler = new Scheduler();
            Task installed = scheduler.Tasks[ScheduleName];
            if (installed != null)
            {
                // Answering No leaves the old task untouched and returns without creating
                // anything.
                if (Interaction.MsgBox("A schedule already exist.", MsgBoxStyle.YesNo, "Overwrite current schedule?") == MsgBoxResult.Yes)
                {
                    scheduler.Tasks.Delete(ScheduleName);
                }
                else
                {
                    return;
                }
            }
            installed = null;
            installed = scheduler.Tasks.NewTask(ScheduleName);
            installed.ApplicationName = ExeFilePath;
            installed.Parameters = Parameter;
            installed.Comment = Comment;
            installed.WorkingDirectory = Path.GetDirectoryName(ExeFilePath);
            installed.Creator = "PPS";
            installed.Flags = TaskFlags.RunOnlyIfLoggedOn | TaskFlags.SystemRequired | TaskFlags.RunIfConnectedToInternet;
            installed.Hidden = false;
            installed.Priority = ProcessPriorityClass.High;
            short minute = 0;
            short hour = 0;
            // Only intervals 2 to 59 add daily triggers. The first step is added before the first
            // trigger, so with 15 the triggers run 0:15, 0:30, 0:45, 1:00 and on to 23:45, and
            // midnight gets none.
            if ((interval > 1) && (interval < 60))
            {
                do
                {
                    minute = (short) (minute + interval);
                    // Past 59 the minute wraps into the next hour: with interval 25 the steps go
                    // 0:25, 0:50, then 75 becomes 1:15.
                    if (minute > 0x3b)
                    {
                        hour = (short) (hour + 1);
                        minute = (short) (minute - 60);
                    }
                    // Stops once the hour passes 23, so no trigger falls on the next day.
                    if (hour > 0x17)
                    {
                        break;
                    }
                    installed.Triggers.Add(new DailyTrigger(hour, minute));
                }
                while (true);
            }
            if (OnLogin)
            {
                installed.Triggers.Add(new OnLogonTrigger());
            }
            installed.MaxRunTime = new TimeSpan(0, 30, 0);
            installed.Priority = ProcessPriorityClass.High;
            // The task runs under the current user's domain account, passing a null password.
            installed.SetAccountInformation(Environment.UserDomainName + @"\" + Environment.UserName, null);
            installed.Save();
        }
    }
}
