using System.Xml;
using System.IO;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Secure XML document that ignores DTDs and sets the resolver to the
	/// default credentials.
	/// </summary>
	public class SecureXmlDocument : XmlDocument
	{
		/// <summary>
		/// Loads the specified file.
		/// </summary>
		/// <param name="filename">The file.</param>
		public override void Load( string filename )
		{
			XmlReaderSettings settings = GetXmlReaderSettings();
			using ( XmlReader xmlReader = XmlReader.Create( filename, settings ) ) {
				SecureLoad( xmlReader );
			}
		}

		/// <summary>
		/// Loads the specified XML.
		/// </summary>
		/// <param name="xml">The XML.</param>
		public override void LoadXml( string xml )
		{
			XmlReaderSettings settings = GetXmlReaderSettings();
            using (StringReader stringReader = new StringReader(xml))
            {
                XmlReader xmlReader = XmlReader.Create(stringReader, settings);
                SecureLoad(xmlReader);
            }
		}

		/// <summary>
		/// Gets the XML reader settings.
		/// </summary>
		private XmlReaderSettings GetXmlReaderSettings()
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			// Any DOCTYPE is skipped rather than rejected, so its entity declarations are never
			// applied.
			settings.DtdProcessing = DtdProcessing.Ignore;
			XmlUrlResolver resolver = new XmlUrlResolver();
			// Any external resource the resolver fetches is requested with the current user's
			// credentials.
			resolver.Credentials = System.Net.CredentialCache.DefaultCredentials;
			settings.XmlResolver = resolver;
			return settings;
		}

		/// <summary>
		/// Securely loads the specified XmlReader.
		/// </summary>
		/// <param name="xmlReader">The XML reader.</param>
		protected virtual void SecureLoad( XmlReader xmlReader )
		{
			// Both Load and LoadXml pass their reader here. An override must still call base.Load
			// or the document stays empty.
			base.Load( xmlReader );
		}
	}
}
