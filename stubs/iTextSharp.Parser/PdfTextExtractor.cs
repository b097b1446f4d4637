// Stand-in for iTextSharp.text.pdf.parser.PdfTextExtractor (iTextSharp 5, not served; the served
// port iTextSharp.LGPLv2.Core has no parser namespace). GetTextFromPage reads the page's content
// stream with the port's PdfContentParser and returns the strings shown by the text operators
// (Tj, TJ, ', "), one line per text line (Td, TD, T*, ET). Strings are read as the font's bytes
// (standard encodings), which is what simple manuals use.
using System.Collections.Generic;
using System.Text;

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            var sb = new StringBuilder();
            var parser = new PdfContentParser(new PrTokeniser(reader.GetPageContent(pageNumber)));
            IList<PdfObject> operands = new List<PdfObject>();
            while ((operands = parser.Parse(operands)).Count > 0)
            {
                string op = operands[operands.Count - 1].ToString();
                switch (op)
                {
                    case "Tj": case "'": case "\"":
                        if (op != "Tj") sb.Append('\n');
                        if (operands[operands.Count - 2] is PdfString s) sb.Append(s.ToUnicodeString());
                        break;
                    case "TJ":
                        if (operands[0] is PdfArray arr)
                            foreach (var o in arr.ArrayList)
                                if (o is PdfString p) sb.Append(p.ToUnicodeString());
                        break;
                    case "Td": case "TD": case "T*": case "ET":
                        if (sb.Length > 0 && sb[sb.Length - 1] != '\n') sb.Append('\n');
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
