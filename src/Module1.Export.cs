/*
 * Native-interop helpers for image export: they map export options to native enum values, manage
 * raw nodes and buffers, and wrap error codes, mutexes and shutdown hooks. Most members are
 * pointer identities, casts or field loads, so iterator and node equality means "same stored
 * pointer". The allocators check the count against ulong overflow, send blocks of 4096 bytes or
 * more to odj and smaller non-empty ones to @new, and return null for zero. DeallocateNode,
 * DeallocateExifNode and DeallocateCtuNodes free with the same per-element sizes (32, 40, 80) that
 * their allocators use. The destroy-with-flags helpers always run the destructor call and free
 * memory only when bit 0 of flags is set.
 */
using System;
using System.Runtime.InteropServices;
using almevik;
using Exiv2;
using std;

internal partial class Module1
{
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ab.__clr_placement_new_t tag)
    {
        return _Where;
    }
    internal static unsafe void @delete(void* pointer, void* where, ab.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// Advances in place: res updates the iterator through the pointer, and the same pointer is
    /// returned so the call can be chained or compared.
    /// </summary>
    internal unsafe static gu* AdvanceIterator(gu* iterator)
    {
        res(iterator);
        return iterator;
    }
    internal unsafe static ColorProfile* LoadProfilePointer(fj* vector)
    {
        // Reads the profile pointer kept in the vector's Item field; ownership does not change.
        return (ColorProfile*)vector->Item;
    }
    internal unsafe static gu* IteratorIdentity(gu* _It)
    {
        return _It;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorEquals(gu* _Left, gu* _Right)
    {
        // Equality is decided entirely by rfd; IteratorNotEquals negates the same call, so for the
        // same two iterators the two helpers never agree.
        return rfd(_Left, _Right);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEquals(gu* _Left, gu* _Right)
    {
        return !(rfd(_Left, _Right));
    }
    /// <summary>
    /// Empty body: nothing in the range is destroyed or released here.
    /// </summary>
    internal unsafe static void ClearIteratorRange(gu* _First, gu* _Last)
    {
    }
    internal unsafe static Blob* BlobIdentity(Blob* _Arg)
    {
        return _Arg;
    }
    internal unsafe static ColorProfile* ProfileIdentity(ColorProfile* _Val)
    {
        return _Val;
    }
    internal unsafe static void DestroyProfile(ColorProfile* _Obj)
    {
        uro(_Obj);
    }
    /// <summary>
    /// Runs uro on the profile first, then frees the 48-byte block only when bit 0 of flags is set.
    /// For example, flags 1 or 3 free the block, while 0 or 2 leave the memory to the caller. The
    /// original pointer is returned either way.
    /// </summary>
    internal unsafe static void* DestroyProfileWithFlags(ColorProfile* profile, uint flags)
    {
        uro(profile);
        if ((flags & 1) != 0)
        {
            @delete((void*)profile, 48ul);
        }
        return (void*)profile;
    }
    internal unsafe static void ReleaseBuffer(ckt* buffer)
    {
        // A zero Data value stands for an empty buffer and is skipped, so releasing an empty
        // buffer never reaches nlv.
        ulong data = buffer->Item.Data;
        if (data != 0)
        {
            nlv(data);
        }
    }
    internal unsafe static void AssignProfileBlob(ColorProfile* _Obj, Blob* blob)
    {
        // Delegates to urr, passing the profile and blob pointers straight through.
        urr(_Obj, blob);
    }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bj.__clr_placement_new_t tag)
    {
        return _Where;
    }
    internal unsafe static String StringFromChars(char* _src, ulong _count)
    {
        // The check comes before the narrowing cast because the String constructor takes an int
        // length. A count of 2147483647 is accepted; 2147483648 throws instead of wrapping to a
        // negative length.
        if (_count > 2147483647L)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        else
        {
            // Copies exactly _count chars starting at offset 0 of _src; no terminator is searched
            // for, so embedded zero chars are kept.
            return new String(_src, 0, (int)_count);
        }
    }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, am.__clr_placement_new_t tag)
    {
        return _Where;
    }
    internal static unsafe void @delete(void* pointer, void* where, am.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// RLE gives 1, LZV gives 2, and every other value of the enum, including an unlisted one,
    /// falls through to 0.
    /// </summary>
    internal static CompressionType ToCompressionType(CyraTo.ExportCompressionTypeEnum compression)
    {
        CompressionType result;
        {
            if (compression == CyraTo.ExportCompressionTypeEnum.RLE)
            {
                result = (CompressionType)1;
            }
            else if (compression == CyraTo.ExportCompressionTypeEnum.LZV)
            {
                result = (CompressionType)2;
            }
            else
            {
                result = (CompressionType)0;

            }
        }
        return result;
    }
    /// <summary>
    /// GIF through PSD map in order to 0 through 6, with JPEG and JPG kept distinct as 1 and 2. Any
    /// other value becomes 8, so this mapping never produces 7.
    /// </summary>
    internal static ExportFileType ToExportFileType(CyraTo.ExportFileTypeEnum filetype)
    {
        ExportFileType result;
        {
            if (filetype == CyraTo.ExportFileTypeEnum.GIF)
            {
                result = (ExportFileType)0;
            }
            else if (filetype == CyraTo.ExportFileTypeEnum.JPEG)
            {
                result = (ExportFileType)1;
            }
            else if (filetype == CyraTo.ExportFileTypeEnum.JPG)
            {
                result = (ExportFileType)2;
            }
            else if (filetype == CyraTo.ExportFileTypeEnum.JP2)
            {
                result = (ExportFileType)3;
            }
            else if (filetype == CyraTo.ExportFileTypeEnum.PDF)
            {
                result = (ExportFileType)4;
            }
            else if (filetype == CyraTo.ExportFileTypeEnum.PNG)
            {
                result = (ExportFileType)5;
            }
            else if (filetype == CyraTo.ExportFileTypeEnum.PSD)
            {
                result = (ExportFileType)6;
            }
            else
            {
                result = (ExportFileType)8;

            }
        }
        return result;
    }
    internal static ResolutionUnits ToResolutionUnits(CyraTo.ResolutionUnitsEnum units)
    {
        // Only DPC selects 1; every other unit, including any value not named here, maps to 0.
        bool isPerCentimeter = (units == CyraTo.ResolutionUnitsEnum.DPC);
        return (ResolutionUnits)(isPerCentimeter ? 1 : 0);
    }
    internal unsafe static void ConstructNodeFromPointer(cml* list, gi* value)
    {
        // Reads the list's first pointer-sized field as the node argument and hands it to rhf
        // along with the list and value, so this depends on that pointer sitting at offset 0 of
        // cml.
        rhf(list, *(cmn**)list, value);
    }
    internal unsafe static void DestroyNodeBase(cml* list)
    {
        rgw(list);
    }
    internal unsafe static cmm* CastToNodeHeader(cml* list)
    {
        // No conversion takes place; the same address is simply viewed as a cmm. The other
        // CastToNodeHeader variants do the same.
        return (cmm*)list;
    }
    internal unsafe static cmn* AllocateNodeArray(cmm* allocator, ulong _Count)
    {
        // The bound keeps _Count * 32 inside ulong: 576460752303423487 * 32 =
        // 18446744073709551584, the largest multiple of 32 not above ulong.MaxValue. Larger counts
        // are sent to naz before the multiply.
        if (_Count > 576460752303423487L)
        {
            naz();
        }
        ulong byteCount = _Count * 32;
        void* memory = null;
        // Example: 128 nodes (4096 bytes) take the odj path, 100 nodes (3200 bytes) go to @new,
        // and 0 nodes leave memory null, so the caller gets null back.
        if (byteCount >= 4096)
        {
            memory = odj(byteCount);
        }
        else if (byteCount != 0)
        {
            memory = @new(byteCount);
        }
        return (cmn*)memory;
    }
    internal unsafe static cmm* CastToNodeHeaderFromQueue(cmq* queue)
    {
        return (cmm*)queue;
    }
    internal unsafe static mx* LoadMipxPointer(FxHandle* handle)
    {
        // Returns the mx pointer held in the handle's Item field without changing the handle.
        return handle->Item;
    }
    internal unsafe static gi* NodeIdentity(gi* _Arg)
    {
        return _Arg;
    }
    internal unsafe static void AssignNodePointer(cmn** _Obj, cmn** source)
    {
        *_Obj = *source;
    }
    internal unsafe static void DeallocateNode(cmm* _Al, cmn* _Ptr)
    {
        // Frees with the 32-byte node size that AllocateNodeArray uses; the allocator argument is
        // not consulted.
        @delete((void*)_Ptr, 32ul);
    }
    internal unsafe static void SwapNoOp(up* _Left, up* _Right)
    {
    }
    /// <summary>
    /// Exchanges through a temporary so neither pointer is lost; SwapMipxPointers follows the same
    /// steps for mx pointers.
    /// </summary>
    internal unsafe static void SwapProfilePointers(ColorProfile** _Left, ColorProfile** _Right)
    {
        ColorProfile* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }
    internal unsafe static ulong MaxNodeCount(cml* list)
    {
        // Returns the same bound that AllocateNodeArray enforces, so a count checked against this
        // value also passes the allocator's guard. The list argument is not read.
        return 576460752303423487L;
    }
    internal unsafe static cmm* NodeHeaderIdentity(cmm* allocator)
    {
        return (cmm*)allocator;
    }
    internal unsafe static cmm* CastToNodeHeaderAlt(cml* list)
    {
        return (cmm*)list;
    }
    internal unsafe static ulong MaxNodeCountAlt(cmm* allocator)
    {
        return 576460752303423487L;
    }
    internal unsafe static cmm* CastToNodeHeaderFromQueueAlt(cmq* queue)
    {
        return (cmm*)queue;
    }
    internal unsafe static cmn** NodePointerIdentity(cmn** _Val)
    {
        return _Val;
    }
    internal unsafe static cmn** NodePointerIdentityAlt(cmn** _Arg)
    {
        return _Arg;
    }
    internal unsafe static void DestroyNodePointer(cmn** _Obj)
    {
    }
    internal unsafe static ColorProfile** ProfilePointerIdentity(ColorProfile** _Arg)
    {
        return _Arg;
    }
    internal unsafe static void CopyNodePointer(cmn** _Obj, cmn** source)
    {
        *_Obj = *source;
    }
    internal unsafe static FxHandle* MipxIdentity(FxHandle* _Val)
    {
        return _Val;
    }
    internal unsafe static cmn** NodePointerAddress(cmn** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, au.__clr_placement_new_t tag)
    {
        return _Where;
    }
    internal static unsafe void @delete(void* pointer, void* where, au.__clr_placement_new_t tag)
    {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ExifIteratorNotEquals(nn* iterator, nn* _Right)
    {
        // Compares only the stored node pointers, so two iterators differ exactly when they refer
        // to different nodes.
        return !(iterator->Item == _Right->Item);
    }
    internal unsafe static Exifdatum* GetExifDatumAddress(nn* iterator)
    {
        // The Exifdatum lives 16 bytes past the start of the node. GetExifDatumAddressAlt and
        // GetExifNodeDatumAddress use the same offset, and changing one without the others would
        // make them point at different places.
        return (Exifdatum*)((byte*)iterator->Item + 16);
    }
    internal unsafe static void ClearExifList(nm* list)
    {
        // Clears the list's contents through rjd.
        rjd(list);
    }
    internal unsafe static Exifdatum* ExifdatumIdentity(Exifdatum* _Val)
    {
        return _Val;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ExifIteratorEquals(nn* iterator, nn* _Right)
    {
        return iterator->Item == _Right->Item;
    }
    internal unsafe static Exifdatum* GetExifDatumAddressAlt(nn* iterator)
    {
        return (Exifdatum*)((byte*)iterator->Item + 16);
    }
    /// <summary>
    /// Records only the node pointer; _Plist is accepted but not stored.
    /// </summary>
    internal unsafe static wn* ConstructExifNode(wn* node, vd* _Pnode, ve* _Plist)
    {
        node->Item = _Pnode;
        return node;
    }
    internal unsafe static coq* CastToExifListBase(nm* list)
    {
        return (coq*)list;
    }
    internal unsafe static wn* CopyExifNodeLink(nm* list, wn* node)
    {
        // Copies the list's Item pointer into the node wrapper and returns that wrapper.
        node->Item = list->Item;
        return node;
    }
    internal unsafe static coq* ExifAllocatorIdentity(coq* allocator, coq* _Al)
    {
        return allocator;
    }
    internal unsafe static coq* CastToExifAllocator(cou* value)
    {
        return (coq*)value;
    }
    internal unsafe static coq* CastToExifListAlt(nm* list)
    {
        return (coq*)list;
    }
    internal unsafe static coq* CastToExifAllocatorAlt(cou* value)
    {
        return (coq*)value;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotNullKeyIterator(KmValue* _Left, void* unused)
    {
        bool result;

        // Returns true when Item holds a pointer and false when it is null; the second argument is
        // never read.
        if (_Left->Item == null)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNullIterator(con* _Left, void* unused)
    {
        // True exactly when Item is null; the second argument is not read.
        return _Left->Item == null;
    }
    internal unsafe static ExifData* GetExifDataFromIterator(con* iterator)
    {
        return iterator->Item;
    }
    internal unsafe static con* ExifIteratorIdentity(con* _Arg)
    {
        return _Arg;
    }
    internal unsafe static Exifdatum* ExifdatumIdentityAlt(Exifdatum* _Val)
    {
        return _Val;
    }
    internal unsafe static void DeallocateExifNode(coq* _Al, vd* _Ptr)
    {
        // Frees one 40-byte node, the element size that AllocateExifNodes and ExifNodeByteSize
        // use.
        @delete((void*)_Ptr, 40ul);
    }
    internal unsafe static ExifData* GetExifDataFromPointer(coo* pointer)
    {
        return pointer->Item;
    }
    internal unsafe static coq* ExifAllocatorIdentityAlt(coq* _Arg)
    {
        return _Arg;
    }
    internal unsafe static void DestroyExifNodePointer(vd** _Obj)
    {
    }
    internal unsafe static void CopyExifNodePointer(vd** _Obj, vd** source)
    {
        *_Obj = *source;
    }
    internal unsafe static vd* SwapExifNodePointer(vd** _Val, vd** _New_val)
    {
        // Exchange semantics: the new value is written into _Val and the value it replaced is
        // returned, while _New_val itself stays unchanged.
        var previous = *_Val;
        *_Val = *_New_val;
        return previous;
    }
    internal static ulong ExifNodeByteSize(ulong _Count)
    {
        // The bound keeps _Count * 40 within ulong: 461168601842738790 * 40 =
        // 18446744073709551600, just under ulong.MaxValue. Three nodes give 120 bytes.
        if (_Count > 461168601842738790L)
        {
            naz();
        }
        return _Count * 40;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ExifNodeNotEquals(wn* node, wn* _Right)
    {
        return !(node->Item == _Right->Item);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ExifNodeEquals(wn* node, wn* _Right)
    {
        return node->Item == _Right->Item;
    }
    internal unsafe static Exifdatum* GetExifNodeDatumAddress(wn* node)
    {
        return (Exifdatum*)((byte*)node->Item + 16);
    }
    internal unsafe static vd* AllocateExifNodes(coq* allocator, ulong _Count)
    {
        if (_Count > 461168601842738790L)
        {
            naz();
        }
        ulong byteCount = _Count * 40;
        void* memory = null;
        // This follows the same size rule as AllocateNodeArray, with 40-byte elements. For
        // example, 103 nodes (4120 bytes) go to odj, 102 nodes (4080 bytes) go to @new, and 0
        // returns null.
        if (byteCount >= 4096)
        {
            memory = odj(byteCount);
        }
        else if (byteCount != 0)
        {
            memory = @new(byteCount);
        }
        return (vd*)memory;
    }
    internal unsafe static Exifdatum* ExifdatumIdentityThird(Exifdatum* _Val)
    {
        return _Val;
    }
    internal unsafe static vd* SwapExifNodePointerAlt(vd** _Val, vd** _New_val)
    {
        var previous = *_Val;
        *_Val = *_New_val;
        return previous;
    }
    internal unsafe static void AssignExifNodePointer(vd** _Obj, vd** source)
    {
        *_Obj = *source;
    }
    internal unsafe static void AssignExifNodePointerAlt(vd** _Obj, vd** source)
    {
        *_Obj = *source;
    }
    internal unsafe static vd** ExifNodePointerIdentity(vd** _Val)
    {
        return _Val;
    }
    internal unsafe static vd** ExifNodePointerIdentityAlt(vd** _Arg)
    {
        return _Arg;
    }
    internal unsafe static vd* SwapExifNodeWithVoid(vd** _Val, void** _New_val)
    {
        // Works like SwapExifNodePointer, but the new value arrives as void** and is read through
        // a vd** cast.
        var previous = *_Val;
        *_Val = *(vd**)_New_val;
        return previous;
    }
    internal unsafe static Exifdatum* ExifdatumIdentityFourth(Exifdatum* _Arg)
    {
        return _Arg;
    }
    internal unsafe static vd** ExifNodePointerAddress(vd** _Arg)
    {
        return _Arg;
    }
    internal unsafe static vd** ExifNodePointerAddressAlt(vd** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, be.__clr_placement_new_t tag)
    {
        return _Where;
    }
    internal static unsafe void @delete(void* pointer, void* where, be.__clr_placement_new_t tag)
    {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNullFlagIterator(fw* iterator)
    {
        bool result;

        // Returns true when Item is non-null and false when it is null. IsNotNullFlagIterator
        // below gives the same answer and only takes an extra argument that is not read.
        if (iterator->Item == null)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotNullFlagIterator(fw* _Left, void* unused)
    {
        bool result;

        if (_Left->Item == null)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    internal unsafe static void SwapMipxPointers(mx** _Left, mx** _Right)
    {
        mx* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }
    internal unsafe static mx** MipxPointerIdentity(mx** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ai.__clr_placement_new_t tag)
    {
        return _Where;
    }
    internal static unsafe void @delete(void* pointer, void* where, ai.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// Each tag-constructor helper here writes nothing and returns its target pointer as is.
    /// </summary>
    internal unsafe static boost.none_t* ConstructNone(boost.none_t* value, boost.none_t.init_tag tag)
    {
        return value;
    }
    internal unsafe static boost.optional_ns.in_place_init_t* ConstructInPlaceInit(boost.optional_ns.in_place_init_t* value, boost.optional_ns.in_place_init_t.init_tag tag)
    {
        return value;
    }
    internal unsafe static boost.optional_ns.in_place_init_if_t* ConstructInPlaceInitIf(boost.optional_ns.in_place_init_if_t* value, boost.optional_ns.in_place_init_if_t.init_tag tag)
    {
        return value;
    }
    internal unsafe static void MarkGuardDismissed(boost.multi_index.detail.scope_guard_impl_base* guard)
    {
        *(sbyte*)guard = 1;
    }
    internal unsafe static boost.multi_index.detail.scope_guard_impl_base* MoveGuard(boost.multi_index.detail.scope_guard_impl_base* guard, boost.multi_index.detail.scope_guard_impl_base* other)
    {
        *(byte*)guard = *(byte*)other;
        *(sbyte*)other = 1;
        return guard;
    }
    internal unsafe static boost.serialization.version_type* AssignVersionType(boost.serialization.version_type* target, boost.serialization.version_type* t_)
    {
        *(int*)target = *(int*)t_;
        return target;
    }
    internal unsafe static boost.serialization.collection_size_type* AssignCollectionSizeType(boost.serialization.collection_size_type* target, boost.serialization.collection_size_type* t_)
    {
        *(long*)target = *(long*)t_;
        return target;
    }
    internal unsafe static boost.multi_index.detail.unbounded_helper* UnboundedHelperIdentity(boost.multi_index.detail.unbounded_helper* target, boost.multi_index.detail.unbounded_helper* source)
    {
        return target;
    }
    internal unsafe static void ReleaseCseNode(cse* node)
    {
        // Passes the same node address twice, once viewed as ctv and once as cui; ReleaseCruNode
        // does exactly the same.
        ryd((ctv*)node, (cui*)node);
    }
    internal unsafe static boost.asio.detail.noncopyable* NoncopyableIdentity(boost.asio.detail.noncopyable* value)
    {
        return value;
    }
    internal unsafe static void NoncopyableNoOp(boost.asio.detail.noncopyable* value)
    {
    }
    internal unsafe static int GetErrorCodeValue(boost.system.error_code* code)
    {
        // Reads the numeric code from the first four bytes of the error_code.
        return *(int*)code;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ErrorCodeIsFailure(boost.system.error_code* code)
    {
        bool result;

        // Zero means success; any nonzero code, negative values included, counts as failure.
        if (*(int*)code == 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ErrorCategoryIsFailure(boost.system.error_category* category, int ev)
    {
        bool result;

        // Decided by ev alone; the category pointer is not consulted.
        if (ev == 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    internal unsafe static sbyte* GenericErrorMessage(boost.system.detail.generic_error_category* category, int ev, sbyte* buffer, ulong len)
    {
        // Formats through rtu into the caller's buffer of len bytes and returns rtu's result; the
        // category is ignored.
        return rtu(ev, buffer, len);
    }
    internal static ushort MakeHalfWordPair(ushort p, ushort s)
    {
        // Puts s at bit 10 and above and p in the low bits. For example, p 3 and s 2 give 2048 | 3
        // = 2051. Bits of s pushed past bit 15 are dropped by the ushort cast, and a p wider than
        // 10 bits overlaps s.
        return (ushort)(s << 10 | p);
    }
    internal static uint ZeroValue()
    {
        return 0;
    }
    internal unsafe static void FreeLocalMemory(boost.system.detail.local_free* holder)
    {
        // Hands the handle stored at the start of holder to LocalFree; holder itself is not
        // cleared.
        LocalFree(*(IntPtr*)holder);
    }
    internal unsafe static boost.system.error_condition* SystemErrorCondition(boost.system.detail.system_error_category* category, boost.system.error_condition* condition, int ev)
    {
        // rub fills the condition from ev, and the same condition pointer is returned for inline
        // use.
        rub(condition, ev);
        return condition;
    }
    internal unsafe static sbyte* SystemErrorMessage(boost.system.detail.system_error_category* category, int ev, sbyte* buffer, ulong len)
    {
        return rtz(ev, buffer, len);
    }
    internal unsafe static boost.asio.execution_context.id* ExecutionContextIdIdentity(boost.asio.execution_context.id* id)
    {
        return id;
    }
    internal unsafe static void LockWinMutex(boost.asio.detail.win_mutex* mutex)
    {
        // The mutex's storage is used directly as a Win32 critical section. Each lock must be
        // paired with UnlockWinMutex on the same thread, because LeaveCriticalSection belongs to
        // the owning thread.
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)mutex);
    }
    internal unsafe static void UnlockWinMutex(boost.asio.detail.win_mutex* mutex)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)mutex);
    }
    internal unsafe static void ShutdownExecutionContext(boost.asio.execution_context* context)
    {
        // Shuts down the object held in the context's Item field through ruw.
        ruw(context->Item);
    }
    internal unsafe static void NoOpWithCount(ulong count)
    {
    }
    internal static unsafe void NullReactorNoOp(boost.asio.detail.null_reactor* reactor)
    {
    }
    internal static unsafe void JoinThreadGroup(boost.asio.detail.thread_group* group)
    {
        // Forwards the whole group to rvs.
        rvs(group);
    }
    internal unsafe static void ReleaseCruNode(cru* node)
    {
        ryd((ctv*)node, (cui*)node);
    }
    internal unsafe static void ReleaseCtxBuffer(ctx* buffer)
    {
        // Uses the same empty-buffer rule as ReleaseBuffer: zero Data is skipped and nonzero goes
        // to rww. ReleaseCtyBuffer does the same but calls rwr.
        ulong data = buffer->Item.Data;
        if (data != 0)
        {
            rww(data);
        }
    }
    internal unsafe static void ReleaseCtyBuffer(cty* buffer)
    {
        ulong data = buffer->Item.Data;
        if (data != 0)
        {
            rwr(data);
        }
    }
    internal unsafe static cud* CastToCudBase(csv* value)
    {
        return (cud*)value;
    }
    internal unsafe static cud* CudIdentity(cud* allocator, cud* _Al)
    {
        return allocator;
    }
    internal unsafe static cuf* CastToCufBase(csz* value)
    {
        return (cuf*)value;
    }
    internal unsafe static cuf* CufIdentity(cuf* allocator, cuf* _Al)
    {
        return allocator;
    }
    internal unsafe static ctv* CastToCtvBase(cru* tree)
    {
        return (ctv*)tree;
    }
    internal unsafe static cui* CastToCuiBase(cru* tree)
    {
        return (cui*)tree;
    }
    internal unsafe static cui* CastToCuiAlt(cru* tree)
    {
        return (cui*)tree;
    }
    internal unsafe static cui* CuiIdentity(cui* allocator, cui* _Al)
    {
        return allocator;
    }
    internal unsafe static cud* CastToCudFromCum(cum* value)
    {
        return (cud*)value;
    }
    internal unsafe static cud* CastToCudAlt(csv* value)
    {
        return (cud*)value;
    }
    internal unsafe static cun* AllocateCunNodes(cud* allocator, ulong _Count)
    {
        // Same 32-byte element size and bound as AllocateNodeArray, so the thresholds match: 128
        // elements reach odj.
        if (_Count > 576460752303423487L)
        {
            naz();
        }
        ulong byteCount = _Count * 32;
        void* memory = null;
        if (byteCount >= 4096)
        {
            memory = odj(byteCount);
        }
        else if (byteCount != 0)
        {
            memory = @new(byteCount);
        }
        return (cun*)memory;
    }
    internal unsafe static cuf* CastToCufFromCuo(cuo* value)
    {
        return (cuf*)value;
    }
    internal unsafe static cuf* CastToCufAlt(csz* value)
    {
        return (cuf*)value;
    }
    internal unsafe static csx* AllocateCsxNodes(cuf* allocator, ulong _Count)
    {
        // The bound fits 16-byte elements: 1152921504606846975 * 16 = 18446744073709551600. For
        // example, 256 elements (4096 bytes) reach odj and 255 (4080 bytes) go to @new.
        if (_Count > 1152921504606846975L)
        {
            naz();
        }
        ulong byteCount = _Count * 16;
        void* memory = null;
        if (byteCount >= 4096)
        {
            memory = odj(byteCount);
        }
        else if (byteCount != 0)
        {
            memory = @new(byteCount);
        }
        return (csx*)memory;
    }
    internal unsafe static cui* CastToCuiFromCup(cup* value)
    {
        return (cui*)value;
    }
    internal unsafe static cui* CastToCuiAltTwo(cup* value)
    {
        return (cui*)value;
    }
    internal unsafe static cud* CastToCudAltTwo(cum* value)
    {
        return (cud*)value;
    }
    internal unsafe static cuf* CastToCufAltTwo(cuo* value)
    {
        return (cuf*)value;
    }
    internal unsafe static we* CastToWeFromCru(cru* tree)
    {
        return (we*)tree;
    }
    internal unsafe static we* CastToWeFromCus(cus* value)
    {
        return (we*)value;
    }
    internal unsafe static void NoOpCtvPointer(ctv* value, ctu* _Ptr)
    {
    }
    internal unsafe static almevik_core* LoadMipsCorePointer(cso* pointer)
    {
        return pointer->Item;
    }
    internal unsafe static cun* CopyCunRange(csv* allocator, cun* _First, cun* _Last, cun* _Dest)
    {
        // The copy is done by sav with the allocator viewed as cud*, and sav's returned pointer is
        // passed back.
        return sav(_First, _Last, _Dest, (cud*)allocator);
    }
    internal unsafe static csx* CopyCsxRange(csz* allocator, csx* _First, csx* _Last, csx* _Dest)
    {
        // Same shape as CopyCunRange, with say doing the copy and the allocator viewed as cuf*.
        return say(_First, _Last, _Dest, (cuf*)allocator);
    }
    internal unsafe static int* CastToIntPointer(abp* _Source)
    {
        // Reinterprets the source address as int* without reading it.
        return (int*)_Source;
    }
    internal unsafe static ctv* CtvIdentity(ctv* _Val)
    {
        return _Val;
    }
    internal static ulong CsxByteSize(ulong _Count)
    {
        if (_Count > 1152921504606846975L)
        {
            naz();
        }
        // Same guard as AllocateCsxNodes but only returns the size; for example, 10 elements give
        // 160 bytes.
        return _Count * 16;
    }
    internal unsafe static almevik_core* LoadMipsCorePointerAlt(cub* pointer)
    {
        return pointer->Item;
    }
    internal unsafe static ctv* CastToCtvAlt(cru* tree)
    {
        return (ctv*)tree;
    }
    internal unsafe static we* ReturnWeFromCru(cru* tree, we* value)
    {
        return value;
    }
    internal unsafe static cud* CudIdentityAlt(cud* _Arg)
    {
        return _Arg;
    }
    internal unsafe static cun* LoadCunFromIterator(cun** _It)
    {
        return *_It;
    }
    internal unsafe static cuf* CufIdentityAlt(cuf* _Arg)
    {
        return _Arg;
    }
    internal unsafe static csx* LoadCsxFromIterator(csx** _It)
    {
        return *_It;
    }
    internal unsafe static cui* CuiIdentityAlt(cui* _Arg)
    {
        return _Arg;
    }
    internal unsafe static void DeallocateCtuNodes(cui* _Al, ctu* _Ptr)
    {
        // Frees 80 bytes, the element size that AllocateCtuNodes and CtuByteSize use.
        @delete((void*)_Ptr, 80ul);
    }
    internal unsafe static cun* CunIdentity(cun* _Ptr)
    {
        return _Ptr;
    }
    internal unsafe static void DestroyCunNode(cud* allocator, cun* _Ptr)
    {
        // Destroys the node through sbo only; the allocator is not used and no memory is freed
        // here.
        sbo(_Ptr);
    }
    internal unsafe static csx* CsxIdentity(csx* _Ptr)
    {
        return _Ptr;
    }
    internal unsafe static ctu* SwapCtuPointers(ctu** _Val, ctu** _New_val)
    {
        var previous = *_Val;
        *_Val = *_New_val;
        return previous;
    }
    internal unsafe static ctv* CtvIdentityAlt(ctv* _Val)
    {
        return _Val;
    }
    internal unsafe static void* DestroyCunNodeWithFlags(cun* _Ptr, uint flags)
    {
        // Runs sbo, then frees 32 bytes only when bit 0 of flags is set; _Ptr is returned either
        // way.
        sbo(_Ptr);
        if ((flags & 1) != 0)
        {
            @delete((void*)_Ptr, 32ul);
        }
        return (void*)_Ptr;
    }
    internal unsafe static ctu* AllocateCtuNodes(cui* _Al, ulong _Count)
    {
        // The bound fits 80-byte elements: 230584300921369395 * 80 = 18446744073709551600. For
        // example, 51 elements (4080 bytes) use @new and 52 (4160 bytes) use odj.
        if (_Count > 230584300921369395L)
        {
            naz();
        }
        ulong byteCount = _Count * 80;
        void* memory = null;
        if (byteCount >= 4096)
        {
            memory = odj(byteCount);
        }
        else if (byteCount != 0)
        {
            memory = @new(byteCount);
        }
        return (ctu*)memory;
    }
    internal unsafe static void DestroyCtuPointer(ctu** _Obj)
    {
    }
    internal unsafe static ctu* CopyConstructCtuNode(cru* tree, cvl* _Val, cru._Copy_tag copyTag, gp allocatorTag)
    {
        // Both tag arguments are ignored. sdn builds the node from the tree viewed as cui, the
        // tree's Item field and _Val, and CopyConstructCtuNodeAlt makes the identical call.
        return sdn((cui*)tree, tree->Item, _Val);
    }
    internal unsafe static cvl* CvlIdentity(cvl* _Val)
    {
        return _Val;
    }
    internal unsafe static void DestroyCvlNode(cui* allocator, cvl* _Ptr)
    {
        // Passes 0 as the second argument to sco; the allocator argument is not used.
        sco(_Ptr, 0u);
    }
    internal unsafe static void CopyCtuPointer(ctu** _Obj, ctu** source)
    {
        *_Obj = *source;
    }
    internal static ulong CtuByteSize(ulong _Count)
    {
        if (_Count > 230584300921369395L)
        {
            naz();
        }
        // Same bound and 80-byte element size as AllocateCtuNodes, so both agree on which counts
        // pass.
        return _Count * 80;
    }
    internal unsafe static void ReleaseSystemContext(boost.asio.detail.cvt* holder)
    {
        boost.asio.system_context* context = holder->Item;
        // A null context is skipped. Otherwise rvv runs before the 24-byte block is freed, so the
        // object is torn down while its memory is still valid.
        if (context != null)
        {
            rvv(context);
            @delete((void*)context, 24ul);
        }
    }
    internal unsafe static void* DestroySystemContextWithFlags(boost.asio.system_context* _Ptr, uint flags)
    {
        // Unlike ReleaseSystemContext this has no null check, so _Ptr must be non-null. The
        // 24-byte block is freed only when bit 0 of flags is set.
        rvv(_Ptr);
        if ((flags & 1) != 0)
        {
            @delete((void*)_Ptr, 24ul);
        }
        return (void*)_Ptr;
    }
    internal static unsafe void RegisterAtExitFirst()
    {
        // Registers AtExitActionTwo, while RegisterAtExitSecond registers AtExitActionOne. Both
        // actions have empty bodies, so running them at exit does nothing.
        _atexit_m(&AtExitActionTwo);
    }
    internal static unsafe void RegisterAtExitSecond()
    {
        _atexit_m(&AtExitActionOne);
    }
    internal unsafe static cun* CunIdentityAlt(cun* _Arg)
    {
        return _Arg;
    }
    internal unsafe static void AssignCunNode(cud* allocator, cun* _Ptr, cun* _Backup)
    {
        // Delegates to sdk with the target and the backup node; the allocator is not used.
        // AssignCvlNode does the same through sdw.
        sdk(_Ptr, _Backup);
    }
    internal unsafe static csx* CsxIdentityAlt(csx* _Arg)
    {
        return _Arg;
    }
    internal unsafe static ctu* CopyConstructCtuNodeAlt(cru* tree, cvl* value)
    {
        return sdn((cui*)tree, tree->Item, value);
    }
    internal unsafe static ctu** CtuPointerIdentity(ctu** _Val)
    {
        return _Val;
    }
    internal unsafe static ctu** CtuPointerIdentityAlt(ctu** _Arg)
    {
        return _Arg;
    }
    internal static void AtExitActionOne()
    {
    }
    internal static void AtExitActionTwo()
    {
    }
    internal unsafe static boost.asio.detail.cvv* CvvIdentity(boost.asio.detail.cvv* value)
    {
        return value;
    }
    internal unsafe static void CvvNoOp(boost.asio.detail.cvv* value)
    {
    }
    internal unsafe static boost.asio.detail.cvu* CvuIdentity(boost.asio.detail.cvu* value)
    {
        return value;
    }
    internal unsafe static void CvuNoOp(boost.asio.detail.cvu* value)
    {
    }
    internal unsafe static void ExecutionContextIdNoOp(boost.asio.execution_context.id* id)
    {
    }
    internal unsafe static cvl* CvlIdentityAlt(cvl* _Arg)
    {
        return _Arg;
    }
    internal unsafe static void AssignCvlNode(cui* allocator, cvl* _Ptr, cvl* _Backup)
    {
        sdw(_Ptr, _Backup);
    }
    internal unsafe static void AssignCtuPointer(ctu** _Obj, ctu** source)
    {
        *_Obj = *source;
    }
    internal unsafe static ctu* SwapCtuWithVoid(ctu** _Val, void** _New_val)
    {
        // Same exchange as SwapCtuPointers, but the new value is read through a void** cast.
        var previous = *_Val;
        *_Val = *(ctu**)_New_val;
        return previous;
    }
    internal unsafe static ctu** CtuPointerAddress(ctu** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bd.__clr_placement_new_t tag)
    {
        return _Where;
    }
    internal static unsafe void @delete(void* pointer, void* where, bd.__clr_placement_new_t tag)
    {
    }
    internal unsafe static boost.anj* ConstructAnjFromPointer(boost.anj* target, sbyte* v)
    {
        // Stores the pointer itself, not a copy of the chars it points to; ConstructAnzFromPointer
        // does the same, and ConstructAlwFromInt stores an int value.
        target->Item = v;
        return target;
    }
    internal unsafe static boost.anz* ConstructAnzFromPointer(boost.anz* target, sbyte* v)
    {
        target->Item = v;
        return target;
    }
    internal unsafe static boost.alw* ConstructAlwFromInt(boost.alw* target, int v)
    {
        target->Item = v;
        return target;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CtwNotEquals(ctw* iterator, ctw* _Right)
    {
        // ctw iterators compare by node pointer only, and CtwEquals is the exact negation of this.
        return !(iterator->Item == _Right->Item);
    }
    internal unsafe static i_mtx* LoadI_MtxPointer(ctm* pointer)
    {
        return pointer->Item;
    }
    internal unsafe static ctw* ConstructCtwNode(ctw* iterator, ctu* node, ctv* _Plist)
    {
        // Records the node only; _Plist is ignored here, as it is in ConstructCuhNode.
        iterator->Item = node;
        return iterator;
    }
    internal unsafe static StateEffect* LoadStateEffectPointer(cts* pointer)
    {
        return pointer->Item;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CtwEquals(ctw* iterator, ctw* _Right)
    {
        return iterator->Item == _Right->Item;
    }
    internal unsafe static cuh* ConstructCuhNode(cuh* iterator, ctu* _Pnode, ctv* _Plist)
    {
        iterator->Item = _Pnode;
        return iterator;
    }
    internal unsafe static StateTemplateContext* LoadStateTemplateContextPointer(csd* pointer)
    {
        return pointer->Item;
    }
    internal unsafe static csx* CsxIdentityThird(csx* _Arg)
    {
        return _Arg;
    }
    internal unsafe static csb* CsbIdentity(csb* _Arg)
    {
        return _Arg;
    }
    internal unsafe static StateTemplateContext* LoadStateTemplateContextPointerAlt(ctf* pointer)
    {
        return pointer->Item;
    }
    internal unsafe static JcElement* CastToJcFromCvl(cvl* _Val)
    {
        // Views the cvl element as a JcElement at the same address, with no conversion.
        return (JcElement*)_Val;
    }
    internal unsafe static void ReleaseSentry(td.sentry* sentry)
    {
        // Views the sentry as its _Sentry_base and passes that to snk.
        snk((td._Sentry_base*)sentry);
    }
    internal unsafe static ctw* ConstructCtwFromKeyval(cru* tree, ctw* iterator, JcElement* _Keyval)
    {
        // sna looks up the key in the tree, and its node result is stored in the iterator, which
        // is then returned.
        iterator->Item = sna(tree, _Keyval);
        return iterator;
    }
    internal unsafe static ctw* CopyCtwFromCru(cru* tree, ctw* iterator)
    {
        // Copies the tree's Item pointer into the iterator and returns the iterator.
        iterator->Item = tree->Item;
        return iterator;
    }
}
