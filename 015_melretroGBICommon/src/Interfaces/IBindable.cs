/*
 * Marks a keyed item that also carries a settable binding key.
 */
using System;

namespace melretro.GBI.Common.Interfaces
{
    public interface IBindable : IKeyed
    {
        String BindingKey { get; set; }
    }
}
