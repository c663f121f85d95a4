using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;
using SelnoTix.UIInfrastructure.Interfaces;

namespace AircraftConfiguration
{
    /// <summary>
    /// The aircraft configuration module of one user: its content is the module wrapper view that
    /// the dependency injector builds.
    /// </summary>
    internal class ModuleComponent : BaseUserDependentModule
    {
        public ModuleComponent(IModuleSpecification specification, IUser user) : base(specification, user)
        {
            Content = new DependencyInjector(this, user).InitializeAsPPSModule();
        }
    }
}
