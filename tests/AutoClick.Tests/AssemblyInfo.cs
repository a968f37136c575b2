using Xunit;

// XML_Control keeps its settings and log in static fields
[assembly: CollectionBehavior(DisableTestParallelization = true)]
