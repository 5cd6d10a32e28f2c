using System;
using System.Collections.Generic;
using ElleLix.Visualization.GraphicLibrary;

namespace melretro.ArchestrAPlugIn
{
    /// <summary>
    /// Holds a symbol container with its ids and names; UsedElements collects disposables tied to
    /// the symbol, and the list is created empty for every instance.
    /// </summary>
    public class ArchestraSymbolInfo
    {
        aaSymbolGraphicContainer _symbolContainer;
        List<IDisposable> _usedElements;
        int _objectID;
        int _folderID;
        string _graphicExtensionName;
        string _graphicName;

        /// <summary>
        /// folderID defaults to 0 when the caller does not supply one.
        /// </summary>
        public ArchestraSymbolInfo(aaSymbolGraphicContainer container, int objectID, string graphicName, string graphicExtensionName, int folderID = 0)
        {
            _usedElements = new List<IDisposable>();
            _symbolContainer = container;
            _objectID = objectID;
            _graphicExtensionName = graphicExtensionName;
            _graphicName = graphicName;
            _folderID = folderID;
        }
        /// <summary>
        /// Gets the name of the graphic extension.
        /// </summary>
        /// <value>The name of the graphic extension.</value>
        public string GraphicExtensionName
        {
            get { return _graphicExtensionName; }
        }

        /// <summary>
        /// Gets the name of the graphic.
        /// </summary>
        /// <value>The name of the graphic.</value>
        public string GraphicName
        {
            get { return _graphicName; }
        }


        /// <summary>
        /// Gets the used elements.
        /// </summary>
        /// <value>The used elements.</value>
        public List<IDisposable> UsedElements
        {
            // Returns the live list, not a copy, so callers add and remove elements directly.
            get { return _usedElements; }
        }

        /// <summary>
        /// Graphic container.
        /// </summary>
        public aaSymbolGraphicContainer SymbolContainer
        {
            get
            {
                return _symbolContainer;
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
        /// Folder id.
        /// </summary>
        public int FolderID
        {
            get
            {
                return _folderID;
            }
        }
    }
}
