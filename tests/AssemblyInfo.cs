// The tests share the native stand-ins' tables and the WinForms open-forms list, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
