// Stand-in for the IDE's editor-form library (IaaEditorFormLib, a COM library of the IDE): the
// configuration access an object editor reads and writes its object's attributes through, and the
// enums the editors name. The IDE is not rebuilt; see aaCAS for the working store behind it.
using System;

namespace IaaEditorFormLib
{
    /// <summary>Access to one object's configuration in an edit session.</summary>
    public interface IConfigurationAccess : IDisposable
    {
        /// <summary>Reads a property ("value", "lock", "type", ...; "" means "value") of an attribute.</summary>
        object get_Data(string attribute, string property);

        /// <summary>Writes a property of an attribute; the outcome is readable as "beo:ErrorCode".</summary>
        void set_Data(string attribute, string property, object value);

        /// <summary>The text of a phrase in a dictionary ("" when there is none).</summary>
        string get_LocalizedText(string phraseId, string dictionary);

        /// <summary>Validates the pending changes.</summary>
        void Apply(object options);

        /// <summary>Saves the object; false with the reason when it can't.</summary>
        bool Commit(out string error);

        /// <summary>Runs an IDE action on the object.</summary>
        void Execute(string action, object options);

        object GalaxyBrowser { get; }

        string ShapeInfo { get; set; }
    }

    /// <summary>Attribute categories (the "attributecategory" property).</summary>
    public enum MxAttributeCategory
    {
        MxCategoryCalculated = 2,
        MxCategoryCalculatedRetentive = 3,
        MxCategoryObjectWriteable = 9,
        MxCategoryUserWriteable = 10,
        aaAttrPrimaryParameter = 12,
    }

    /// <summary>Data types (the "type" property): booleans are the lowest, numbers follow.</summary>
    public enum MxDataType
    {
        ArchMxBoolType = 1,
    }

    /// <summary>Lock states beyond the ones a lock icon shows for one attribute.</summary>
    public enum MxLockState
    {
        MxLockedMultipleTimes = 4,
    }
}
