/*
 * Holds a tagname, a numeric object id and a MyGraphicEditorSite, all fixed by the constructor and
 * readable only through get-only properties.
 */
using System;

namespace melretro.ArchestrAPlugIn
{
    public class ArchestraObjectInfo
    {
        int _objectID;
        MyGraphicEditorSite _editorSite;
        string _tagname;

        /// <summary>
        /// Values are stored exactly as passed; a null tagname or editor site is kept without any
        /// check.
        /// </summary>
        public ArchestraObjectInfo(string tagname, int id, MyGraphicEditorSite editorSite)
        {
            _tagname = tagname;
            _objectID = id;
            _editorSite = editorSite;
        }

        /// <summary>
        /// Graphic editor site.
        /// </summary>
        public MyGraphicEditorSite EditorSite
        {
            get
            {
                return _editorSite;
            }
        }

        /// <summary>
        /// Object id.
        /// </summary>
        public int ObjectID
        {
            get
            {
                return _objectID;
            }
        }

        /// <summary>
        /// Object tagname.
        /// </summary>
        public string Tagname
        {
            get
            {
                return _tagname;
            }
        }
    }
}
