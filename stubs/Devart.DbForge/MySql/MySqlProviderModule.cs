// Stand-in for the shared database layer's MySQL provider module and what it hands its products:
// the module life cycle (commands, handlers, UI setup), the factory of new database objects, the
// editor documents of objects, object images and the MySQL option group of [Persistent] fields.
using System;
using System.ComponentModel;
using System.Reflection;
using Devart.DbForge.DbObjects;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Integration.Interfaces;
using HandlerRegistrator = Devart.Shell.Core.Interfaces.Services.Command.ICommandHandlerRegistrator;

namespace Devart.DbForge.MySql
{
    public abstract class MySqlProviderModule : IModule, IOptionGroupFactory
    {
        protected IProductInfo productInfo;

        /// <summary>The prefix of the provider's own commands; a product's only provider needs none.</summary>
        protected virtual string ContextPrefix => string.Empty;

        protected HandlerRegistrator CommandTarget => (HandlerRegistrator)ServiceManager.Commands;

        protected DbObjectFactory DbObjectFactory { get; } = new DbObjectFactory();

        public virtual void Attach()
        {
        }

        public virtual void Detach()
        {
        }

        public void InitializeCommands()
        {
            RegisterCommands((ICommandsIntegration)ServiceManager.Commands);
            RegisterCommandHandlers();
        }

        public void Setup() => SetupUI();

        public virtual void RegisterCommands(ICommandsIntegration commands)
        {
        }

        protected virtual void RegisterCommandHandlers()
        {
        }

        public virtual void SetupUI()
        {
        }

        protected void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update)
        {
            ((ICommandTarget)CommandTarget).RegisterCommandHandlers(name, group, invoke, update);
        }

        protected void CreateDatabaseObject(string type, IDataConnectionSupport connection)
        {
            if (!connection.IsOpen)
                connection.Open();
            DocumentUtils.EditObject(null, DbObjectFactory.CreateObject(string.Empty, type, connection), false);
        }

        protected void CreateDatabase(IDataConnectionSupport connection)
        {
            DocumentUtils.EditObject(null, DbObjectFactory.CreateDatabase(connection), false);
        }

        public virtual IOptionGroup CreateOptionGroup(string id) => null;
    }

    /// <summary>The MySQL options: each public [Persistent] field is an option, its default from [DefaultValue] or its initializer.</summary>
    public class MySqlOptionGroup : OptionGroup
    {
        public MySqlOptionGroup()
        {
            foreach (FieldInfo field in GetType().GetFields())
                if (field.IsDefined(typeof(PersistentAttribute), true))
                    AddOption(field.Name, field.GetCustomAttribute<DefaultValueAttribute>()?.Value ?? field.GetValue(this));
        }
    }
}

namespace Devart.DbForge
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PersistentAttribute : Attribute
    {
    }

    /// <summary>A database object being edited: its name (empty while new), type and connection.</summary>
    public class DbObject : IDbObject
    {
        public DbObject(string name, string objectType, IDataConnectionSupport connectionSupport)
        {
            Name = name;
            ObjectType = objectType;
            ConnectionSupport = connectionSupport;
        }

        public string Name { get; }
        public string ObjectType { get; }
        public IDataConnectionSupport ConnectionSupport { get; }
    }

    public class DbObjectFactory
    {
        public IDbObject CreateObject(string name, string type, IDataConnectionSupport connection) => new DbObject(name, type, connection);

        public IDbObject CreateDatabase(IDataConnectionSupport connection) => CreateObject(string.Empty, "Database", connection);
    }

    public static partial class DocumentUtils
    {
        /// <summary>
        /// Opens the editor document of the object through the documents service (a new one when
        /// none is given), bound to the object's connection.
        /// </summary>
        public static IDocument EditObject(IDocument document, IDbObject dbObject, bool readOnly)
        {
            var edited = (DbObject)dbObject;
            if (document == null)
            {
                string moniker = string.IsNullOrEmpty(edited.Name) ? "New " + edited.ObjectType : edited.Name;
                document = ServiceManager.Documents.CreateDocument(moniker, "Design", Guid.Empty, string.IsNullOrEmpty(edited.Name), dbObject);
                ServiceManager.Windows.CreateDocumentWindow(document);
            }
            if (document is ISqlDocument sqlDocument)
                sqlDocument.ConnectionSupport = edited.ConnectionSupport;
            return document;
        }
    }

    public static partial class DbForgeUtils
    {
        static readonly string[] imageTypes = { "Table", "View", "Package", "Procedure", "Function", "Trigger", "Sequence", "Event", "Udf" };

        /// <summary>The image of an object type: the object images follow each other from 1000; -1 for none.</summary>
        public static int GetImageByType(string type)
        {
            int index = Array.IndexOf(imageTypes, type);
            return index < 0 ? -1 : 1000 + index;
        }
    }
}

namespace Devart.DbForge.Utils
{
    public static class MiscUtils
    {
        public static int GetImageByType(string type) => DbForgeUtils.GetImageByType(type);
    }
}
