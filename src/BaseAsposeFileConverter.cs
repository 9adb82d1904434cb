internal abstract partial class BaseAsposeFileConverter : System.IDisposable {
    /// <summary>
    /// Path of the log file that StartedToLog and EndedToLog append to; ReleasePathStrings frees it
    /// on disposal.
    /// </summary>
    protected unsafe std.ai* m_sFullPathLog;
    protected unsafe std.ai* m_sOutputImagesFolderPathPtr;
    protected unsafe std.ai* m_sStrItemFullPathPtr;
    protected int m_nTotalPageCount;
    protected string m_sAsposeLicenseFilename;
    /// <summary>
    /// Set in StartedToLog and subtracted in EndedToLog to get the elapsed time.
    /// </summary>
    protected long m_nStartTimeTicks;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    protected abstract bool InitAsposeDocument();
    protected abstract void SetSavingOptions();
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    protected abstract bool SaveSingleImageJpeg(int nPageIndex);
    protected abstract void UpdatePageCount();
    protected abstract void UpdateLicenseFilename();
    protected abstract unsafe std.ai* GetExtensionStrOfContent(std.ai* sContentPtr);
    /// <summary>
    /// Each of the two paths is handled only when it is non-null: it is passed to Module1.aas and
    /// then to Module1.delete.
    /// </summary>
    private unsafe void ReleasePathStrings() {
        std.ai* outputFolderPath;
        std.ai* fullPathLog = m_sFullPathLog;
        if (fullPathLog != null) {
            Module1.aas(fullPathLog, true, 0u);
            Module1.delete(fullPathLog);
        }

        outputFolderPath = m_sOutputImagesFolderPathPtr;
        if (outputFolderPath != null) {
            Module1.aas(outputFolderPath, true, 0u);
            Module1.delete(outputFolderPath);
        }
    }

    private unsafe void StartedToLog() {
        // The start time is taken before the log line is written, so EndedToLog's timing includes
        // the logging.
        m_nStartTimeTicks = System.DateTime.Now.Ticks;
        System.IO.File.AppendAllText(Module1.ToManaged(m_sFullPathLog), $"{System.DateTime.Now} Started {Module1.ToManaged(m_sStrItemFullPathPtr)}: {m_nTotalPageCount} pages\n");
    }

    private unsafe void EndedToLog() {
        // A tick is 100 ns, so a difference of 25,000,000 ticks divided by 10,000 ticks per
        // millisecond gives 2500 ms.
        long nElapsedMs = (System.DateTime.Now.Ticks - m_nStartTimeTicks) / System.TimeSpan.TicksPerMillisecond;
        System.IO.File.AppendAllText(Module1.ToManaged(m_sFullPathLog), $"{System.DateTime.Now} Ended in {nElapsedMs} ms\n");
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool DoFileConvert() {
        int nPageIndex;

        UpdateLicenseFilename();

        // When initialisation fails, nothing is logged.
        if (!InitAsposeDocument())
            return false;

        SetSavingOptions();
        UpdatePageCount();
        StartedToLog();

        // The first failed page returns false without an end line; with zero pages both lines are
        // logged and the result is true.
        for (nPageIndex = 0; nPageIndex < m_nTotalPageCount; nPageIndex++) {
            if (!SaveSingleImageJpeg(nPageIndex))
                return false;
        }

        EndedToLog();
        return true;
    }

    /// <summary>
    /// The path strings are released only when disposing is true.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            ReleasePathStrings();
        }
    }

    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
