/*
 * Environment checks that decide whether a module may start; each returns a result whose entry
 * list is empty on success. A failure always produces exactly one Critical entry with an error
 * code and a user message. Repairing is not supported by default, so RepairEnvironment just checks
 * again.
 */
using ASInterfaces.UserInterfaces;
using Infrastructure.Interfaces;

namespace Infrastructure.EnviromenteCheck
{
    /// <summary>
    /// A check whose finding cannot be repaired: repairing checks again.
    /// </summary>
    public abstract class EnviromenteCheckBase : IEnviromenteCheck
    {
        public abstract EnvoirementCheckResult CheckEnvironment();

        public virtual EnvoirementCheckResult RepairEnvironment()
        {
            // Subclasses that can fix the environment override this; otherwise the caller gets the
            // same finding back.
            return CheckEnvironment();
        }

        /// <summary>
        /// Builds the result for a pass/fail decision; on pass no entry is added even though codes
        /// and messages are supplied.
        /// </summary>
        protected static EnvoirementCheckResult Result(bool passed, string errorCode, string userMessage)
        {
            var result = new EnvoirementCheckResult();
            if (!passed)
            {
                result.Result.Add(new EnvoirementCheckEntry { Severity = ExecutionImpact.Critical, ErrorCode = errorCode, UserMessage = userMessage });
            }
            return result;
        }
    }

    /// <summary>
    /// The module needs a valid user.
    /// </summary>
    public class IsUserValidCheck : EnviromenteCheckBase
    {
        private readonly IUser m_User;

        public IsUserValidCheck(IUser user)
        {
            m_User = user;
        }

        public override EnvoirementCheckResult CheckEnvironment()
        {
            // A null user fails the check as well as one whose IsValid is false.
            return Result(m_User != null && m_User.IsValid, "USER_INVALID", "The user is not valid.");
        }
    }

    /// <summary>
    /// The module cannot run in an account that is closed (no longer valid).
    /// </summary>
    public class AccountClosedCheck : EnviromenteCheckBase
    {
        private readonly IAccount m_Account;

        public AccountClosedCheck(IAccount account)
        {
            m_Account = account;
        }

        public override EnvoirementCheckResult CheckEnvironment()
        {
            // A null account also fails; the message then has an empty name, for example "The
            // account  is closed.".
            return Result(m_Account != null && m_Account.IsValid, "ACCOUNT_CLOSED",
                string.Format("The account {0} is closed.", m_Account == null ? string.Empty : m_Account.Name));
        }
    }
}
