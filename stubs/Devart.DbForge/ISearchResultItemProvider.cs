// Stand-in for the shared database layer's search result captions contract (implemented per provider).
namespace Devart.DbForge
{
    public partial interface ISearchResultItemProvider
    {
        string GetPropertyDisplayName(string name);
        bool IsBindableProperty(string name);
        string DatabasesCaptionText { get; }
    }
}
