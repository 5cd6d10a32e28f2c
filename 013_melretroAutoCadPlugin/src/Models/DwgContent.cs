/*
 * Holds everything read from one DWG file: its layers, blocks, instances and layouts, plus the
 * path and an opaque tag. The constructor derives the key from the file name, and a
 * Galaxy-compatible graphic name from that key. Layers, Blocks and Layouts build a new key-indexed
 * dictionary on each read, while Instances returns the stored list itself. DwgBlock and DwgLayer
 * query these views to find their related instances.
 */
using melretro.AutoCadPlugin.Localization;
using melretro.AutoCadPlugin.ViewModels;
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Attributes;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Services;
using Microsoft.Win32;
using MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using WW.Cad.Base;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgContent : IKeyed
    {
        /// <summary>
        /// These empty initial collections are replaced by the constructor arguments.
        /// </summary>
        DwgLayers layers = new DwgLayers();
        DwgBlocks blocks = new DwgBlocks();
        DwgInstances instances = new DwgInstances();
        DwgLayouts layouts = new DwgLayouts();

        object tag;

        string fileName;
        string galaxyName;
        string key;

        public DwgContent(string fileName, DwgLayers layers, DwgBlocks blocks, 
            DwgInstances instances, DwgLayouts layouts, object tag)
        {
            this.SetFileName(fileName);
            FileInfo info = new FileInfo(fileName);

            // Removes the extension text from the file name to form the key; for example,
            // line1.dwg gives line1.
            this.SetKey(info.Name.Replace(info.Extension, string.Empty));
            this.SetGalaxyGraphicName(GalaxyUtils.GetCompatibleName(this.Key));
            
            this.layers = layers;
            this.blocks = blocks;
            this.instances = instances;
            this.layouts = layouts;
            this.tag = tag;
        }

        public string FileName
        {
            get { return fileName; }
        }

        private void SetFileName(string value)
        {
            this.fileName = value;
        }

        public string GalaxyGraphicName
        {
            get { return this.galaxyName; }
        }

        private void SetGalaxyGraphicName(string value)
        {
            this.galaxyName = value;
        }

        public object Tag
        {
            get { return this.tag; }
        }

        /// <summary>
        /// Builds a new dictionary on each read. Layer keys must be unique or ToDictionary throws.
        /// </summary>
        public IReadOnlyDictionary<string, DwgLayer> Layers
        {
            get { return this.layers.ToDictionary(l => l.Key); }
        }

        public IReadOnlyDictionary<string, DwgBlock> Blocks
        {
            get { return this.blocks.ToDictionary(bl => bl.Key); }
        }

        public IReadOnlyCollection<DwgInstance> Instances
        {
            get { return this.instances; }
        }

        public IReadOnlyDictionary<string, DwgLayout> Layouts
        {
            get { return this.layouts.ToDictionary(l => l.Key); }
        }

        public string Key
        {
            get { return this.key; }
        }

        private void SetKey(string value)
        {
            this.key = value;
        }
    }
}
