/*
 * Holds one named attribute of a block instance together with its text value; the key and tag come
 * from DwgElement, and the value can be replaced after creation.
 */
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using MVVMHelper;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgAttribute : DwgElement, IAttribute
    {
        string value;

        /// <summary>
        /// Leaves Value null until it is set.
        /// </summary>
        public DwgAttribute(string name, object tag) : base(name, tag)
        {

        }

        public DwgAttribute(string name, string value, object tag)
            : base(name, tag)
        {
            this.value = value;
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
