using Xunit;

// Tests that touch the registry, the licence state or other process-wide state run one at a time.
[CollectionDefinition("Serial", DisableParallelization = true)]
public class SerialCollection {
}
