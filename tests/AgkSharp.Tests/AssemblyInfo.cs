using Xunit;

// The engine keeps one list of images and one of sprites, and is not made for calls from
// several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
