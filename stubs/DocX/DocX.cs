// Stand-in for Novacode's DocX (not served here): only the members that the program calls,
// doing the work on DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using WP = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace Novacode
{
	public class DocX : IDisposable
	{
		private MemoryStream stream_;
		private WordprocessingDocument document_;

		private DocX(string filename)
		{
			var bytes = File.ReadAllBytes(filename);
			this.stream_ = new MemoryStream();
			this.stream_.Write(bytes, 0, bytes.Length);
			this.document_ = WordprocessingDocument.Open(this.stream_, true);
		}

		public static DocX Load(string filename)
		{
			return new DocX(filename);
		}

		internal MainDocumentPart MainPart
		{
			get { return this.document_.MainDocumentPart; }
		}

		public List<Paragraph> Paragraphs
		{
			get { return this.MainPart.Document.Body.Descendants<W.Paragraph>().Select(p => new Paragraph(this, p)).ToList(); }
		}

		/// <summary>
		/// Each w:t element is searched on its own, so text that Word has split across runs is not
		/// replaced here, unlike Novacode, which matches against a whole paragraph's text.
		/// </summary>
		public void ReplaceText(string searchValue, string newValue)
		{
			foreach (var text in this.MainPart.Document.Body.Descendants<W.Text>())
			{
				text.Text = text.Text.Replace(searchValue, newValue);
			}
		}

		public Image AddImage(string filename)
		{
			// Any extension other than .emf is stored as JPEG in this stub, unlike Novacode, which
			// picks the image type from the extension.
			var type = Path.GetExtension(filename).ToLowerInvariant() == ".emf" ? ImagePartType.Emf : ImagePartType.Jpeg;
			var part = this.MainPart.AddImagePart(type);
			using (var file = File.OpenRead(filename)) part.FeedData(file);
			using (var image = System.Drawing.Image.FromFile(filename))
			{
				return new Image(this, this.MainPart.GetIdOfPart(part), image.Width, image.Height);
			}
		}

		public void SaveAs(string filename)
		{
			this.document_.Clone(filename).Dispose();
		}

		public void Dispose()
		{
			this.document_.Dispose();
			this.stream_.Dispose();
		}
	}

	public class Paragraph
	{
		private DocX document_;
		private W.Paragraph paragraph_;

		internal Paragraph(DocX document, W.Paragraph paragraph)
		{
			this.document_ = document;
			this.paragraph_ = paragraph;
		}

		public List<Picture> Pictures
		{
			get { return this.paragraph_.Descendants<W.Drawing>().Select(d => new Picture(this.document_, d)).ToList(); }
		}

		/// <summary>
		/// Inserts the picture in a run of its own before the character at index.
		/// </summary>
		public void InsertPicture(Picture picture, int index)
		{
			var run = new W.Run(picture.Drawing);
			// An index that falls inside a run does not split that run, unlike Novacode, which
			// splits it. For runs of 3 and 4 characters, index 3 lands before the second run, but
			// index 5 appends the picture after it.
			foreach (var r in this.paragraph_.Elements<W.Run>())
			{
				if (index <= 0)
				{
					r.InsertBeforeSelf(run);
					return;
				}
				index -= r.InnerText.Length;
			}
			this.paragraph_.AppendChild(run);
		}
	}

	public class Image
	{
		private DocX document_;
		private string id_;
		private int width_;
		private int height_;

		internal Image(DocX document, string id, int width, int height)
		{
			this.document_ = document;
			this.id_ = id;
			this.width_ = width;
			this.height_ = height;
		}

		public Picture CreatePicture()
		{
			const string xml = "<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
				+ "<wp:inline><wp:extent cx=\"{1}\" cy=\"{2}\"/><wp:docPr id=\"{3}\" name=\"{0}\"/><a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic>"
				+ "<pic:nvPicPr><pic:cNvPr id=\"0\" name=\"{0}\"/><pic:cNvPicPr/></pic:nvPicPr><pic:blipFill><a:blip r:embed=\"{0}\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>"
				+ "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{1}\" cy=\"{2}\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>";
			var docPrId = this.document_.MainPart.Document.Body.Descendants<WP.DocProperties>().Select(d => d.Id.Value).DefaultIfEmpty(0U).Max() + 1;
			var drawing = new W.Drawing(string.Format(xml, this.id_, this.width_ * Picture.EmuPerPixel, this.height_ * Picture.EmuPerPixel, docPrId));
			return new Picture(this.document_, drawing);
		}
	}

	public class Picture
	{
		internal const long EmuPerPixel = 9525;
		private DocX document_;
		private W.Drawing drawing_;

		internal Picture(DocX document, W.Drawing drawing)
		{
			this.document_ = document;
			this.drawing_ = drawing;
		}

		internal W.Drawing Drawing
		{
			get { return this.drawing_; }
		}

		public int Width
		{
			get { return (int)(this.drawing_.Descendants<WP.Extent>().First().Cx.Value / EmuPerPixel); }
			set { this.setSize(value * EmuPerPixel, null); }
		}

		public int Height
		{
			get { return (int)(this.drawing_.Descendants<WP.Extent>().First().Cy.Value / EmuPerPixel); }
			set { this.setSize(null, value * EmuPerPixel); }
		}

		private void setSize(long? cx, long? cy)
		{
			foreach (var extent in this.drawing_.Descendants<WP.Extent>())
			{
				if (cx.HasValue) extent.Cx = cx; else extent.Cy = cy;
			}
			foreach (var extent in this.drawing_.Descendants<A.Extents>())
			{
				if (cx.HasValue) extent.Cx = cx; else extent.Cy = cy;
			}
		}

		/// <summary>
		/// The file name of the picture's image inside the package, e.g. image1.jpg.
		/// </summary>
		public string FileName
		{
			get
			{
				var id = this.drawing_.Descendants<A.Blip>().First().Embed.Value;
				return Path.GetFileName(this.document_.MainPart.GetPartById(id).Uri.OriginalString);
			}
		}

		public void Remove()
		{
			this.drawing_.Remove();
		}
	}
}
