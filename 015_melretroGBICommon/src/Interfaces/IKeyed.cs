/*
 * Exposes a read-only string key, which many interfaces here build on.
 */
using System;

namespace melretro.GBI.Common.Interfaces
{
    public interface IKeyed
    {
        String Key { get; }
    }
}
