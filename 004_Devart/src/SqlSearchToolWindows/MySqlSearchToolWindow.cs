/*
 * Declares the MySQL Search tool window, which inherits all its behaviour from
 * SqlSearchToolWindow. The attribute supplies its feature, window id, image and caption resource
 * key.
 */
using Devart.Shell;
using Devart.DbForge;
using Devart.DbForge.SqlSearch;

namespace SqlSearchToolWindows
{
    [ToolWindowAttribute(Feature = "Search", Id = "B40D5583-8019-491C-B9F3-C558019EA512", ImageId = 1303, Name = "SqlSearchCaption", Resource = typeof(Devart.DbForge.CommonServicesSR))]
    class MySqlSearchToolWindow : SqlSearchToolWindow
    {
        public MySqlSearchToolWindow() : base(Constants.MySqlProviderId)
        {
        }
    }
}
