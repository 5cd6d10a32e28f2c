/*
 * Base for drawing elements that fixes a key and an opaque tag at construction; neither can change
 * afterwards.
 */
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using MVVMHelper;

namespace melretro.AutoCadPlugin.Models
{
    public abstract class DwgElement : IKeyed, ITagged
    {
        readonly string key;
        readonly object tag;

        public DwgElement(string name, object tag)
        {
            // The name becomes the Key that DwgContent, DwgBlock and DwgInstance use when indexing
            // these elements.
            this.key = name;
            this.tag = tag;
        }

        public object Tag
        {
            get { return this.tag; }
        }

        public string Key
        {
            get { return this.key; }
        }
    }
}
