using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AgentClient.Tests")]
