using Xunit;

/// <summary>
/// Tests that point Resources.RootFolder elsewhere run in this collection, apart from the others.
/// </summary>
[CollectionDefinition("Resources folder", DisableParallelization = true)]
public class ResourcesFolderCollection
{
}
