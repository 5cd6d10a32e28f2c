/*
 * Tags an interface or class, but not its subclasses, with a plugin type GUID. Two attributes
 * count as equal only when they have the same runtime type and the same GUID, and the hash code
 * comes from that GUID alone, so equal attributes always hash alike.
 */
namespace melretro.GBI.Common.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
    public class GBIPluginAttribute : System.Attribute
    {
        public Guid m_guidType;
        public GBIPluginAttribute(Guid typeId)
        {
            this.m_guidType = typeId;
        }

        public GBIPluginAttribute(string typeId)
        {
            // The Guid constructor throws a FormatException if the text is not a valid GUID, so a
            // bad string fails when the attribute is constructed.
            this.m_guidType = new Guid(typeId);
        }

        public override bool Equals(object obj)
        {
            return
                (
                    obj != null &&
                    this.GetType() == obj.GetType() &&
                    this.m_guidType.Equals((obj as GBIPluginAttribute).m_guidType)
                );
        }

        public override int GetHashCode()
        {
            return this.m_guidType.GetHashCode();
        }

        public Guid GuidType { get { return this.m_guidType; } }
    }
}
