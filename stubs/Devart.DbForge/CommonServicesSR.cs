// Stand-in for the shared database layer's resource class of common services (search captions).
namespace Devart.DbForge
{
    public static partial class CommonServicesSR
    {
        public static string SqlSearchCaption => "Search";
        public static string SqlSearchColumnDatabase => "Database";
        public static string SqlSearchColumnSchema => "Schema";
        public static string SqlSearchOwnerName => "Owner";
        public static string SqlSearchColumnName => "Name";
        public static string SqlSearchColumnObjectType => "Object Type";
        public static string SqlSearchColumnFoundIn => "Found In";
        public static string SqlSearchColumnMatchesCount => "Matches";
    }
}
