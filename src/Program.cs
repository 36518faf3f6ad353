/*
 * Loads a Word template embedded as a resource, fills its merge fields from 5000 rows of randomly
 * generated address data, and saves the merged document as a .doc file.
 */
using System;
using System.IO;

// Syncfusion assemblies
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIO;
using System.Data;

namespace WordTest
{
    class Program
    {
        static void Main(string[] args)
        {
            WordDocument doc = new WordDocument();
            doc.Open(new MemoryStream(WordTest.Properties.Resources.test), FormatType.Doc);
            string[] fieldNames = doc.MailMerge.GetMergeFieldNames();
            DataTable dt = new DataTable();
            // Execute matches merge fields to these column names, so each must equal a field name
            // in the template.
            dt.Columns.Add("CommitteeName");
            dt.Columns.Add("Address");
            dt.Columns.Add("City");
            dt.Columns.Add("State");
            dt.Columns.Add("Zip");
            Random rnd = new Random();
            for (int i = 0; i < 5000; i++)
            {
                // Indexes 0 to 4 follow the order in which the columns were added above.
                DataRow dr = dt.NewRow();
                dr[0] = string.Format("My Random Name {0}", rnd.Next());
                dr[1] = string.Format("{0} Random Address", rnd.Next());
                dr[2] = string.Format("{0} City", rnd.Next());
                dr[3] = "LF";
                dr[4] = string.Format("{0}", rnd.Next());
                dt.Rows.Add(dr);
            }
            doc.MailMerge.Execute(dt);
            doc.Save(@"C:\testMerged.doc");
        }
    }
}
