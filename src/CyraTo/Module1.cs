/*
 * Bridges managed code with a native runtime and a native imaging engine, and defines small value
 * types used at that boundary. Module start-up stores a failure message in a GC handle held in the
 * first field of a LanguageSupport block, counts domains in AllDomainsCount and then runs native
 * language-support setup. OnProcessExit and ReleaseOnFailure undo that count, and whichever call
 * brings it to zero tears down the shared state. The exit-callback lists are allocated as 256-byte
 * blocks only once a lock object exists, and their start addresses are stored encoded. The
 * remaining members declare native entry points, read the native pointer held in each box's first
 * field, and wrap blend modes, points, sizes and rectangles, which copy themselves into native
 * structs through those entry points.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1 {
    /// <summary>
    /// Each [FixedAddressValueType] static keeps one memory address for the life of the domain, so
    /// native code may hold pointers to it. ExitCalled stays 0 until the first guarded
    /// OnProcessExit call swaps it to 1 with Interlocked.Exchange, and that swap is what makes
    /// later calls skip cleanup.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitCalled;
    /// <summary>
    /// ShutdownStage, UnloadStage, LoadStage and RegisterStage are Progress values that the Reset
    /// helpers below return to NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ShutdownStage;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress UnloadStage;
    /// <summary>
    /// OnProcessExit does nothing while this is 0; ResetUnloadRegistered sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadRegistered;
    [FixedAddressValueType]
    internal static bool IsStarted;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress LoadStage;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress RegisterStage;
    /// <summary>
    /// Begin and end of the per-domain exit list from _initatexit_app_domain, both stored as
    /// EncodePointer results; they start out equal, which marks the list as empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// GetExitHandleTarget reads this as a GCHandle address; SetExitHandleTarget sets it to null.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ExitHandle;
    /// <summary>
    /// Nesting depth of EnsureLockObject calls, changed with plain ++ and -- rather than
    /// Interlocked.
    /// </summary>
    [FixedAddressValueType]
    internal static int InitCount;
    /// <summary>
    /// Entry capacity of the per-domain exit list, set to 32 by _initatexit_app_domain.
    /// </summary>
    [FixedAddressValueType]
    internal static UInt64 __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// EncodePointer is the Windows API that scrambles a pointer with a per-process value; the
    /// result has to pass through DecodePointer before it can be dereferenced, so the stored list
    /// pointers cannot be used directly.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* _Ptr);
    /// <summary>
    /// Takes the block address and its byte size; TidyFacetRegistrations and ReleaseFacetNode pass
    /// sizeof(std._Fac_node).
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void delete(void* p0, UInt64 p1);
    /// <summary>
    /// The C runtime's _cexit runs its exit-time cleanup without ending the process;
    /// CleanupNativeExit calls it only for a native runtime that was started from the module
    /// constructor.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint="_cexit", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();
    /// <summary>
    /// Has the exit-callback shape with a cookie argument; it ignores the cookie and always returns
    /// 0.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int NoOpExitCallback(void* cookie) {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }
    /// <summary>
    /// True while the per-process or the native part is not yet initialised, the native part only
    /// while native startup has not begun.
    /// </summary>
    [SecuritySafeCritical]
    internal static bool NeedsInitialization() => (HasPerProcess() && !InitializedPerProcess) || (HasNative() && !InitializedNative && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    internal static bool GetStartupFlag() => StartupFlag;
    /// <summary>
    /// Each Reset helper writes one field back to its start value (0, false or Progress.NotStarted)
    /// and does nothing else; none of them takes the lock.
    /// </summary>
    internal static void ResetUnloadRegistered() {
        UnloadRegistered = 0;
    }
    internal static void ResetExitCalled() {
        ExitCalled = 0;
    }
    internal static void ResetIsStarted() {
        IsStarted = false;
    }
    internal static void ResetLoadStage() {
        LoadStage = CrtImplementationDetails.Progress.NotStarted;
    }
    internal static void ResetShutdownStage() {
        ShutdownStage = CrtImplementationDetails.Progress.NotStarted;
    }
    internal static void ResetRegisterStage() {
        RegisterStage = CrtImplementationDetails.Progress.NotStarted;
    }
    internal static void ResetUnloadStage() {
        UnloadStage = CrtImplementationDetails.Progress.NotStarted;
    }
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* support) {
        // Stores this stage's failure text in the handle slot before the native call, so a load
        // failure raised from InitializeDefaultDomain reports this stage. support must already
        // hold a live handle from InitHandleSlot.
        SetGCHandleTarget((GCHandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* support) {
        // Follows the same order as InitializeDefaultAppDomain: the message is set first, then
        // OnProcessExit is registered as the handler that later undoes this domain's start-up.
        SetGCHandleTarget((GCHandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(OnProcessExit);
    }
    [SecurityCritical]
    internal static void ExitAppDomain() {
        // OnProcessExit and ReleaseOnFailure call this after decrementing the count and before any
        // UninitializeDefaultDomain.
        _app_exit_callback();
    }
    [SecurityCritical]
    internal static unsafe int CleanupNativeExit(void* cookie) {
        // The native _exit_callback runs before any flag is cleared and before _cexit. The cookie
        // is ignored and the result is always 0.
        _exit_callback();
        InitializedPerProcess = false;
        // The native runtime is torn down and its startup state reset only when it was initialised
        // by the module constructor; the flag is cleared so a second call skips it.
        if (InitializedNativeFromCCTOR) {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            InitializedNativeFromCCTOR = false;
        }
        InitializedNative = false;
        return 0;
    }
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnProcessExit(object sender, EventArgs e) {
        // Both conditions are needed: nothing happens until UnloadRegistered is set, and the
        // exchange lets only the first caller through, so repeated exit events for this domain
        // decrement AllDomainsCount only once.
        if (UnloadRegistered != 0 && Interlocked.Exchange(ref ExitCalled, 1) == 0) {
            // Decide whether this is the last user before running exit callbacks, so the final
            // cleanup in UninitializeDefaultDomain happens only after this domain's own callbacks
            // have run.
            var isLast = Interlocked.Decrement(ref AllDomainsCount) == 0;
            ExitAppDomain();
            if (isLast) {
                UninitializeDefaultDomain();
            }
        }
    }
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void ReleaseOnFailure(CrtImplementationDetails.LanguageSupport* support, Exception innerException) {
        // Unlike OnProcessExit this has no ExitCalled guard, so it must run at most once per
        // failed start; InitializeNative calls it only when its own increment happened. Example:
        // with one domain counted, the decrement gives 0, so ExitAppDomain runs and then
        // UninitializeDefaultDomain.
        try {
            var isLast = Interlocked.Decrement(ref AllDomainsCount) == 0;
            ExitAppDomain();
            if (isLast) {
                UninitializeDefaultDomain();
            }
        } catch (Exception exception) {
            // A failure during cleanup goes to ThrowModuleLoadHandlerException together with the
            // start-up exception that led here.
            ThrowModuleLoadHandlerException(innerException, exception);
        }
    }
    [SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* InitHandleSlot(CrtImplementationDetails.LanguageSupport* support) {
        // Allocates a GC handle with a null target and writes its value into the first 8 bytes of
        // support; this must come before any SetGCHandleTarget or GetGCHandleTarget on the same
        // block.
        AllocGCHandle((GCHandleSlot*)support);
        return support;
    }
    [SecurityCritical]
    internal static unsafe void FreeHandleSlot(CrtImplementationDetails.LanguageSupport* support) {
        // Frees the handle and zeroes the slot. After this, reading or setting the target throws,
        // because a zero IntPtr cannot be turned back into a GCHandle.
        FreeGCHandle((GCHandleSlot*)support);
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeNative(CrtImplementationDetails.LanguageSupport* support) {
        // Records whether AllDomainsCount was raised, so the catch block undoes only a count that
        // was actually added.
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetGCHandleTarget((GCHandleSlot*)support, "The C++ module failed to load.\n");
            // The increment and the flag are set inside the finally block of a constrained region,
            // so an asynchronous abort cannot land between them and leave the count raised while
            // incremented is still false.
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
            } finally {
                Interlocked.Increment(ref AllDomainsCount);
                incremented = true;
            }
            // Language-support setup runs only after the domain has been counted, so if it throws,
            // the catch block sees incremented as true.
            InitializeLanguageSupport(support);
        } catch (Exception exception) {
            if (incremented) {
                ReleaseOnFailure(support, exception);
            }
            // Passes the text the slot holds at this point together with the caught exception.
            ThrowModuleLoadExceptionWithInner(GetGCHandleTarget((GCHandleSlot*)support), exception);
        }
    }
    [SecuritySafeCritical]
    internal static unsafe string GetGCHandleTarget(GCHandleSlot* slot) => (string)((GCHandle)(new IntPtr(*(long*)slot))).Target;
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GCHandleSlot* SetGCHandleTarget(GCHandleSlot* slot, string t) {
        // Only the handle's target changes; the handle value in the slot stays the same, so the
        // slot refers to one handle for its whole life.
        GCHandle handle = (GCHandle)(new IntPtr(*(long*)slot));
        handle.Target = t;
        return slot;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGCHandle(GCHandleSlot* slot) {
        ((GCHandle)(new IntPtr(*(long*)slot))).Free();
        *(long*)slot = 0;
    }
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GCHandleSlot* AllocGCHandle(GCHandleSlot* slot) {
        // GCHandle.Alloc(null) creates a Normal handle with no target yet; storing it as a long
        // relies on 8-byte handles, matching the 64-bit reads in the other slot helpers.
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(long*)slot = (long)handle;
        return slot;
    }
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, UInt64 size, int count, delegate*<void*, void> destructor) {
        // Widens count to UInt64 and forwards to the native overload with the same arguments; in
        // this unchecked cast a negative count becomes a very large unsigned value.
        __ehvec_dtor(ptr, size, (UInt64)count, destructor);
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetExitHandleTarget() {
        // A null ExitHandle gives null; otherwise the handle is rebuilt from the stored address
        // and returned boxed as a ValueType, not as its target.
        if (ExitHandle != null) {
            return (ValueType)GCHandle.FromIntPtr(new IntPtr(ExitHandle));
        }
        return null;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetExitHandleTarget(object value) {
        // Clears the stored handle before storing the new value through SetLockObject.
        ExitHandle = null;
        SetLockObject(value);
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool HasLockObject() => GetLockObject() != null;
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnsureLockObject() {
        // The first call creates the lock object and restarts the count at 0, so it returns with
        // InitCount at 1; each later call only adds 1. Example: three calls leave InitCount at 3,
        // and DecrementLockDepth must then run three times before DestroyLockObject runs.
        if (!HasLockObject()) {
            SetExitHandleTarget(new object());
            InitCount = 0;
        }
        InitCount++;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementLockDepth() {
        // The lock object is released through DestroyLockObject only when the count returns to 0,
        // so calls must be balanced with EnsureLockObject.
        InitCount--;
        if (InitCount == 0) {
            DestroyLockObject();
        }
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock() {
        // If no lock object exists, GetLockObject gives null and Monitor.Enter throws
        // ArgumentNullException, so callers use TryEnterLock when unsure.
        Monitor.Enter(GetLockObject());
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock() {
        // Must run on the thread that entered the lock, or Monitor.Exit throws
        // SynchronizationLockException.
        Monitor.Exit(GetLockObject());
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool TryEnterLock() {
        bool entered = false;
        // Enters only when a lock object exists; the return value tells the caller whether a
        // matching exit is owed.
        if (HasLockObject()) {
            EnterLock();
            entered = true;
        }
        return entered;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool TryExitLock() {
        bool exited = false;
        if (HasLockObject()) {
            ExitLock();
            exited = true;
        }
        return exited;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool InitLockAndCheck() {
        // Raises the nesting count whatever the result, so each call needs a matching
        // ReleaseLockDepth.
        EnsureLockObject();
        return HasLockObject();
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseLockDepth() {
        DecrementLockDepth();
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m() {
        int result = 0;
        if (InitLockAndCheck()) {
            // With 8-byte function pointers, 256 bytes hold 32 entries, which is why
            // __exit_list_size is set to 32. Begin is stored encoded, and setting end equal to
            // begin marks the list empty. Returns 1 after allocating and 0 when no lock object is
            // available, leaving the list fields unchanged.
            IntPtr memory = Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(memory.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32;
            result = 1;
        }
        return result;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain() {
        if (InitLockAndCheck()) {
            // Uses the same layout for the per-domain list: 32 slots of 8 bytes, with begin and
            // end encoded and equal while the list is empty.
            IntPtr memory = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(memory.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }
    internal static unsafe void TidyFacetRegistrations(std._Fac_tidy_reg_t* registration) {
        // The first field of each node is its next pointer. The head moves forward before the node
        // is destroyed and freed, so the next link is never read from released memory. The loop
        // ends with _Fac_head null, and an empty list does nothing.
        if (_Fac_head != null) {
            do {
                std._Fac_node* node = (std._Fac_node*)_Fac_head;
                _Fac_head = *(std._Fac_node**)_Fac_head;
                DestroyFacetNode(node);
                delete(node, (ulong)sizeof(std._Fac_node));
            } while (_Fac_head != null);
        }
    }
    internal static unsafe void* ReleaseFacetNode(std._Fac_node* node, uint flags) {
        // Flag bit 0 decides whether the memory is freed after destruction: flags 1 destroys and
        // frees, flags 0 only destroys. The same address comes back either way, so it must not be
        // used after a call with bit 0 set.
        DestroyFacetNode(node);
        if ((flags & 1U) != 0) {
            delete(node, (ulong)sizeof(std._Fac_node));
        }
        return node;
    }
    internal static unsafe void RegisterFacetTidy() {
        // Passes the address of DestroyFacetTidyRegistration to _atexit_m; each call registers it
        // once more.
        _atexit_m(&DestroyFacetTidyRegistration);
    }
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle() {
        // Reaches this module's ModuleHandle through a type defined in it, for use in token
        // resolution.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        // The pointer value is treated as a metadata token: its low 32 bits are resolved as a
        // method in this module, and that method's function pointer is returned.
        return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
    }
    // The C++ runtime's start-up state and functions that the start-up part above uses.
    [FixedAddressValueType]
    internal static bool InitializedPerProcess;
    [FixedAddressValueType]
    internal static bool InitializedNative;
    [FixedAddressValueType]
    internal static bool StartupFlag;
    /// <summary>
    /// Set when the module constructor brought up the native runtime; only then does
    /// CleanupNativeExit call _cexit and reset the startup state.
    /// </summary>
    [FixedAddressValueType]
    internal static bool InitializedNativeFromCCTOR;
    /// <summary>
    /// Number of counted domains: InitializeNative adds 1, and OnProcessExit and ReleaseOnFailure
    /// subtract 1; the subtraction that reaches 0 triggers UninitializeDefaultDomain. Example: two
    /// domains bring it to 2; the first exit leaves 1 and skips teardown, and the second reaches 0
    /// and tears down.
    /// </summary>
    [FixedAddressValueType]
    internal static int AllDomainsCount;
    /// <summary>
    /// Module-wide exit list from _initatexit_m, stored encoded; begin equals end while the list is
    /// empty, and __exit_list_size gives its 32-entry capacity.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_m;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_m;
    [FixedAddressValueType]
    internal static UInt64 __exit_list_size;
    /// <summary>
    /// Head of the singly linked facet list that TidyFacetRegistrations walks; null means the list
    /// is empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* _Fac_head;
    [FixedAddressValueType]
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    /// <summary>
    /// These declarations have no managed body: MethodImplOptions.Unmanaged marks them as
    /// implemented in native code, and PreserveSig keeps their signatures as written.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool HasPerProcess();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool HasNative();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitializeDefaultDomain();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void UninitializeDefaultDomain();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void SetLockObject(object p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern object GetLockObject();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyLockObject();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void DestroyFacetNode(std._Fac_node* p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyFacetTidyRegistration();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int _atexit_m(delegate*<void> p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void __ehvec_dtor(void* p0, UInt64 p1, UInt64 p2, delegate*<void*, void> p3);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void RegisterModuleUninitializer(EventHandler p0);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _app_exit_callback();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _exit_callback();
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ThrowModuleLoadHandlerException(Exception p0, Exception p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ThrowModuleLoadExceptionWithInner(string p0, Exception p1);

    // Functions of the native engine.
    [DllImport("almevik", EntryPoint = "uln", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int uln(almevik.BaseImage* image);
    /// <summary>
    /// Each engine import binds its entry point by name in the native engine library with the cdecl
    /// convention; SetLastError lets callers read Marshal.GetLastWin32Error right after a call.
    /// </summary>
    [DllImport("almevik", EntryPoint = "ulj", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int ulj(almevik.BaseImage* image);
    [DllImport("almevik", EntryPoint = "ulk", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int ulk(almevik.BaseImage* image);
    /// <summary>
    /// This and the other imports that take a box pointer and a uint flags argument have the same
    /// parameter shape as ReleaseFacetNode.
    /// </summary>
    [DllImport("almevik", EntryPoint = "oti", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oti(std.LjHandle* box, uint flags);
    [DllImport("almevik", EntryPoint = "oth", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oth(std.LwHandle* box, uint flags);
    [DllImport("almevik", EntryPoint = "ugx", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void ugx(almevik.BaseLayer* layer);
    /// <summary>
    /// A bool return or argument, as in ugz and uha, marshals by default as a 4-byte Win32 BOOL,
    /// where any nonzero value reads as true.
    /// </summary>
    [DllImport("almevik", EntryPoint = "ugz", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern bool ugz(almevik.BaseLayer* layer);
    [DllImport("almevik", EntryPoint = "uha", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uha(almevik.BaseLayer* layer, bool flag);
    [DllImport("almevik", EntryPoint = "uhb", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int uhb(almevik.BaseLayer* layer);
    [DllImport("almevik", EntryPoint = "uhc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern float uhc(almevik.BaseLayer* layer);
    [DllImport("almevik", EntryPoint = "uhd", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uhd(almevik.BaseLayer* layer, float opacity);
    [DllImport("almevik", EntryPoint = "uhf", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uhf(almevik.BaseLayer* layer, float amount);
    [DllImport("almevik", EntryPoint = "uhg", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern float uhg(almevik.BaseLayer* layer);
    /// <summary>
    /// Returns the engine's blend enum directly; AlmevikBlendMode converts to and from that enum
    /// implicitly.
    /// </summary>
    [DllImport("almevik", EntryPoint = "ugp", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern almevik.BlendModeType ugp(almevik.BaseLayer* layer);
    [DllImport("almevik", EntryPoint = "ugq", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void ugq(almevik.BaseLayer* layer, almevik.BlendModeType mode);
    [DllImport("almevik", EntryPoint = "oyd", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oyd(std.NativeBrushControllerBox* box, uint flags);
    [DllImport("almevik", EntryPoint = "oyc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oyc(std.NativeBrushSettingBox* box, uint flags);
    [DllImport("almevik", EntryPoint = "oyb", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oyb(std.LnHandle* box, uint flags);
    [DllImport("almevik", EntryPoint = "oya", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oya(std.AskHandle* box, uint flags);
    [DllImport("almevik", EntryPoint = "oxz", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oxz(std.NativeCloneAndStampBox* box, uint flags);
    [DllImport("almevik", EntryPoint = "oxy", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void oxy(std.AsmHandle* box, uint flags);
    [DllImport("almevik", EntryPoint = "uoi", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uoi(almevik.BrushController* controller);
    [DllImport("almevik", EntryPoint = "uoj", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uoj(almevik.BrushController* controller);
    [DllImport("almevik", EntryPoint = "uok", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uok(almevik.BrushController* controller);
    [DllImport("almevik", EntryPoint = "uoo", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uoo(almevik.BrushController* controller);
    [DllImport("almevik", EntryPoint = "uoq", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uoq(almevik.BaseBrushController* controller, almevik.BrushMode mode);
    [DllImport("almevik", EntryPoint = "uop", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern almevik.BrushMode uop(almevik.BaseBrushController* controller);
    [DllImport("almevik", EntryPoint = "upx", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void upx(almevik.CloneAndStampController* controller);
    [DllImport("almevik", EntryPoint = "upr", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void upr(almevik.CloneAndStampController* controller);
    [DllImport("almevik", EntryPoint = "und", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int und(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "unc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int unc(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "unb", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern ulong unb(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "umy", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern ulong umy(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "umz", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern ulong umz(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "uhh", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uhh(almevik.MaskImage* mask);
    [DllImport("almevik", EntryPoint = "uhi", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uhi(almevik.MaskImage* mask);
    [DllImport("almevik", EntryPoint = "uhj", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uhj(almevik.MaskImage* mask, float value);
    [DllImport("almevik", EntryPoint = "uhk", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uhk(almevik.MaskImage* mask);
    [DllImport("almevik", EntryPoint = "ung", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern ulong ung(almevik.MaskImage* mask);
    [DllImport("almevik", EntryPoint = "pci", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint pci(almevik.mx* data);
    [DllImport("almevik", EntryPoint = "pch", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint pch(almevik.mx* data);
    [DllImport("almevik", EntryPoint = "pcg", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern uint pcg(almevik.mx* data);
    [DllImport("almevik", EntryPoint = "pcj", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void* pcj(almevik.mx* data);
    [DllImport("almevik", EntryPoint = "pcm", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int pcm(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "pcl", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern int pcl(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "pck", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern ulong pck(almevik.NativeMaskImageBase* mask);
    [DllImport("almevik", EntryPoint = "pcn", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern float* pcn(almevik.NativeMaskImageBase* mask);
    /// <summary>
    /// IntPoint.AsAlmevikPoint passes its X and Y here together with a caller-supplied NativePoint
    /// buffer; FloatPoint, IntSize and IntRect use ueb, uee and uec the same way.
    /// </summary>
    [DllImport("almevik", EntryPoint = "ued", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void ued(almevik.NativePoint* value, int x, int y);
    [DllImport("almevik", EntryPoint = "ueb", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void ueb(almevik.NativePointF* value, float x, float y);
    [DllImport("almevik", EntryPoint = "uee", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uee(almevik.NativeSize* value, int width, int height);
    [DllImport("almevik", EntryPoint = "uec", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void uec(almevik.NativeRect* value, int x, int y, int width, int height);
    [DllImport("almevik", EntryPoint = "nir", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void nir(NativeProfile* box, uint flags);
    [DllImport("almevik", EntryPoint = "nip", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void nip(std.fv* box, uint flags);
    [DllImport("almevik", EntryPoint = "nio", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void nio(almevik.FxHandle* box, uint flags);
    [DllImport("almevik", EntryPoint = "syx", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void syx(std.NativeStateLayer* box, uint flags);
    [DllImport("almevik", EntryPoint = "tig", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void tig(std.ddl* box, uint flags);
    /// <summary>
    /// Takes the destination settings pointer first and the source second.
    /// </summary>
    [DllImport("almevik", EntryPoint = "ywu", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void ywu(almevik.ImageProcessorSettings* destination, almevik.ImageProcessorSettings* source);
    [DllImport("almevik", EntryPoint = "owe", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void owe(almevik.ImageProcessorSettings* settings);

    // Each box holds its native object pointer in its first field.
    internal static unsafe almevik.Image* GetImageFromLl(std.LlHandle* self)
    {
        // self must point to a live box; the returned pointer is whatever the first field holds,
        // null included, and it is not checked here.
        return *(almevik.Image**)self;
    }

    internal static unsafe almevik.ImageLayer* GetImageLayer(std.NativeLayerRef* self)
    {
        return *(almevik.ImageLayer**)self;
    }

    internal static unsafe almevik.MaskImage* GetMaskImage(std.NativeMaskImageRef* self)
    {
        return *(almevik.MaskImage**)self;
    }

    internal static unsafe almevik.mx* GetMxFromLi(std.li* self)
    {
        return *(almevik.mx**)self;
    }

    internal static unsafe almevik.ImageProcessor* GetProcessorFromAtd(std.AtdHandle* self)
    {
        return *(almevik.ImageProcessor**)self;
    }

    internal static unsafe almevik.StateLayer* GetStateLayerPointer(std.NativeContext* self)
    {
        return *(almevik.StateLayer**)self;
    }

    internal static unsafe almevik.StateTemplate* GetStateTemplatePointer(std.ddo* self)
    {
        return *(almevik.StateTemplate**)self;
    }

    internal static unsafe almevik.NativeMaskImageBase* GetMaskImageBase(std.NativeMaskDataRef* self)
    {
        return *(almevik.NativeMaskImageBase**)self;
    }

    internal static unsafe almevik.BrushSetting* GetBrushSetting(std.NativeBrushSettingRef* self)
    {
        return *(almevik.BrushSetting**)self;
    }

    internal static unsafe almevik.BrushController* GetBrushController(std.NativeBrushControllerRef* self)
    {
        return *(almevik.BrushController**)self;
    }

    internal static unsafe almevik.CloneAndStampController* GetCloneAndStampController(std.NativeCloneAndStampRef* self)
    {
        return *(almevik.CloneAndStampController**)self;
    }
}
namespace CyraTo {
    /// <summary>
    /// Wraps the engine's blend enum so it can be shown and parsed by name; values come from the
    /// named properties, the implicit conversion or TryParse.
    /// </summary>
    public struct AlmevikBlendMode {
        private readonly almevik.BlendModeType _mode;
        public override string ToString() {
            // Display names use spaces for the three two-word modes (Color Burn, Soft Light, Hard
            // Light); any enum value without a case, including integers cast to the enum, gives an
            // empty string.
            switch (_mode)
            {
                case almevik.BlendModeType.NormalMode:
                    return "Normal";
                case almevik.BlendModeType.Multiply:
                    return "Multiply";
                case almevik.BlendModeType.ColorBurn:
                    return "Color Burn";
                case almevik.BlendModeType.Screen:
                    return "Screen";
                case almevik.BlendModeType.Overlay:
                    return "Overlay";
                case almevik.BlendModeType.SoftLight:
                    return "Soft Light";
                case almevik.BlendModeType.Darken:
                    return "Darken";
                case almevik.BlendModeType.HardLight:
                    return "Hard Light";
                case almevik.BlendModeType.Lighten:
                    return "Lighten";
                case almevik.BlendModeType.Difference:
                    return "Difference";
                case almevik.BlendModeType.Subtract:
                    return "Subtract";
                case almevik.BlendModeType.Luminosity:
                    return "Luminosity";
                case almevik.BlendModeType.Hue:
                    return "Hue";
                case almevik.BlendModeType.Color:
                    return "Color";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, because string.Equals(string) compares ordinally,
        /// so "multiply" or " Normal" return null. The two-word modes accept both the spaced and
        /// the unspaced form, so every name ToString produces parses back to the same mode. A null
        /// value throws NullReferenceException at the first Equals call.
        /// </summary>
        public static AlmevikBlendMode? TryParse(string value) {
            if (value.Equals("Normal"))
                return (AlmevikBlendMode)almevik.BlendModeType.NormalMode;
            if (value.Equals("Multiply"))
                return (AlmevikBlendMode)almevik.BlendModeType.Multiply;
            if (value.Equals("ColorBurn") || value.Equals("Color Burn"))
                return (AlmevikBlendMode)almevik.BlendModeType.ColorBurn;
            if (value.Equals("Screen"))
                return (AlmevikBlendMode)almevik.BlendModeType.Screen;
            if (value.Equals("Overlay"))
                return (AlmevikBlendMode)almevik.BlendModeType.Overlay;
            if (value.Equals("SoftLight") || value.Equals("Soft Light"))
                return (AlmevikBlendMode)almevik.BlendModeType.SoftLight;
            if (value.Equals("Darken"))
                return (AlmevikBlendMode)almevik.BlendModeType.Darken;
            if (value.Equals("HardLight") || value.Equals("Hard Light"))
                return (AlmevikBlendMode)almevik.BlendModeType.HardLight;
            if (value.Equals("Lighten"))
                return (AlmevikBlendMode)almevik.BlendModeType.Lighten;
            if (value.Equals("Difference"))
                return (AlmevikBlendMode)almevik.BlendModeType.Difference;
            if (value.Equals("Subtract"))
                return (AlmevikBlendMode)almevik.BlendModeType.Subtract;
            if (value.Equals("Luminosity"))
                return (AlmevikBlendMode)almevik.BlendModeType.Luminosity;
            if (value.Equals("Hue"))
                return (AlmevikBlendMode)almevik.BlendModeType.Hue;
            if (value.Equals("Color"))
                return (AlmevikBlendMode)almevik.BlendModeType.Color;
            // Unrecognised text ends here as null rather than as a default mode.
            return null;
        }

        /// <summary>
        /// Both conversions only wrap and unwrap the enum value, so no value is rejected, including
        /// values that have no name.
        /// </summary>
        public static implicit operator AlmevikBlendMode(almevik.BlendModeType mode) => new AlmevikBlendMode(mode);
        public static implicit operator almevik.BlendModeType(AlmevikBlendMode mode) => mode._mode;

        /// <summary>
        /// Equality compares the wrapped enum values and nothing else.
        /// </summary>
        public static bool operator !=(AlmevikBlendMode first, AlmevikBlendMode second) => first._mode != second._mode;
        public static bool operator ==(AlmevikBlendMode first, AlmevikBlendMode second) => first._mode == second._mode;

        /// <summary>
        /// Each property builds a new value; this is cheap because the struct holds one enum field.
        /// </summary>
        public static AlmevikBlendMode Normal => new AlmevikBlendMode(almevik.BlendModeType.NormalMode);
        public static AlmevikBlendMode Multiply => new AlmevikBlendMode(almevik.BlendModeType.Multiply);
        public static AlmevikBlendMode ColorBurn => new AlmevikBlendMode(almevik.BlendModeType.ColorBurn);
        public static AlmevikBlendMode Screen => new AlmevikBlendMode(almevik.BlendModeType.Screen);
        public static AlmevikBlendMode Overlay => new AlmevikBlendMode(almevik.BlendModeType.Overlay);
        public static AlmevikBlendMode SoftLight => new AlmevikBlendMode(almevik.BlendModeType.SoftLight);
        public static AlmevikBlendMode Darken => new AlmevikBlendMode(almevik.BlendModeType.Darken);
        public static AlmevikBlendMode HardLight => new AlmevikBlendMode(almevik.BlendModeType.HardLight);
        public static AlmevikBlendMode Lighten => new AlmevikBlendMode(almevik.BlendModeType.Lighten);
        public static AlmevikBlendMode Difference => new AlmevikBlendMode(almevik.BlendModeType.Difference);
        public static AlmevikBlendMode Subtract => new AlmevikBlendMode(almevik.BlendModeType.Subtract);
        public static AlmevikBlendMode Luminosity => new AlmevikBlendMode(almevik.BlendModeType.Luminosity);
        public static AlmevikBlendMode Hue => new AlmevikBlendMode(almevik.BlendModeType.Hue);
        public static AlmevikBlendMode Color => new AlmevikBlendMode(almevik.BlendModeType.Color);

        private AlmevikBlendMode(almevik.BlendModeType mode) {
            _mode = mode;
        }
    }

    /// <summary>
    /// A mutable point whose equality compares field by field; a point at (0;0) counts as empty.
    /// </summary>
    [DebuggerDisplay("({X};{Y})")]
    public struct IntPoint {
        public int X;
        public int Y;
        /// <summary>
        /// Empty returns a copy of this all-zero static, so changing the returned value never
        /// alters _empty.
        /// </summary>
        private static IntPoint _empty = new IntPoint();
        public static IntPoint Empty => _empty;
        public bool IsEmpty => X == 0 && Y == 0;

        public IntPoint(int x, int y) {
            X = x;
            Y = y;
        }
        /// <summary>
        /// Fills the caller's native buffer through ued and returns the same pointer, so the call
        /// can be nested in an argument list; value must point to writable NativePoint storage.
        /// </summary>
        public unsafe almevik.NativePoint* AsAlmevikPoint(almevik.NativePoint* value) {
            Module1.ued(value, X, Y);
            return value;
        }

        public static bool operator ==(IntPoint a, IntPoint b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(IntPoint a, IntPoint b) => !(a == b);
    }

    [DebuggerDisplay("({X};{Y})")]
    public struct FloatPoint {
        public float X;
        public float Y;
        private static FloatPoint _empty = new FloatPoint();
        public static FloatPoint Empty => _empty;
        /// <summary>
        /// Comparing with 0.0 treats -0.0 as empty; a NaN coordinate is never empty, and a point
        /// holding NaN is never equal under ==, not even to itself.
        /// </summary>
        public bool IsEmpty => X == 0.0 && Y == 0.0;

        public FloatPoint(float x, float y) {
            X = x;
            Y = y;
        }
        /// <summary>
        /// Fills the caller's NativePointF buffer through ueb and returns the same pointer.
        /// </summary>
        public unsafe almevik.NativePointF* AsAlmevikPoint(almevik.NativePointF* value) {
            Module1.ueb(value, X, Y);
            return value;
        }

        public static bool operator ==(FloatPoint a, FloatPoint b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(FloatPoint a, FloatPoint b) => !(a == b);
    }

    [DebuggerDisplay("{Width}x{Height}")]
    public struct IntSize {
        public int Width;
        public int Height;
        private static IntSize _empty = new IntSize();
        public static IntSize Empty => _empty;
        /// <summary>
        /// Only 0x0 is empty; a size such as 0x5 has no area, but IsEmpty is false for it.
        /// </summary>
        public bool IsEmpty => Width == 0 && Height == 0;

        public IntSize(int width, int height) {
            Width = width;
            Height = height;
        }
        public unsafe almevik.NativeSize* AsAlmevikSize(almevik.NativeSize* value) {
            Module1.uee(value, Width, Height);
            return value;
        }

        public static bool operator ==(IntSize a, IntSize b) => a.Width == b.Width && a.Height == b.Height;
        public static bool operator !=(IntSize a, IntSize b) => !(a == b);
    }

    [DebuggerDisplay("({X};{Y}), {Width}x{Height}")]
    public struct IntRect {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        /// <summary>
        /// Left at its default, so Empty is (0;0), 0x0.
        /// </summary>
        private static IntRect _empty;
        public static IntRect Empty => _empty;
        /// <summary>
        /// All four fields must be zero; a rect such as (3;4), 0x0 has no area but is not empty.
        /// </summary>
        public bool IsEmpty => X == 0 && Y == 0 && Width == 0 && Height == 0;

        public IntPoint Location => new IntPoint(X, Y);
        public IntSize Size => new IntSize(Width, Height);

        public IntRect(IntPoint location, IntSize size) {
            X = location.X;
            Y = location.Y;
            Width = size.Width;
            Height = size.Height;
        }
        public IntRect(int x, int y, int width, int height) {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
        public IntRect(int width, int height) {
            X = 0;
            Y = 0;
            Width = width;
            Height = height;
        }
        /// <summary>
        /// Copies all four fields into the caller's native rect through uec and returns the same
        /// pointer.
        /// </summary>
        public unsafe almevik.NativeRect* AsAlmevikRect(almevik.NativeRect* value) {
            Module1.uec(value, X, Y, Width, Height);
            return value;
        }

        /// <summary>
        /// Edges are compared inclusively, so a rect that ends exactly on this rect's right or
        /// bottom edge is contained. Example: (0;0), 10x10 contains (5;5), 5x5 because 0 &lt;= 5
        /// and 5 + 5 &lt;= 10 + 0 on both axes; (6;5), 5x5 fails because 11 &gt; 10.
        /// </summary>
        public bool Contains(IntRect rect)
            => (X <= rect.X && rect.Width + rect.X <= Width + X) && (Y <= rect.Y && rect.Height + rect.Y <= Height + Y);
        public bool Contains(IntPoint pt)
            => Contains(pt.X, pt.Y);
        /// <summary>
        /// The range is half-open, running from X up to but not including X + Width. Example: for
        /// (0;0), 10x10 the point (9;9) is inside and (10;5) is not. A zero width or height
        /// contains no point.
        /// </summary>
        public bool Contains(int x, int y)
            => (X <= x && x < Width + X) && (Y <= y && y < Height + Y);

        /// <summary>
        /// The overlap uses the larger of the two left and top edges and the smaller of the two
        /// right and bottom edges. Example: (0;0), 10x10 with (5;5), 10x10 gives left 5, right 10,
        /// top 5 and bottom 10, so the result is (5;5), 5x5. The sums are unchecked int additions,
        /// so a coordinate plus a size past int.MaxValue wraps negative.
        /// </summary>
        public static IntRect Intersect(IntRect a, IntRect b)
        {
            int left = Math.Max(a.X, b.X);
            int right = Math.Min(a.Width + a.X, b.Width + b.X);
            int top = Math.Max(a.Y, b.Y);
            int bottom = Math.Min(a.Height + a.Y, b.Height + b.Y);
            // Rects that only touch give a zero-width or zero-height result rather than Empty:
            // (0;0), 5x5 and (5;0), 5x5 yield (5;0), 0x5. Separated rects such as (0;0), 2x2 and
            // (5;5), 1x1, where right 2 is less than left 5, return Empty.
            if (right >= left && bottom >= top)
                return new IntRect(left, top, right - left, bottom - top);
            return _empty;
        }
        public void Intersect(IntRect rect)
        {
            // Replaces this rect with the overlap; the argument order does not change the result,
            // because max and min are symmetric.
            IntRect a = Intersect(rect, this);
            X = a.X;
            Y = a.Y;
            Width = a.Width;
            Height = a.Height;
        }

        public static bool operator ==(IntRect a, IntRect b) => a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;
        public static bool operator !=(IntRect a, IntRect b) => !(a == b);
    }

    /// <summary>
    /// Holds three float channels and follows the standard Dispose pattern; the base Dispose(bool)
    /// releases nothing, which leaves the override point to subclasses.
    /// </summary>
    public class PixelRGBFloat : IDisposable
    {
        public float R;
        public float G;
        public float B;
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) {
        }
    }

    /// <summary>
    /// Holds the WPF color given at construction; Color() returns a copy of it, because
    /// System.Windows.Media.Color is a struct.
    /// </summary>
    public class ColorData : IDisposable
    {
        private System.Windows.Media.Color _color;
        private PixelRGBFloat _pixel;
        public System.Windows.Media.Color Color() => _color;
        public PixelRGBFloat Pixel() => _pixel;
        public ColorData(System.Windows.Media.Color color) {
            _color = color;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) {
        }
    }
}
