using Xunit;

// The screens are built on the test threads; Mono's text drawing does not take several at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
