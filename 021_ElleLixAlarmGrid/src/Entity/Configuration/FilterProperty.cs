/*
 * Combines the Default filter, the list of favorite filters and the name of the running filter
 * over one shared column list. The DefaultFilter and FavoriteFilters getters create their objects
 * when first read, so they do not return null. GetAllFilters and GetAllFiltersWithoutClone merge
 * the default and the favorites into one list. The Save overload that takes a FilterList imports
 * filters either by overwrite or by append. Binary and XML persistence delegate to Filter and
 * FilterList. Columns should be set, through the constructor or SetColumns, before loading, so
 * that criteria are parsed against them.
 */
using ElleLix.Visualization.GraphicLibraryPublic;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    [Serializable]
    public class FilterProperty : IXmlSerializable, IDisposable, System.ICloneable
    {
        #region IXmlSerializable Members

        public void ReadXml(XmlReader reader)
        {
            // Assumes the node after the current one is the default Filter element, whose
            // attributes are read in place.
            reader.Read();
            DefaultFilter.ReadXml(reader);
            // One more read leaves the reader for FilterList.ReadXml, which scans forward to
            // FavoriteFilters.
            reader.Read();
            FavoriteFilters.ReadXml(reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the default Filter element first and the favorites inside a Filters wrapper;
            // ReadXml relies on this order.
            DefaultFilter.WriteXml(writer);
            writer.WriteStartElement("Filters");
            FavoriteFilters.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (DefaultFilter != null)
            {
                DefaultFilter.Dispose();
            }
            if (FavoriteFilters != null)
            {
                FavoriteFilters.Dispose();
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Writes the local time to the log before and after the copy.
            DateTime dt = DateUtil.GetLocalCurrentTime();
            WTSUtil.WriteLog(dt.ToString() + " before FilterProperty.Clone()");
            // The new property's own default and favorites are replaced just below. RunFilterName
            // is not copied.
            FilterProperty newfilterproperty = new FilterProperty(m_columns);
            if (DefaultFilter == null)
            {
                DefaultFilter = new Filter("Default", "", m_columns);
            }
            else
            {
                newfilterproperty.DefaultFilter = (Filter)DefaultFilter.Clone();
            }
            if (FavoriteFilters == null)
            {
                newfilterproperty.FavoriteFilters = new FilterList(m_columns);
            }
            else
            {
                newfilterproperty.FavoriteFilters = (FilterList)FavoriteFilters.Clone();
            }

            WTSUtil.WriteLog(DateUtil.GetLocalCurrentTime().ToString() + " after FilterProperty.Clone()");
            return newfilterproperty;
        }
        #endregion

        #region Filter Default and Favorite
        /// <summary>
        /// Backing fields. GetFilterByName reads m_defaultfilter directly, so its null state
        /// matters there.
        /// </summary>
        private Filter m_defaultfilter;
        private FilterList m_favoritefilters;
        private string      m_runfiltername;
        private List<Column> m_columns;
        public Filter DefaultFilter
        {
            get
            {
                // The filter created here gets the localized display name through the FilterName
                // setter but has no column list until SetColumns runs.
                if (m_defaultfilter == null)
                {
                    m_defaultfilter = new Filter();
                    m_defaultfilter.FilterName = "Default";
                    m_defaultfilter.FilterCriteria = "";
                }
                return m_defaultfilter;
            }
            set { m_defaultfilter = value; }
        }

        public FilterList FavoriteFilters
        {
            get
            {
                if (m_favoritefilters == null)
                {
                    // Created with whatever columns are stored at the moment of the first read.
                    m_favoritefilters = new FilterList(m_columns);
                }
                return m_favoritefilters;
            }
            set { m_favoritefilters = value; }
        }
        public string   RunFilterName
        {
            get { return m_runfiltername; }
            set { m_runfiltername = value; }
        }

        #region Set Columns
        public void SetColumns(List<Column> columns)
        {
            m_columns = columns;
            // The getters never return null, so both calls run, and this also creates either
            // object if it did not yet exist.
            if (DefaultFilter != null)
            {
                DefaultFilter.SetColumns(columns);
            }
            if (FavoriteFilters != null)
            {
                FavoriteFilters.SetColumns(columns);
            }
        }
        #endregion

        public FilterProperty()
        {

        }
        public FilterProperty  (List<Column> columns)
        {
            m_columns = columns;
            // Built with the public constructor, so its display name stays "Default" rather than
            // the localized text.
            DefaultFilter = new Filter("Default","",m_columns);
            FavoriteFilters = new FilterList(columns);
        }

        public FilterList GetAllFilters()
        {
            FilterList flist = new FilterList(m_columns);
            //Add default filter to the list
            Filter df = (Filter)DefaultFilter.Clone();
            // Setting the name again through the setter replaces the cloned display name with the
            // localized default one.
            df.FilterName = "Default";
            flist.Add(df);
            //Put favorite filter to the list
            foreach (Filter filter in FavoriteFilters )
            {
                // Favorites are cloned, so edits to the returned list do not touch the stored
                // filters.
                flist.Add((Filter)filter.Clone());  
            }
            return flist;
        }
        public FilterList GetAllFiltersWithoutClone()
        {
            // Returns the stored filter instances in a new list; edits to them change this
            // property.
            FilterList flist = new FilterList(m_columns);
            //Add default filter to the list
            Filter df = DefaultFilter;
            flist.Add(df);
            //Put favorite filter to the list
            foreach (Filter filter in FavoriteFilters)
            {
                flist.Add(filter);
            }
            return flist;
        }
        public bool IsFilterExist(string FilterName)
        {
            Filter filter = GetFilterByName(FilterName);
            if (filter != null) 
            {
                return true;
            }
            return false;
        }

        public Filter GetFilterByName(string FilterName)
        {
            // Returns the backing field rather than the getter, so the result is null if no
            // default filter has been created or assigned yet.
            if (String.Compare(FilterName, "Default", true) == 0)
            {
                return m_defaultfilter;
            }
            foreach (Filter filter in FavoriteFilters)
            {
                if (String.Compare(FilterName, filter.FilterName, true) == 0)
                {
                    return filter;
                }
            }
            return null;
        }

        /// <summary>
        /// Import Filter List, if the import type is overwrite, we need to replace the favorite filter with whole new one
        /// </summary>
        /// <param name="filterlist">filter list included Default filter imported</param>
        /// <returns></returns>
        public bool Save(FilterList filterlist,FilterImportType importtype)
        {
            // Overwrite takes the first filter named Default, ignoring case, as the new default,
            // and adopts the passed list itself as the favorites without copying it.
            if (importtype == FilterImportType.Overwrite)
            {
                foreach (Filter filter in filterlist)
                {
                    if (filter.FilterName.ToLower() == "Default".ToLower())
                    {
                        DefaultFilter = filter;
                        // The break right after Remove is needed, because continuing the foreach
                        // over a changed list would throw.
                        filterlist.Remove(filter);
                        break;
                    }
                }
                // If the imported list has no Default entry, the current default filter is kept.
                this.m_favoritefilters = filterlist;
            }
            else if (importtype == FilterImportType.Append)
            {
                Filter temp;
                // Append adds names that are not yet present and skips existing ones. A Default
                // entry replaces the default filter. The result is always true.
                foreach (Filter filter in filterlist)
                {
                    temp = this.m_favoritefilters.GetFilterByName(filter.FilterName);
                    if (temp == null && filter.FilterName.ToLower() != "Default".ToLower())
                    {
                        this.m_favoritefilters.AddFilter(filter);
                    }
                    else if (filter.FilterName.ToLower() == "Default".ToLower())
                    {
                        this.DefaultFilter = filter;
                    }
                }
            }
            
            return true;
        }

        #region IBinarySerializable Members

        public void Save(IBinaryWriter writer)
        {
            // Default first, then favorites; Load reads in the same order.
            DefaultFilter.Save(writer);
            FavoriteFilters.Save(writer);
        }

        public FilterProperty Load(IBinaryReader reader)
        {
            // The columns are set before loading so that the loaded criteria are parsed with them.
            // Filter.Load returns the same instance.
            DefaultFilter.SetColumns(m_columns);
            DefaultFilter = DefaultFilter.Load(reader);
            FavoriteFilters.SetColumns(m_columns);
            // FilterList.Load returns a new list built with the columns just set, and that list
            // replaces the current favorites.
            FavoriteFilters = FavoriteFilters.Load(reader);
            return this;
        }
        #endregion

        public bool Load(UI.Grid.AlarmClient gridcontrol)
        {
            // Returns true without reading from the control.
            return true;
        }

        public bool  Save(UI.Grid.AlarmClient gridcontrol)
{
 	        return true;
}

        public XmlSchema GetSchema()
        {
            // Returns null, so no XML schema is provided.
            return null;
        }
        #endregion
    }
}
