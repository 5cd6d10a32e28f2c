/*
 * Exposes a string value that can be both read and set.
 */
using System;

namespace melretro.GBI.Common.Interfaces
{
    public interface IValued
    {
        String Value { get; set; }
    }
}
