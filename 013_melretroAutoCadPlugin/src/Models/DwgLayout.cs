using System;
using System.Collections.Generic;
using System.Linq;

using melretro.AutoCadPlugin.Localization;
using melretro.GBI.Common.Interfaces;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using WW;
using WW.Cad.Drawing;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Entities;
using WW.Cad.IO.GraphicsBuilder;

namespace melretro.AutoCadPlugin.Models
{
    /// <summary>
    /// One sheet layout of an imported drawing, holding its own copies of the drawing's layers and
    /// a preview merged from the imported ones.
    /// </summary>
    public class DwgLayout : DwgGraphicElement
    {
        private DwgLayers oLayers = new DwgLayers();
        public DwgLayers Layers { get { return oLayers; } }

        private int iIndex;
        public string ID { get { return Resources.DwgLayoutStars + iIndex.ToString(Resources.DwgLayoutNumberFormat); } }

        public DwgLayout(string name, DwgContent content, object tag, int id, DwgLayers layers) : base(name, content, tag, Resources.xmlLayout)
        {
            iIndex = id;
            ((IImportable)Bindings.GraphicRule).Imported = false;

            // Primary import setup
            ImportOptions.EmbeddedSymbolsCheckForExtraConfiguration = false;
            ImportOptions.EmbeddedSymbolsResetAnchorPoint = true;

            // Secondary import setup
            ImportOptions.ResetAboluteAnchor = false;

            // Duplicate layer setup
            foreach (DwgLayer item in layers)
            {
                // Each layer is rebuilt for this layout rather than shared, so binding key and
                // thumbnail can differ per layout.
                DwgLayer layer = new DwgLayer(item.Key, content, item.Tag);
                ((IBindable)layer.Bindings.GraphicRule).BindingKey = item.GetLayerGraphicName(this);
                // Cleared so the layout's preview only picks up thumbnails produced after this
                // layer's own import.
                layer.Bindings.GraphicRule.SourceThumbnail = null;
                oLayers.Add(layer);
            }
        }

        internal void CopyThumbnailsToLayout()
        {
            // This is a structure use to merge different group images
            WriteableBitmap oColorAttribute = null;
            // Counts the layers that supplied a bitmap; zero leaves the layout with no preview.
            int iResultCounter = 0;

            // Check for imported layers
            foreach (DwgLayer oLayerItem in Layers.Where(ThisLayerIsImported))
            {
                BitmapImage oLayerImage = oLayerItem.Bindings.GraphicRule.SourceThumbnail as BitmapImage;
                // Layers whose thumbnail is missing or not a BitmapImage are skipped.
                if (oLayerImage == null) continue;

                iResultCounter++;
                // The result takes the size, dpi and format of the first usable thumbnail; later
                // thumbnails are assumed to match it.
                if (oColorAttribute == null)
                {
                    // Instatiate an empty bitmap based on the tile image, this result will be assigned
                    // to the layout once all tiles has been merged together
                    oColorAttribute = new WriteableBitmap(
                        oLayerImage.PixelWidth,
                        oLayerImage.PixelHeight,
                        oLayerImage.DpiX,
                        oLayerImage.DpiY,
                        oLayerImage.Format,
                        null);
                }

                // Copy Color Attribute, this will be done layer by layer!
                ColorAttributeMerge(oLayerImage, oColorAttribute);
            }

            if (iResultCounter > 0)
            {
                Bindings.GraphicRule.SourceThumbnail = oColorAttribute;
            }
            else
            {
                Bindings.GraphicRule.SourceThumbnail = null;
            }
        }

        /// <summary>
        /// Copies only pixels whose last byte is non-zero, so later layers overwrite earlier ones
        /// only where they draw something.
        /// </summary>
        private void ColorAttributeMerge(BitmapImage oLayerImage, WriteableBitmap oColorAttribute)
        {
            // Compute bitmap size
            int iRawWidth = oLayerImage.PixelWidth * (oLayerImage.Format.BitsPerPixel / 8);
            int iDataSize = iRawWidth * oLayerImage.PixelHeight;

            // Copy bitmpa pixels
            byte[] buffer = new byte[iDataSize];
            int iPixelSize = iRawWidth / oLayerImage.PixelWidth;
            oLayerImage.CopyPixels(buffer, iRawWidth, 0);

            // idx advances one row at a time, so each call groups exactly one row.
            for (int idx = 0; idx < buffer.Length; idx += iRawWidth)
            {
                foreach (Int32Rect oGroup in GroupColorAttribute(buffer, idx, iRawWidth, iPixelSize))
                {
                    // group writes on destination buffer
                    int iPixelOffset = idx + oGroup.X * iPixelSize;

                    // It is important to use WritePixels here!
                    oColorAttribute.WritePixels(oGroup, buffer, iRawWidth, iPixelOffset);
                }
            }
        }
        /// <summary>
        /// Returns one-row rectangles covering each run of pixels whose last byte is non-zero, in
        /// pixel coordinates.
        /// </summary>
        private List<Int32Rect> GroupColorAttribute(byte[] pixels, int position, int rawWidth, int pixelSize)
        {
            // This method will cluster pixels to create rectangle zones that contains only one color attributes. In this way not all pixels are used to
            // initialize a WriteablePixel buffer.
           
            List<Int32Rect> oResult = new List<Int32Rect>();
            bool oOldPixel = false;
            bool oNewPixel = false;

            // Creates an horizontal group of color that contains all pixels with the same color attribute.
            Int32Rect oGroup = new Int32Rect();
            for (int x = position; x < position + rawWidth; x += pixelSize)
            {
                oOldPixel = oNewPixel;
                // For 32-bit BGRA the last byte is alpha, so a pixel counts as drawn when not
                // fully transparent.
                oNewPixel = pixels[x + pixelSize - 1] == 0 ? false : true;

                if (oOldPixel != oNewPixel)
                {
                    if (!oOldPixel)
                    {
                        // Start Group
                        oGroup = new Int32Rect((x - position) / pixelSize, (position / rawWidth), 0, 1);
                        oResult.Add(oGroup);
                    }
                    else
                    {
                        // end of group
                        oResult[oResult.Count - 1] = new Int32Rect(oGroup.X, oGroup.Y, ((x - position) / pixelSize) - oGroup.X, oGroup.Height);
                    }
                }
            }

            // close group if is not ended yet
            if (oNewPixel == true)
            {
                // A run reaching the row's end is closed at the full pixel width.
                oResult[oResult.Count - 1] = new Int32Rect(oGroup.X, oGroup.Y, (rawWidth / pixelSize) - oGroup.X, oGroup.Height);
            }

            return oResult;
        }

        private static bool ThisLayerIsImported(DwgLayer oItem)
        {
            return ((IImportable)oItem.Bindings.GraphicRule).Imported;
        }
    }
}
