// Stand-in for the native half: C++ std::string (std.ai) and runtime calls (Module1).
using System.Runtime.InteropServices;

namespace std {
    internal struct ai {
        public System.IntPtr m_pText;
    }
}

internal static unsafe class Module1 {
    public static std.ai* NewString(string sText) {
        std.ai* pString = (std.ai*)Marshal.AllocCoTaskMem(sizeof(std.ai));
        pString->m_pText = Marshal.StringToCoTaskMemUTF8(sText);
        return pString;
    }

    public static string ToManaged(std.ai* pString) {
        return Marshal.PtrToStringUTF8(pString->m_pText);
    }

    // std::string's _Tidy: frees the text.
    public static void aas(std.ai* pString, bool bBuilt, uint nNewSize) {
        Marshal.FreeCoTaskMem(pString->m_pText);
    }

    public static void delete(void* pBlock) {
        Marshal.FreeCoTaskMem((System.IntPtr)pBlock);
    }
}
