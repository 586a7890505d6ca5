// Stand-in for the shell framework's analytics service, as the search part calls it.
namespace Devart.Shell
{
    public partial interface IAnalyticsService
    {
        void TrackFeature(string feature);
    }
}
