/*
 * Paints a small preview of an image named by a string property in the property grid, on top of
 * the file-name browsing inherited from FileNameEditor. PaintValue finds an ImageLoader through
 * the object being edited, loads the named image with it and draws it into the preview box.
 * GetPaintValueSupported tells the designer that such previews exist, so PaintValue gets called.
 * Both members demand full trust.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Dundas.Charting.WinControl.Serialization;
using Dundas.Charting.WinControl.Utilities;
using System.Security;
using System.Security.Permissions;

namespace Dundas.Charting.WinControl.Design
{
    /// <summary>
    /// Image value editor.
    /// </summary>
    public class ImageValueEditor :
        System.Windows.Forms.Design.FileNameEditor
    {
        #region Paint Value

        /// <summary>
        /// Gets a value indicating whether this editor supports drawing of previous values.
        /// </summary>
        /// <param name="context">Descriptor context.</param>
        /// <returns>Supports paint value.</returns>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Returning true for every context makes the grid reserve a preview box and call
            // PaintValue for every value, even ones that PaintValue then leaves blank.
            return true;
        }
        /// <summary>
        /// Paint object.
        /// </summary>
        /// <param name="e">Paint event arguments.</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public override void PaintValue(PaintValueEventArgs e)
        {
            // Any failure, such as a missing file or a failed lookup, is swallowed, so a bad path
            // leaves the preview empty instead of breaking the property grid.
            try
            {
                // Only string values are previewed; any other value leaves the box blank.
                if (e.Value is string)
                {
                    // Get current context object(series or chart)
                    ImageLoader imageLoader = null;
                    // Without an edited instance there is no way to reach a loader, so nothing is
                    // drawn.
                    if (e.Context != null && e.Context.Instance != null)
                    {
                        if (e.Context.Instance is Chart)
                        {
                            // Chart, Series and BorderSkinAttributes get the loader from their own
                            // service container.
                            imageLoader = (ImageLoader)((Chart)e.Context.Instance).serviceContainer.GetService(typeof(ImageLoader));
                        }
                        else if (e.Context.Instance is Series)
                        {
                            imageLoader = (ImageLoader)((Series)e.Context.Instance).serviceContainer.GetService(typeof(ImageLoader));
                        }
                        else if (e.Context.Instance is DataPoint)
                        {
                            // A data point reaches the loader through its series, so a point with
                            // no series throws and is caught below.
                            imageLoader = (ImageLoader)((DataPoint)e.Context.Instance).series.serviceContainer.GetService(typeof(ImageLoader));
                        }
                        else if (e.Context.Instance is ChartArea)
                        {
                            // ChartArea, Legend, LegendItem and StripLine take the loader from
                            // their common object instead of a service lookup.
                            imageLoader = ((ChartArea)e.Context.Instance).Common.ImageLoader;
                        }
                        else if (e.Context.Instance is Legend)
                        {
                            imageLoader = ((Legend)e.Context.Instance).Common.ImageLoader;
                        }
                        else if (e.Context.Instance is LegendItem)
                        {
                            imageLoader = ((LegendItem)e.Context.Instance).common.ImageLoader;
                        }
                        else if (e.Context.Instance is StripLine)
                        {
                            // A strip line reaches the common object through its axis.
                            imageLoader = ((StripLine)e.Context.Instance).GetAxis().Common.ImageLoader;
                        }
                        else if (e.Context.Instance is BorderSkinAttributes)
                        {
                            imageLoader = (ImageLoader)((BorderSkinAttributes)e.Context.Instance).serviceContainer.GetService(typeof(ImageLoader));
                        }
                        else if (e.Context.Instance is Annotation)
                        {
                            // An annotation not yet attached to a chart has no loader, so its
                            // preview stays blank.
                            if (((Annotation)e.Context.Instance).Chart != null)
                            {
                                imageLoader = (ImageLoader)((Annotation)e.Context.Instance).Chart.serviceContainer.GetService(typeof(ImageLoader));
                            }
                        }
                    }

                    // Get "loaded" image
                    if (imageLoader != null && (string)e.Value != String.Empty)
                    {
                        // The loaded image is stretched to fill e.Bounds, whatever its own size or
                        // aspect ratio.
                        Image image = imageLoader.LoadImage((string)e.Value);

                        // Draw image
                        e.Graphics.DrawImage(image, e.Bounds);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

    }
}
