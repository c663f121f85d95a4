// Many jobs share process-wide state (the service locator, the registry, singletons), so the test
// classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
