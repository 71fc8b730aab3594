using System;

using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

public static partial class CGaldeviaOneXUtilities
{
    #region "SERIALIZATION METHODS"
    /// <summary>
    /// Serialises the object with XmlSerializer into a memory stream, as UTF-8 without a byte
    /// order mark, without an XML declaration and without the xsi/xsd namespace declarations. The
    /// message therefore starts with its root element, which carries the xmlns of its XmlRoot, for
    /// example &lt;EndSessionRequest xmlns="http://xml.galdevia.com/endpointAPI"&gt;. A null
    /// object or type, or a failed serialisation, gives null.
    /// </summary>
    public static MemoryStream serializeObject(object f_hObjectToSerialize, Type f_hObjectType)
    {
        MemoryStream hMemoryStream = null;
        XmlSerializer hSerializer = null;
        XmlSerializerNamespaces hNamespaces = null;
        XmlRootAttribute hXmlRoot = null;
        XmlWriterSettings hWriterSettings = null;
        XmlWriter hXmlWriter = null;

        if ((null == f_hObjectToSerialize) || (null == f_hObjectType))
        {
            return (null);
        }

        try
        {
            hSerializer = new XmlSerializer(f_hObjectType);

            // Only the root's own namespace is declared, as the default one (no prefix), so xsi and
            // xsd stay off the root and the elements carry no prefix.
            hXmlRoot = (XmlRootAttribute)Attribute.GetCustomAttribute(f_hObjectType, typeof(XmlRootAttribute));
            hNamespaces = new XmlSerializerNamespaces();
            hNamespaces.Add(String.Empty, (null == hXmlRoot) ? String.Empty : hXmlRoot.Namespace);

            hWriterSettings = new XmlWriterSettings();
            hWriterSettings.Encoding = new UTF8Encoding(false);
            hWriterSettings.OmitXmlDeclaration = true;
            hWriterSettings.Indent = false;

            hMemoryStream = new MemoryStream();
            hXmlWriter = XmlWriter.Create(hMemoryStream, hWriterSettings);
            hSerializer.Serialize(hXmlWriter, f_hObjectToSerialize, hNamespaces);
            hXmlWriter.Flush();
            hXmlWriter.Close();

            // sendObject rewinds the stream as well; it is left at the start for any other reader.
            hMemoryStream.Position = 0;
        }
        catch (Exception)
        {
            if (null != hMemoryStream)
            {
                hMemoryStream.Dispose();
                hMemoryStream = null;
            }
        }

        return (hMemoryStream);
    }
    #endregion
}
