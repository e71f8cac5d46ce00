/*
 * Wraps a to-go search response, set once at construction, for event handlers that read
 * SearchToGoResult.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.Dialer.ToGo;

    public class SearchToGoEventArgs : EventArgs
    {
        private readonly SearchToGoResponse searchToGoResult;

        public SearchToGoEventArgs(SearchToGoResponse searchToGoResult)
        {
            this.searchToGoResult = searchToGoResult;
        }

        public SearchToGoResponse SearchToGoResult => this.searchToGoResult;
    }
}
