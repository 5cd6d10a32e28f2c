/*
 * Supplies fixed lists of attribute value types for filtering, and two list-view width values.
 */
using System;

namespace ElleLix.HistClient.UI
{
    static class aaBrowseDialogConstants  
    {
        /// <summary>
        /// The three type arrays keep one order, and each narrower list drops one type: string
        /// first, then bool.
        /// </summary>
        public static readonly System.Type[] FILTER_ATTRIBUTE_TYPES_COMPLETE = { typeof(int), typeof(uint), typeof(short), typeof(ushort), typeof(float), typeof(double), 
                                                                        typeof(bool), typeof(string)};
        public static readonly System.Type[] FILTER_ATTRIBUTE_TYPES_NUMERIC_BOOL = { typeof(int), typeof(uint), typeof(short), typeof(ushort), typeof(float), typeof(double), typeof(bool)};
        public static readonly System.Type[] FILTER_ATTRIBUTE_TYPES_NUMERIC = { typeof(int), typeof(uint), typeof(short), typeof(ushort), typeof(float), typeof(double)};

        public static readonly uint LISTVIEW_WIDTH_VALUE = 800;
        public static readonly uint LISTVIEW_WIDTH_VALUE_SMALL = 500;
    }
}
