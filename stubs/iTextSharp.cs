// Zastępstwo (stub) biblioteki iTextSharp, której rejestr pakietów tu nie udostępnia.
// Tylko składowe wołane przez MergePdfFile; pracę (odczyt, kopiowanie stron, tekst Helvetica, zapis)
// wykonuje pakiet PdfPig.
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Graphics.Operations.SpecialGraphicsState;
using UglyToad.PdfPig.Writer;

namespace iTextSharp.text
{
    public class Rectangle
    {
        public Rectangle(float urx, float ury)
        {
            Width = urx;
            Height = ury;
        }

        public float Width { get; private set; }
        public float Height { get; private set; }
    }

    public static class Element
    {
        public const int ALIGN_RIGHT = 2;
    }

    public class Document
    {
        internal pdf.PdfWriter Writer;
        internal Rectangle PageSize;

        public Document(Rectangle pageSize)
        {
            PageSize = pageSize;
        }

        public bool SetPageSize(Rectangle pageSize)
        {
            PageSize = pageSize;
            return true;
        }

        // Nowa strona o rozmiarze PageSize powstaje przy AddTemplate
        public bool NewPage()
        {
            return true;
        }

        public void Open()
        {
            Writer.Open();
        }

        public void Close()
        {
            Writer.Close();
        }
    }
}

namespace iTextSharp.text.pdf
{
    public class PdfReader
    {
        internal readonly PdfDocument Document;

        public PdfReader(string filename)
        {
            Document = PdfDocument.Open(File.ReadAllBytes(filename));
        }

        public int NumberOfPages { get { return Document.NumberOfPages; } }

        public int GetPageRotation(int index)
        {
            return Document.GetPage(index).Rotation.Value;
        }

        public Rectangle GetPageSizeWithRotation(int index)
        {
            var oPage = Document.GetPage(index);
            return new Rectangle((float)oPage.Width, (float)oPage.Height);
        }
    }

    public class PdfImportedPage
    {
        internal PdfReader Reader;
        internal int PageNumber;
    }

    public class PdfWriter
    {
        private readonly Stream mStream;
        internal Document Document;
        internal PdfDocumentBuilder Builder;
        internal PdfPageBuilder CurrentPage;

        private PdfWriter(Stream os)
        {
            mStream = os;
            DirectContent = new PdfContentByte(this);
        }

        public static PdfWriter GetInstance(Document document, Stream os)
        {
            document.Writer = new PdfWriter(os) { Document = document };
            return document.Writer;
        }

        public PdfContentByte DirectContent { get; private set; }

        public PdfImportedPage GetImportedPage(PdfReader reader, int pageNumber)
        {
            return new PdfImportedPage { Reader = reader, PageNumber = pageNumber };
        }

        internal void Open()
        {
            Builder = new PdfDocumentBuilder(mStream, true);
        }

        internal void Close()
        {
            Builder.Dispose();
        }
    }

    public class BaseFont
    {
        public const string HELVETICA = "Helvetica";
        public const string CP1252 = "Cp1252";
        public const bool NOT_EMBEDDED = false;

        private BaseFont() { }

        // Tekst zawsze w Helvetica (Standard 14, nieosadzona)
        public static BaseFont CreateFont(string name, string encoding, bool embedded)
        {
            return new BaseFont();
        }
    }

    public class PdfContentByte
    {
        private readonly PdfWriter mWriter;
        private PdfDocumentBuilder.AddedFont mFont;
        private double mFontSize;

        internal PdfContentByte(PdfWriter writer)
        {
            mWriter = writer;
        }

        public void AddTemplate(PdfImportedPage template, float x, float y)
        {
            AddTemplate(template, 1f, 0f, 0f, 1f, x, y);
        }

        // Treść strony źródłowej (bez jej obrotu /Rotate) przekształcona macierzą a b c d e f
        // na nowej stronie o rozmiarze ustawionym w Document
        public void AddTemplate(PdfImportedPage template, float a, float b, float c, float d, float e, float f)
        {
            var oSize = mWriter.Document.PageSize;
            var oPage = mWriter.Builder.AddPage(oSize.Width, oSize.Height);
            oPage.CopyFrom(template.Reader.Document.GetPage(template.PageNumber));
            oPage.NewContentStreamBefore();
            oPage.CurrentStream.Operations.Add(Push.Value);
            oPage.CurrentStream.Operations.Add(new ModifyCurrentTransformationMatrix(new double[] { a, b, c, d, e, f }));
            oPage.SelectContentStream(oPage.ContentStreams.Count - 1);
            oPage.NewContentStreamAfter();
            oPage.CurrentStream.Operations.Add(Pop.Value);
            mWriter.CurrentPage = oPage;
        }

        /// <summary>
        /// This is empty here, whereas iTextSharp opens a text object (BT) that EndText closes; in
        /// this stub each ShowTextAligned call writes its text on its own.
        /// </summary>
        public void BeginText()
        {
        }

        public void SetFontAndSize(BaseFont bf, float size)
        {
            // Jedna czcionka na cały dokument, choć kod ustawia ją na każdej stronie
            if (mFont == null)
            {
                mFont = mWriter.Builder.AddStandard14Font(Standard14Font.Helvetica);
            }
            mFontSize = size;
        }

        /// <summary>
        /// The rotation argument is ignored and only ALIGN_RIGHT shifts the text left by its
        /// measured width, so any other alignment draws it left-aligned at x, whereas iTextSharp
        /// also rotates and centres text.
        /// </summary>
        public void ShowTextAligned(int alignment, string text, float x, float y, float rotation)
        {
            if (alignment == Element.ALIGN_RIGHT)
            {
                var oLetters = mWriter.CurrentPage.MeasureText(text, mFontSize, new PdfPoint(x, y), mFont);
                x -= (float)(oLetters.Last().EndBaseLine.X - x);
            }
            mWriter.CurrentPage.AddText(text, mFontSize, new PdfPoint(x, y), mFont);
        }

        public void EndText()
        {
        }
    }
}
