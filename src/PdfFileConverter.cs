// Does with PDFtoImage the work of the paid Aspose package, which is not used.
internal class PdfFileConverter : BaseAsposeFileConverter {
    private byte[] m_arrPdfBytes;
    private PDFtoImage.RenderOptions m_oRenderOptions;

    /// <summary>
    /// Each path is copied into a newly allocated native string, and the base fields keep those
    /// pointers rather than managed strings.
    /// </summary>
    public unsafe PdfFileConverter(string sPdfPath, string sImagesFolder, string sLogPath) {
        m_sStrItemFullPathPtr = Module1.NewString(sPdfPath);
        m_sOutputImagesFolderPathPtr = Module1.NewString(sImagesFolder);
        m_sFullPathLog = Module1.NewString(sLogPath);
    }

    protected override unsafe bool InitAsposeDocument() {
        try {
            // The whole file is loaded once, and the other methods here reuse these bytes, so this
            // must succeed before pages are counted or saved.
            m_arrPdfBytes = System.IO.File.ReadAllBytes(Module1.ToManaged(m_sStrItemFullPathPtr));
            // The page count is discarded; the call only makes a file that cannot be parsed as a
            // PDF return false here.
            PDFtoImage.Conversion.GetPageCount(m_arrPdfBytes);
            return true;
        } catch {
            return false;
        }
    }

    protected override void SetSavingOptions() {
        // At 150 dots per inch, an A4 page of 8.27 by 11.69 inches renders at about 1240 by 1754
        // pixels.
        m_oRenderOptions = new PDFtoImage.RenderOptions { Dpi = 150 };
    }

    protected override unsafe bool SaveSingleImageJpeg(int nPageIndex) {
        try {
            // Names count from one, so page index 0 is saved as 1.jpg.
            string sImagePath = System.IO.Path.Combine(Module1.ToManaged(m_sOutputImagesFolderPathPtr), $"{nPageIndex + 1}.jpg");
            PDFtoImage.Conversion.SaveJpeg(sImagePath, m_arrPdfBytes, nPageIndex, null, m_oRenderOptions);
            return true;
        } catch {
            // Any render or write error gives false instead of throwing.
            return false;
        }
    }

    protected override void UpdatePageCount() {
        m_nTotalPageCount = PDFtoImage.Conversion.GetPageCount(m_arrPdfBytes);
    }

    protected override void UpdateLicenseFilename() {
        // PDFtoImage needs no licence file, so none is set.
    }

    /// <summary>
    /// The content pointer is ignored, and each call allocates a new string.
    /// </summary>
    protected override unsafe std.ai* GetExtensionStrOfContent(std.ai* sContentPtr) {
        return Module1.NewString(".pdf");
    }
}
