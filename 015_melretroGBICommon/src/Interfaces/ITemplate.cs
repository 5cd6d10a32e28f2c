using melretro.GBI.Common.Models;
using System;
using System.Collections.Generic;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// A template that owns instances keyed by name and a rule for building tag names.
    /// </summary>
    public interface ITemplate : IKeyed
    {
        /// <summary>
        /// This is NOT A COLLECTION OF ATTRIBUTES: we use this property to load the attributes of an instance
        /// </summary>
        IEnumerable<String> AttributesDefinitions { get; }
        /// <summary>
        /// The instances are keyed by string, so each key appears only once.
        /// </summary>
        IDictionary<String,IInstance> Instances { get; }
        ConcatenatedValue TagnameRule { get; set; }

        /// <summary>
        /// The instance used for previews; it can be replaced.
        /// </summary>
        IInstance PreviewInstance { get; set; }
        
    }
}
