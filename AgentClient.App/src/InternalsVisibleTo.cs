using System.Runtime.CompilerServices;

// The tests reach the internal controls of this assembly.
[assembly: InternalsVisibleTo("AgentClient.Tests")]
