using System;

namespace SelnoTix.UIInfrastructure.Interfaces
{
    /// <summary>
    /// An action that a module specification asks the shell to take.
    /// </summary>
    public class ApplicationActionEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Asks the shell to open the module in a tab.
    /// </summary>
    public class OpenModuleApplicationAction : ApplicationActionEventArgs
    {
        public IModule Module { get; set; }
    }

    public class ApplicationEventRegistration : IApplicationEventRegistration
    {
        public string Identifier { get; set; }

        public Action<object, IApplicationEvent> Handler { get; set; }
    }
}
