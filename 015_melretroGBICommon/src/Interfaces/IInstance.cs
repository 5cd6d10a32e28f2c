/*
 * A keyed, bindable instance of a template, with string-keyed attributes and a compatible-value
 * conversion.
 */
using System;
using System.Collections.Generic;

namespace melretro.GBI.Common.Interfaces
{
    public interface IInstance : IBindable, IKeyed
    {
        ITemplate Template { get; }
        IReadOnlyDictionary<string, IAttribute> Attributes { get; }

        String GetCompatibleValue(String value);
    }
}
