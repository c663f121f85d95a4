using System.Collections.Generic;

namespace Infrastructure.Interfaces
{
    /// <summary>
    /// How much a finding of an environment check keeps a module from running.
    /// </summary>
    public enum ExecutionImpact
    {
        None,
        Warning,
        Critical
    }

    /// <summary>
    /// What the shell does after looking at a check result.
    /// </summary>
    public enum HandleEnviromenteCheckResult
    {
        OK,
        Cancel,
        Repair
    }

    public class EnvoirementCheckEntry
    {
        public ExecutionImpact Severity { get; set; }

        public string ErrorCode { get; set; }

        public string UserMessage { get; set; }

        public bool ShouldRequestRepair { get; set; }
    }

    /// <summary>
    /// The findings of a check; the module can run when none of them is critical.
    /// </summary>
    public class EnvoirementCheckResult
    {
        public EnvoirementCheckResult()
        {
            Result = new List<EnvoirementCheckEntry>();
        }

        public List<EnvoirementCheckEntry> Result { get; private set; }

        public bool CanExecute
        {
            get { return !Result.Exists(e => e.Severity >= ExecutionImpact.Critical); }
        }
    }

    /// <summary>
    /// A check that runs before a module is created, and may repair what it found.
    /// </summary>
    public interface IEnviromenteCheck
    {
        EnvoirementCheckResult CheckEnvironment();

        EnvoirementCheckResult RepairEnvironment();
    }
}
