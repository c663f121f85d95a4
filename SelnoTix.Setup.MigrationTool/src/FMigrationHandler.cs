namespace SelnoTix.Setup.MigrationTool
{
    /// <summary>
    /// Runs a migration definition; each parameter read from the definition knows its handler.
    /// </summary>
    public class FMigrationHandler
    {
    }
}
