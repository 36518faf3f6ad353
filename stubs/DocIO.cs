// Stands in for Syncfusion DocIO: LibreOffice turns .doc into RTF and back; the merge fills the RTF.
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Syncfusion.DocIO
{
    public enum FormatType
    {
        Doc
    }
}

namespace Syncfusion.DocIO.DLS
{
    public class WordDocument
    {
        public MailMerge MailMerge = new();
        string dir = Directory.CreateTempSubdirectory().FullName + "/";

        /// <summary>
        /// The format argument is ignored in this stub, which always has LibreOffice convert the
        /// stream to RTF, whereas DocIO reads the stream itself in the given format.
        /// </summary>
        public void Open(Stream stream, FormatType type)
        {
            File.WriteAllBytes(dir + "in.doc", new BinaryReader(stream).ReadBytes((int)stream.Length));
            MailMerge.Rtf = File.ReadAllText(Convert("in.doc", "rtf"));
        }

        public void Save(string fileName)
        {
            File.WriteAllText(dir + "out.rtf", MailMerge.Rtf);
            File.Copy(Convert("out.rtf", "doc"), fileName, true);
        }

        string Convert(string name, string format)
        {
            Process.Start("soffice", ["--headless", "--convert-to", format, "--outdir", dir, dir + name]).WaitForExit();
            return Path.ChangeExtension(dir + name, format);
        }
    }

    public class MailMerge
    {
        internal string Rtf;
        static Regex field = new Regex(@"{\\field{\\\*\\fldinst +MERGEFIELD (\w+) *}{\\fldrslt[^}]*}}");

        public string[] GetMergeFieldNames()
        {
            return field.Matches(Rtf).Select(m => m.Groups[1].Value).Distinct().ToArray();
        }

        public void Execute(DataTable table)
        {
            // Each row fills one copy of the body, on a new page.
            int start = Rtf.IndexOf(@"\pard");
            string body = Rtf.Remove(Rtf.LastIndexOf('}')).Substring(start);
            Rtf = Rtf.Remove(start) + string.Join(@"\page", table.AsEnumerable().Select(row => field.Replace(body, m => row[m.Groups[1].Value].ToString()))) + "}";
        }
    }
}
