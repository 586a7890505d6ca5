// Stand-in for the shared database layer's resource classes: the texts of the new object commands
// and of the product tour.
namespace Devart.DbForge
{
    public static partial class StringsRes
    {
        public static string NewTableShort => "&Table";
        public static string NewViewShort => "&View";
        public static string NewProcedureShort => "&Procedure";
        public static string NewFunctionShort => "&Function";
        public static string NewTriggerShort => "T&rigger";
    }

    public static partial class DbStringsRes
    {
        public static string NewTableShort => StringsRes.NewTableShort;
        public static string NewViewShort => StringsRes.NewViewShort;
        public static string NewPackageShort => "P&ackage";
        public static string NewProcedureShort => StringsRes.NewProcedureShort;
        public static string NewFunctionShort => StringsRes.NewFunctionShort;
        public static string NewTriggerShort => StringsRes.NewTriggerShort;
        public static string NewTable => "New &Table";
        public static string NewView => "New &View";
        public static string NewPackage => "New P&ackage";
        public static string NewProcedure => "New &Procedure";
        public static string NewFunction => "New &Function";
        public static string NewTrigger => "New T&rigger";
    }
}

namespace Devart.DbForge.MySql
{
    public static partial class MySqlSR
    {
        public static string ProductTourCmdText => "Product &Tour";
        public static string ProductTourCmdTooltip => "Shows the product tour";
        public static string NewDatabaseCmdText => "&Database";
        public static string NewEventShort => "&Event";
        public static string NewEventCmdTooltip => "New Event";
        public static string NewSequenceShort => "&Sequence";
        public static string NewSequenceCmdTooltip => "New Sequence";
        public static string NewUdfShort => "&UDF";
        public static string NewUdf => "New &UDF";
    }
}
