/*
 * Base for read-only settings that hold only display text. They have an empty data type and
 * internal name, so task records supply nothing to read or write.
 */
namespace JalvoVan.Std.VC.Data.JalvoVan
{
    using global::JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using global::JalvoVan.Std.Interop.JalvoVan.SmRecList;
    using global::JalvoVan.Std.VC.Common;
    using System;

    [Serializable]
    internal abstract class TextOnlyOperationSetting : JalvoVanLifecycleOperationSetting
    {
        public override SmDataTypesEnum DataType => 
            SmDataTypesEnum.SM_DATATYPE_EMPTY;

        public override string InternalName =>
            string.Empty;

        public override bool ReadOnly =>
            true;

        public override short ValueSize =>
            -1;

        protected TextOnlyOperationSetting()
        {
        }

        public override void FillTaskRecord(SmRecord task)
        {
        }

        /// <summary>
        /// Ignores the record and resets the value to an empty string through the base Update,
        /// returning its report.
        /// </summary>
        public override IUpdateReportItem LoadFromTaskRecord(SmRecord task) => 
            base.Update(string.Empty);
    }
}
