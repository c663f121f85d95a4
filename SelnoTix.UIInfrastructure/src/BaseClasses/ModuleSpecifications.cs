/*
 * Defines how the shell presents and creates a module: a launch definition gives the button's
 * title, image and order, with a ribbon variant adding the page, group and per-user child
 * template. The abstract specifications add whether a module can run, whether it is a singleton,
 * and the events it registers for. Subclasses raise RequestApplicationAction to ask the shell for
 * an action. Subclasses split by whether a module is created for a given user, each with its own
 * environment checks run before creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ASInterfaces.UserInterfaces;
using Infrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Interfaces;

namespace Infrastructure.BaseClasses
{
    /// <summary>
    /// How the shell offers a module: the button's title, image and order.
    /// </summary>
    public class ModuleLaunchDefinition
    {
        public string ButtonTitle { get; set; }

        public ImageSource Image { get; set; }

        /// <summary>
        /// Used by the shell to order module buttons; the value has no meaning beyond that
        /// ordering.
        /// </summary>
        public int OrderPriority { get; set; }
    }

    /// <summary>
    /// A ribbon button on the named page and group; UserChildTemplate formats the per-user
    /// buttons below it.
    /// </summary>
    public class RibbonLaunchDefinition : ModuleLaunchDefinition
    {
        public string PageName { get; set; }

        public string GroupName { get; set; }

        public string UserChildTemplate { get; set; }
    }

    public abstract class ModuleSpecificationBase : IModuleSpecification
    {
        public abstract ModuleLaunchDefinition LaunchDefintion { get; }

        public abstract bool CanExecute { get; }

        /// <summary>
        /// Defaults to allowing several instances; subclasses override it to return true when only
        /// one instance is allowed.
        /// </summary>
        public virtual bool IsSingleton
        {
            get { return false; }
        }

        public virtual string RibbonContextTitle { get; set; }

        public string PPS8ProgramVersion { get; set; }

        public virtual IEnumerable<IApplicationEventRegistration> ApplicationEventRegistrations
        {
            // By default a module registers for no application events.
            get { return Enumerable.Empty<IApplicationEventRegistration>(); }
        }

        public event EventHandler<ApplicationActionEventArgs> RequestApplicationAction;

        protected void RaiseRequestApplicationAction(ApplicationActionEventArgs action)
        {
            // The null-conditional call makes raising with no subscribers a no-op.
            RequestApplicationAction?.Invoke(this, action);
        }
    }

    public abstract class UserDependentModuleSpecificationBase : ModuleSpecificationBase, IUserDependentModuleSpecification
    {
        // Per-user buttons need the launch definition's per-user text.
        public virtual bool StartAsMultipleUsers
        {
            // True only when the launch definition is a RibbonLaunchDefinition whose
            // UserChildTemplate is non-null; a plain ModuleLaunchDefinition, or a null one, yields
            // false.
            get { return (LaunchDefintion as RibbonLaunchDefinition)?.UserChildTemplate != null; }
        }

        /// <summary>
        /// The default returns no checks, so the module starts for any user unless a subclass adds
        /// checks.
        /// </summary>
        public virtual IEnumerable<IEnviromenteCheck> GenerateEnviromenteChecks(IUser user)
        {
            return Enumerable.Empty<IEnviromenteCheck>();
        }

        public abstract IModule CreateModule(IUser user);
    }

    public abstract class NonUserDependentModuleSpecification : ModuleSpecificationBase, INonUserDependentModuleSpecification
    {
        public virtual IEnumerable<IEnviromenteCheck> GenerateEnviromenteChecks()
        {
            return Enumerable.Empty<IEnviromenteCheck>();
        }

        public abstract IModule CreateModule();
    }
}
