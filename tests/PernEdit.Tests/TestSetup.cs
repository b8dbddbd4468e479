using Xunit;

// The editor keeps one Editor.Instance and World's static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
