/*
 * Builds an EPUB zip in one pass. Each body becomes a chapter entry while the loop collects its
 * manifest item, spine reference and NCX navPoint in three builders. content.opf and toc.ncx are
 * written only after the loop, because they need every chapter's entries. The path given is
 * returned, so the call can be used inline.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace BriviVik.Tests
{
    /// <summary>
    /// Writes a small EPUB 2 file: mimetype, META-INF/container.xml, OEBPS/content.opf,
    /// OEBPS/toc.ncx, OEBPS/style.css and one OEBPS/chN.xhtml per body (ids ch1.., NCX titles
    /// "Chapter N"). A body is the inner XHTML of the chapter's body element.
    /// </summary>
    public static class TestEpub
    {
        public static string Write(string path, string title, string css, params string[] bodies)
        {
            var manifest = new StringBuilder();
            var spine = new StringBuilder();
            var nav = new StringBuilder();
            // File.Create creates or overwrites the file, and disposing the archive writes the zip
            // directory, so the file is complete only after this block.
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                // EPUB readers expect mimetype as the first entry and stored uncompressed.
                Add(zip, "mimetype", "application/epub+zip", CompressionLevel.NoCompression);
                Add(zip, "META-INF/container.xml", "<?xml version=\"1.0\"?><container version=\"1.0\" xmlns=\"urn:oasis:names:tc:opendocument:xmlns:container\"><rootfiles><rootfile full-path=\"OEBPS/content.opf\" media-type=\"application/oebps-package+xml\"/></rootfiles></container>");
                Add(zip, "OEBPS/style.css", css);
                // Chapters are numbered from 1 and bodies[i - 1] fills chapter i. With no bodies
                // the manifest, spine and navMap stay empty.
                for (int i = 1; i <= bodies.Length; i++)
                {
                    // The body and title are inserted as they are, with no escaping, so the caller
                    // must pass well-formed XHTML.
                    Add(zip, "OEBPS/ch" + i + ".xhtml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>Chapter " + i
                        + "</title><link rel=\"stylesheet\" type=\"text/css\" href=\"style.css\"/></head><body>" + bodies[i - 1] + "</body></html>");
                    manifest.Append("<item id=\"ch" + i + "\" href=\"ch" + i + ".xhtml\" media-type=\"application/xhtml+xml\"/>");
                    spine.Append("<itemref idref=\"ch" + i + "\"/>");
                    nav.Append("<navPoint id=\"np" + i + "\" playOrder=\"" + i + "\"><navLabel><text>Chapter " + i + "</text></navLabel><content src=\"ch" + i + ".xhtml\"/></navPoint>");
                }
                // The ncx and css items are fixed. The identifier "test-uid" matches the dtb:uid
                // meta in toc.ncx.
                Add(zip, "OEBPS/content.opf", "<?xml version=\"1.0\" encoding=\"utf-8\"?><package xmlns=\"http://www.idpf.org/2007/opf\" version=\"2.0\" unique-identifier=\"uid\"><metadata xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><dc:title>" + title
                    + "</dc:title><dc:creator>Writer</dc:creator><dc:publisher>Press</dc:publisher><dc:identifier id=\"uid\">test-uid</dc:identifier></metadata><manifest><item id=\"ncx\" href=\"toc.ncx\" media-type=\"application/x-dtbncx+xml\"/><item id=\"css\" href=\"style.css\" media-type=\"text/css\"/>"
                    + manifest + "</manifest><spine toc=\"ncx\">" + spine + "</spine></package>");
                Add(zip, "OEBPS/toc.ncx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><ncx xmlns=\"http://www.daisy.org/z3986/2005/ncx/\" version=\"2005-1\"><head><meta name=\"dtb:uid\" content=\"test-uid\"/></head><docTitle><text>" + title
                    + "</text></docTitle><navMap>" + nav + "</navMap></ncx>");
            }
            return path;
        }

        static void Add(ZipArchive zip, string name, string text, CompressionLevel level = CompressionLevel.Optimal)
        {
            // UTF8Encoding(false) writes no byte order mark, so mimetype holds exactly its text.
            using (var w = new StreamWriter(zip.CreateEntry(name, level).Open(), new UTF8Encoding(false)))
            {
                w.Write(text);
            }
        }
    }
}
