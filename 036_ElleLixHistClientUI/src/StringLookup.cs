/*
 * Holds one shared static map from strings to integers, null until assigned.
 */
using System.Resources;
using System.Collections.Generic;

class StringLookup
{
   internal static Dictionary<string, int> Indices;
}
