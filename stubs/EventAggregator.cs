// Stand-in for Prism 4's event aggregator, which no registry here serves: the program only
// creates and registers one.
namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Hands events between loosely coupled parts.
    /// </summary>
    public interface IEventAggregator
    {
    }

    /// <summary>
    /// Empty event aggregator.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
    }
}
