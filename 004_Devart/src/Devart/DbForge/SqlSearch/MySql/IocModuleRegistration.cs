/*
 * Registers the MySQL object finder and search result item provider with the container builder as
 * singletons, so requests for their interfaces resolve to the MySQL implementations.
 */
using Devart.DbForge;
using Devart.DbForge.MySql;
using Devart.Shell;
using ObjectFinder;

namespace Devart.DbForge.SqlSearch.MySql
{
    [IocRegistration]
    class IocModuleRegistration : IIocModuleRegistration
    {
        public void Register(IIocContainerBuilder builder)
        {
            builder.RegisterSingletone<MySqlObjectFindProvider, IDbObjectFindProvider>();
            builder.RegisterSingletone<MySqlSearchResultItemProvider, ISearchResultItemProvider>();
        }
    }
}
