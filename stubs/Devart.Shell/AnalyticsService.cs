// Stand-in for the shell framework's analytics service: counts feature uses in process; nothing is sent.
using System.Collections.Generic;

namespace Devart.Shell
{
    public partial class AnalyticsService : IAnalyticsService
    {
        public Dictionary<string, int> Features { get; } = new Dictionary<string, int>();

        public void TrackFeature(string feature)
        {
            lock (Features)
                Features[feature] = Features.TryGetValue(feature, out int count) ? count + 1 : 1;
        }
    }
}
