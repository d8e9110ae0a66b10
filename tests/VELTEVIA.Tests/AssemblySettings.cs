using Xunit;

// The tests show forms and read Application.OpenForms: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
