/// <summary>
/// Zero-pointer SafeHandle base; subclasses implement ReleaseHandle for the native handle they own.
/// </summary>
public abstract class SafeNativeHandle : System.Runtime.InteropServices.SafeHandle {
    /// <summary>
    /// Owns the handle, so a non-zero handle is released on dispose or finalization.
    /// </summary>
    protected SafeNativeHandle() : base(System.IntPtr.Zero, true) {
    }
    public override bool IsInvalid {
        get {
            return handle == System.IntPtr.Zero;
        }
    }
}
