// WinForms under Mono (libgdiplus) is not safe across threads, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
