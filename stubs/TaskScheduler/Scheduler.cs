// Stands in for the legacy Task Scheduler 1.0 wrapper library (TaskScheduler.Scheduler, Task,
// Triggers): only the members SelnoTix.Legacy.Schedule calls. Tasks are kept as XML files, one per
// task, in the folder TASKSCHEDULER_DIR names (default: the common application data "Tasks" folder).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TaskScheduler
{
    /// <summary>
    /// Scheduler.Tasks keeps each task as an XML file named after it in one folder. NewTask gives
    /// an unsaved Task bound to that file, or throws if the file already exists. Save writes the
    /// task's fields and triggers to the file, and the indexer reads them back, rebuilding Daily
    /// and OnLogon triggers.
    /// </summary>
    [Flags]
    public enum TaskFlags
    {
        Interactive = 0x1, DeleteWhenDone = 0x2, Disabled = 0x4, StartOnlyIfIdle = 0x10, KillOnIdleEnd = 0x20,
        DontStartIfOnBatteries = 0x40, KillIfGoingOnBatteries = 0x80, RunOnlyIfDocked = 0x100, Hidden = 0x200,
        RunIfConnectedToInternet = 0x400, RestartOnIdleResume = 0x800, SystemRequired = 0x1000, RunOnlyIfLoggedOn = 0x2000
    }

    public class Scheduler
    {
        public TaskList Tasks { get; } = new TaskList(Environment.GetEnvironmentVariable("TASKSCHEDULER_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Tasks"));
    }

    public class TaskList
    {
        private readonly string m_Dir;

        internal TaskList(string dir) { m_Dir = dir; }

        private string FileOf(string name) => Path.Combine(m_Dir, name + ".job.xml");

        /// <summary>The stored task of that name, or null.</summary>
        public Task this[string name] => File.Exists(FileOf(name)) ? Task.Load(FileOf(name)) : null;

        public Task NewTask(string name)
        {
            if (File.Exists(FileOf(name))) throw new ArgumentException("A task named " + name + " already exists.");
            return new Task(FileOf(name));
        }

        public bool Delete(string name)
        {
            if (!File.Exists(FileOf(name))) return false;
            File.Delete(FileOf(name));
            return true;
        }
    }

    public class Task
    {
        private readonly string m_File;
        public string ApplicationName { get; set; } = "";
        public string Parameters { get; set; } = "";
        public string Comment { get; set; } = "";
        public string WorkingDirectory { get; set; } = "";
        public string Creator { get; set; } = "";
        public TaskFlags Flags { get; set; }
        public bool Hidden { get; set; }
        public ProcessPriorityClass Priority { get; set; } = ProcessPriorityClass.Normal;
        public TimeSpan MaxRunTime { get; set; } = TimeSpan.FromHours(72);
        public string AccountName { get; private set; } = "";
        public List<Trigger> Triggers { get; } = new List<Trigger>();

        internal Task(string file) { m_File = file; }

        /// <summary>A null password runs the task only while that user is logged on.</summary>
        public void SetAccountInformation(string accountName, string password)
        {
            // Only the account name is kept and the password is dropped, so passing a null or a
            // real password makes no difference here, whereas the real library hands both to the
            // Task Scheduler service.
            AccountName = accountName;
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_File));
            new XElement("Task",
                new XElement("ApplicationName", ApplicationName), new XElement("Parameters", Parameters),
                new XElement("Comment", Comment), new XElement("WorkingDirectory", WorkingDirectory),
                new XElement("Creator", Creator), new XElement("Flags", Flags), new XElement("Hidden", Hidden),
                new XElement("Priority", Priority), new XElement("MaxRunTime", MaxRunTime),
                new XElement("AccountName", AccountName),
                new XElement("Triggers", Triggers.Select(t => t.ToXml()))).Save(m_File);
        }

        internal static Task Load(string file)
        {
            XElement x = XElement.Load(file);
            Task task = new Task(file)
            {
                ApplicationName = (string)x.Element("ApplicationName"), Parameters = (string)x.Element("Parameters"),
                Comment = (string)x.Element("Comment"), WorkingDirectory = (string)x.Element("WorkingDirectory"),
                Creator = (string)x.Element("Creator"), Hidden = (bool)x.Element("Hidden"),
                Flags = (TaskFlags)Enum.Parse(typeof(TaskFlags), (string)x.Element("Flags")),
                Priority = (ProcessPriorityClass)Enum.Parse(typeof(ProcessPriorityClass), (string)x.Element("Priority")),
                MaxRunTime = (TimeSpan)x.Element("MaxRunTime"), AccountName = (string)x.Element("AccountName")
            };
            foreach (XElement t in x.Element("Triggers").Elements())
            {
                task.Triggers.Add(t.Name == "Daily" ? new DailyTrigger((short)(int)t.Attribute("Hour"), (short)(int)t.Attribute("Minute")) : (Trigger)new OnLogonTrigger());
            }
            return task;
        }
    }

    public abstract class Trigger
    {
        internal abstract XElement ToXml();
    }

    /// <summary>Runs the task every day at the given time.</summary>
    public class DailyTrigger : Trigger
    {
        public short StartHour { get; }
        public short StartMinute { get; }

        public DailyTrigger(short hour, short minutes)
        {
            StartHour = hour;
            StartMinute = minutes;
        }

        internal override XElement ToXml() => new XElement("Daily", new XAttribute("Hour", StartHour), new XAttribute("Minute", StartMinute));
    }

    /// <summary>Runs the task when a user logs on.</summary>
    public class OnLogonTrigger : Trigger
    {
        internal override XElement ToXml() => new XElement("OnLogon");
    }
}
