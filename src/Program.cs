/// <summary>
/// Runs one conversion from three arguments, and exits with 0 on success or 1 on failure.
/// </summary>
internal static class Program {
    private static int Main(string[] args) {
        using (PdfFileConverter oConverter = new PdfFileConverter(args[0], args[1], args[2]))
            return oConverter.DoFileConvert() ? 0 : 1;
    }
}
