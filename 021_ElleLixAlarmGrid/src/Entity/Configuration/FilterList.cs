/*
 * Holds the favorite filters as a list of Filter that shares one column list. Name lookups ignore
 * case, and "Default" is treated as a reserved name. The list is saved as XML, a FavoriteFilters
 * element with one Filter child per entry, which Export and Import write to and read from files.
 * It is also saved as binary, a count followed by each filter. SetColumns passes the column list
 * down to every filter, and the list is given to each filter created during Load and ReadXml.
 */
using ElleLix.Visualization.GraphicLibraryPublic;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Grid;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    [Serializable]
    public class FilterList : List<Filter>, IXmlSerializable, IDisposable, ICloneable
    {
        /// <summary>
        /// Passed to each filter the list creates itself; filters added with Add keep their own
        /// columns.
        /// </summary>
        private List<Column> m_columns;

        public FilterList()
            : base()
        {
 
        }

        public FilterList(List<Column> columns)
            : base()
        {
            m_columns = columns;
        }

        #region Set Columns
        public void SetColumns(List<Column> columns)
        {
            if (columns != null)
            {
                m_columns = columns;

                // Passes the new columns on to each existing filter; a null list changes nothing.
                foreach (Filter filter in this)
                {
                    filter.SetColumns(columns);
                }
            }
        }
        #endregion

        public Filter GetFilterByName(string filtername)
        {
            // Returns the first filter whose name matches ignoring case, or null if none does.
            foreach (Filter filter in this)
            {
                if (String.Compare(filter.FilterName, filtername, true) == 0)
                {
                    return filter;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns 1 if another filter already uses the name, else 0. For example, "  Alarms "
        /// clashes with an existing "alarms", whether that is its name or its display name.
        /// </summary>
        public int CheckFilterName(Filter currentfilter, string newname)
        {
            string strnewname = newname.Trim();
            foreach (Filter filter in this)
            {
                // Compares by reference, so the filter being renamed is never compared with
                // itself; a null currentfilter checks every filter.
                if (filter != currentfilter)
                {
                    if (String.Compare(filter.FilterName.Trim(), strnewname, true) == 0 ||
                        String.Compare(filter.DisplayName.Trim(), strnewname, true) == 0)
                    {
                        return 1;
                    }
                }
            }

            return 0;
        }

        public FilterList GetFiltersWithoutDefault()
        {
            // The new list holds the same Filter instances, not clones, so edits to them show up
            // here too.
            FilterList filterlist = new FilterList(m_columns);
            foreach (Filter filter in this)
            {
                if (String.Compare(filter.FilterName, "Default", true) != 0)
                {
                    filterlist.Add(filter);
                }
            }

            return filterlist;
        }

        public Filter GetDefaultFilter()
        {
            return GetFilterByName("Default");
        }

        public bool AddFilter(Filter newfilter)
        {
            // Rejects a name that is already present, ignoring case, and returns false without
            // adding.
            if (GetFilterByName(newfilter.FilterName) == null)
            {
                this.Add(newfilter);
                return true;
            }
            return false;
        }

        public bool Export(string filename)
        {
            Stream myStream;
            //Create the file.
            if (!File.Exists(filename))
                myStream = File.Open(filename, FileMode.Create);
            else
                myStream = File.Open(filename, FileMode.Truncate);

            // With a null encoding the writer produces UTF-8 and no XML declaration is written, so
            // the file starts at the FavoriteFilters element.
            XmlTextWriter xmlWriter = new XmlTextWriter(myStream, null);

            try
            {
                //Call WriteXml.
                this.WriteXml(xmlWriter);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Both the writer and the stream are closed whether or not writing succeeded.
                xmlWriter.Close();
                myStream.Close();
            }
        }

        public FilterList Import(string filename)
        {
            //Open the file.
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException();
            }

            Stream myStream = File.OpenRead(filename);

            XmlTextReader textReader = new XmlTextReader(myStream);
            // Prohibit makes the reader throw if the file contains a DTD.
            textReader.DtdProcessing = DtdProcessing.Prohibit;
            XmlReader xmlReader = textReader;

            try
            {
                //Call ReadXml.
                FilterList favouritefilter = new FilterList(m_columns);

                favouritefilter.ReadXml(xmlReader);

                return favouritefilter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                xmlReader.Close();
                myStream.Close();
            }
        }

        public bool Validate()
        {
            bool valid = true;
            foreach (Filter filter in this)
            {
                // Validates each filter's stored criteria with its own columns (null keeps them)
                // and does not stop at the first failure.
                if (!filter.ValidateFilterCriteria(filter.FilterCriteria, null))
                {
                    valid = false;
                }
            }
            return valid;
        }

        #region IBinarySerializable Members

        public void Save(IBinaryWriter writer)
        {
            // The count is written first so that Load knows how many filters to read.
            writer.Write(this.Count);
            foreach (Filter filter in this)
            {
                filter.Save(writer);
            }
        }

        public FilterList Load(IBinaryReader reader)
        {
            int count = reader.ReadInt32();
            // Load builds and returns a new list; it does not fill this one. A count of 0 or less
            // gives an empty list.
            FilterList list = new FilterList(m_columns);
            if (count > 0)
            {
                Filter temp;
                for (int i = 0; i <= count - 1; i++)
                {
                    // A placeholder with empty name and criteria that Load then overwrites. For a
                    // count of 3 the loop runs for i = 0, 1 and 2.
                    temp = new Filter("", "",m_columns);
                    list.Add(temp.Load(reader));
                }
            }
            return list;
        }

        #endregion
        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Tracks whether the last Read succeeded, so that reaching the end of input ends the
            // scans instead of looping.
            bool isRead = true;
            // Position the XmlReader on its first Element, respecting any leading text nodes.

            while (reader.Name.ToLower() != "favoritefilters")
            {
                // Scans forward to the FavoriteFilters element, ignoring case. The method returns
                // without clearing the list if it meets an empty element or the input ends first.
                if (reader.IsEmptyElement || !isRead)
                {
                    return;
                }
                else
                {
                    isRead = reader.Read();
                }
            }

            //clear filter list
            this.Clear();

            //get each filter from the Xml
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                Filter temp = new Filter();
                // The columns are set before ReadXml so that parsing the criteria sees them.
                temp.SetColumns(m_columns);
                // Matches by name only. The scan reads forward until an element named filter, an
                // empty element or the end of input.
                while (reader.Name.ToLower() != "filter")
                {
                    if (reader.IsEmptyElement || !isRead)
                    {
                        return;
                    }
                    else
                    {
                        isRead = reader.Read();
                    }
                }

                //put this tag information to object
                temp.ReadXml(reader);

                //add one filter
                this.Add(temp);

                // Moves past the self-closing Filter element written by WriteXml.
                isRead = reader.Read();
            }
        }

        /// <summary>
        /// 输出到XML
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // The root element name is the one ReadXml scans for.
            writer.WriteStartElement("FavoriteFilters");
            foreach (Filter filter in this)
            {
                filter.WriteXml(writer);
            }
            writer.WriteEndElement();
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Null entries are skipped.
            foreach (Filter filter in this)
            {
                if (filter != null)
                {
                    filter.Dispose();
                }
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Each filter is cloned, null entries are dropped and the column list is shared.
            FilterList newlist = new FilterList(m_columns);
            foreach (Filter filter in this)
            {
                if (filter != null)
                {
                    newlist.Add((Filter)filter.Clone());
                }
            }

            return newlist;
        }

        #endregion
    }
}
