internal static partial class Module1
{
    /// <summary>
    /// Treats the first pointer-sized field of the buffer as a byte pointer and adds _Pos bytes to
    /// it. If the stored pointer is p, passing 5 gives p + 5. Nothing checks _Pos against the
    /// buffer's length, so callers must keep it inside storage the buffer holds.
    /// </summary>
    internal static unsafe byte* OffsetPointer(std.TiBuffer* self, ulong _Pos)
    {
        return *(byte**)self + _Pos;
    }

    /// <summary>
    /// Hands both arguments to qhy unchanged. Any effect on the buffer comes from qhy alone.
    /// </summary>
    internal static unsafe void ForwardStorePointer(std.TiBuffer* self, byte* _Val)
    {
        qhy(self, _Val);
    }

    /// <summary>
    /// Reads the handle's first eight bytes as one 64-bit value and reports whether it is non-zero.
    /// The second parameter is ignored, so the method has the shape of a comparison against null.
    /// The U1 marshalling returns the bool as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAskNonNull(std.AskHandle* _Left, void* unused)
    {
        return *(long*)_Left != 0L;
    }

    /// <summary>
    /// Returns its argument unchanged. The same holds for every PassThrough method in this class.
    /// </summary>
    internal static unsafe std.AskHandle* PassThroughAsk(std.AskHandle* _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* PassThroughBytePtr(byte* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies exactly one byte from value to _Ptr. The allocator argument is never read.
    /// </summary>
    internal static unsafe void CopyByteValue(std.TjValue* allocator, byte* _Ptr, byte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe almevik.NativeSize* PassThroughPixelRef(almevik.NativeSize* _Arg)
    {
        return _Arg;
    }

    internal static unsafe float* PassThroughFloatPtr(float* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Works like FillMaskPixel with the value fixed at 1f. The size struct is dereferenced here
    /// and passed to ukn by value.
    /// </summary>
    internal static unsafe void FillMaskPixelDefault(almevik.MaskImage* _Obj, almevik.NativeSize* size)
    {
        ukn(_Obj, *size, 1f);
    }

    /// <summary>
    /// Dereferences both size and value, so neither pointer may be null.
    /// </summary>
    internal static unsafe void FillMaskPixel(almevik.MaskImage* _Obj, almevik.NativeSize* size, float* value)
    {
        ukn(_Obj, *size, *value);
    }

    /// <summary>
    /// Returns _Where unchanged and allocates nothing. size and tag are ignored; the tag type only
    /// selects this overload among the other PlacementNew overloads. The caller must supply storage
    /// large enough for the object built there.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ac.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Left empty: with placement construction the storage belongs to the caller, so nothing is
    /// released.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ac.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Reads the holder's single pointer field without changing it, so the holder keeps the pointer
    /// afterwards.
    /// </summary>
    internal static unsafe almevik.PackedFloatBlock2* GetOwnedChunkA(std.bko* self)
    {
        return *(almevik.PackedFloatBlock2**)self;
    }

    /// <summary>
    /// Passes the stored pointer to ugj only when it is non-null. The field itself is not cleared
    /// here.
    /// </summary>
    internal static unsafe void ReleaseOwnedChunkA(std.bko* self)
    {
        void* pointer = *(void**)self;
        if (pointer != null)
        {
            ugj(pointer);
        }
    }

    internal static unsafe almevik.fq* GetOwnedChunkB(std.bkp* self)
    {
        return *(almevik.fq**)self;
    }

    /// <summary>
    /// Same null-guarded steps as ReleaseOwnedChunkA, applied to an fq pointer.
    /// </summary>
    internal static unsafe void ReleaseOwnedChunkB(std.bkp* self)
    {
        void* pointer = *(void**)self;
        if (pointer != null)
        {
            ugj(pointer);
        }
    }

    /// <summary>
    /// Reinterprets the pointer as another type. No data is read or moved.
    /// </summary>
    internal static unsafe std.bku* CastBoxOne(std.bkt* self)
    {
        return (std.bku*)self;
    }

    internal static unsafe std.bkw* CastBoxTwo(std.bkv* self)
    {
        return (std.bkw*)self;
    }

    /// <summary>
    /// The returned pointer may be null; IsNullableNodeNonNull tests the same field.
    /// </summary>
    internal static unsafe almevik.mx* GetNullableNode(std.gi* self)
    {
        return *(almevik.mx**)self;
    }

    internal static unsafe almevik.bkr* GetRefHolderA(std.fw* self)
    {
        return *(almevik.bkr**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRefHolderBNull(std.fy* _Left, void* unused)
    {
        return *(long*)_Left == 0L;
    }

    internal static unsafe almevik.NativeMaskImageBase* GetRefHolderB(std.fy* self)
    {
        return *(almevik.NativeMaskImageBase**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRefHolderCNonNull(std.FxHandle* _Left, void* unused)
    {
        return *(long*)_Left != 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRefHolderDNonNull(std.fj* _Left, void* unused)
    {
        return *(long*)_Left != 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreRefHoldersDEqual(std.fj* _Left, std.fj* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRefHolderCNull(std.FxHandle* _Left, void* unused)
    {
        return *(long*)_Left == 0L;
    }

    /// <summary>
    /// Writes zero into the field and does not pass the old pointer to ugj, so any previously held
    /// pointer is simply dropped from the holder. MoveReplaceOwnedChunkB does pass the old pointer
    /// to ugj. Returns self so calls can be chained.
    /// </summary>
    internal static unsafe std.bkp* ResetOwnedChunkB(std.bkp* self, void* nullValue)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Reads _Right's pointer, zeroes _Right, then stores the pointer in self; self's earlier value
    /// is overwritten without going to ugj. The read must come before the zeroing. When self equals
    /// _Right, the pointer p is read, the slot is zeroed, and p is written back, so the holder
    /// still holds p.
    /// </summary>
    internal static unsafe std.bkp* MoveAssignOwnedChunkB(std.bkp* self, std.bkp* _Right)
    {
        almevik.fq* pointer = *(almevik.fq**)_Right;
        *(long*)_Right = 0L;
        *(almevik.fq**)self = pointer;
        return self;
    }

    internal static unsafe std.bkp* MoveReplaceOwnedChunkB(std.bkp* self, std.bkp* _Right)
    {
        // When self and _Right are the same holder, nothing changes. Without this check the held
        // pointer would be installed and then passed to ugj as the "previous" value.
        if (self != _Right)
        {
            // For example, if self holds X and _Right holds Y, afterwards self holds Y, _Right
            // holds null and X goes to ugj. The old value goes to ugj only after the new one is
            // installed, so the holder never points at an object already handed on.
            almevik.fq* ptr = *(almevik.fq**)_Right;
            *(long*)_Right = 0L;
            almevik.fq* previous = *(almevik.fq**)self;
            *(almevik.fq**)self = ptr;
            if (previous != null)
            {
                ugj(previous);
            }
        }
        return self;
    }

    /// <summary>
    /// Same as ResetOwnedChunkB: the field is zeroed and the old pointer is neither returned nor
    /// passed to ugj.
    /// </summary>
    internal static unsafe std.bko* ResetOwnedChunkA(std.bko* self, void* nullValue)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Same read, clear and store order as MoveAssignOwnedChunkB, so a self-move keeps the pointer.
    /// </summary>
    internal static unsafe std.bko* MoveAssignOwnedChunkA(std.bko* self, std.bko* _Right)
    {
        almevik.PackedFloatBlock2* pointer = *(almevik.PackedFloatBlock2**)_Right;
        *(long*)_Right = 0L;
        *(almevik.PackedFloatBlock2**)self = pointer;
        return self;
    }

    /// <summary>
    /// Same guarded steps as MoveReplaceOwnedChunkB, applied to PackedFloatBlock2 pointers.
    /// </summary>
    internal static unsafe std.bko* MoveReplaceOwnedChunkA(std.bko* self, std.bko* _Right)
    {
        if (self != _Right)
        {
            almevik.PackedFloatBlock2* ptr = *(almevik.PackedFloatBlock2**)_Right;
            *(long*)_Right = 0L;
            almevik.PackedFloatBlock2* previous = *(almevik.PackedFloatBlock2**)self;
            *(almevik.PackedFloatBlock2**)self = ptr;
            if (previous != null)
            {
                ugj(previous);
            }
        }
        return self;
    }

    /// <summary>
    /// Forwards to qmt. The meaning of size is set by qmt.
    /// </summary>
    internal static unsafe void CopySourceToChunkA(almevik.fl* src, almevik.PackedFloatBlock2* dst, ulong size)
    {
        qmt(src, dst, size);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRefHolderANull(std.fw* _Left, void* unused)
    {
        return *(long*)_Left == 0L;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTableRefNull(std.gd* _Left, void* unused)
    {
        return *(long*)_Left == 0L;
    }

    internal static unsafe almevik.bkq* GetTableRef(std.gd* self)
    {
        return *(almevik.bkq**)self;
    }

    /// <summary>
    /// Forwards to qmu with float source data.
    /// </summary>
    internal static unsafe void CopyFloatsToChunkA(float* src, almevik.PackedFloatBlock2* dst, ulong size)
    {
        qmu(src, dst, size);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHolderINonNull(std.FiHandle* _Left, void* unused)
    {
        return *(long*)_Left != 0L;
    }

    /// <summary>
    /// Forwards to qmv with an fq destination.
    /// </summary>
    internal static unsafe void CopyFloatsToChunkB(float* src, almevik.fq* dst, ulong size)
    {
        qmv(src, dst, size);
    }

    /// <summary>
    /// Passes _Ptr to ugj without a null check, unlike ReleaseOwnedChunkA. The allocator argument
    /// is ignored.
    /// </summary>
    internal static unsafe void FreeChunkA(std.bku* allocator, almevik.PackedFloatBlock2* _Ptr)
    {
        ugj(_Ptr);
    }

    /// <summary>
    /// Same as FreeChunkA for fq pointers: allocator ignored, no null check.
    /// </summary>
    internal static unsafe void FreeChunkB(std.bkw* allocator, almevik.fq* _Ptr)
    {
        ugj(_Ptr);
    }

    internal static unsafe std.fw* PassThroughRefHolderA(std.fw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fy* PassThroughRefHolderB(std.fy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps through a temporary. When both arguments name the same slot, its value is unchanged.
    /// </summary>
    internal static unsafe void SwapNodeRefs(almevik.bkr** _Left, almevik.bkr** _Right)
    {
        almevik.bkr* ptr = *_Left;
        *_Left = *_Right;
        *_Right = ptr;
    }

    /// <summary>
    /// Returns the held pointer and zeroes the field. The pointer is not passed to ugj, so whoever
    /// takes it becomes responsible for it.
    /// </summary>
    internal static unsafe almevik.PackedFloatBlock2* TakeOwnedChunkA(std.bko* self)
    {
        almevik.PackedFloatBlock2* result = *(almevik.PackedFloatBlock2**)self;
        *(long*)self = 0L;
        return result;
    }

    internal static unsafe std.bku* CastOwnedChunkA(std.bko* self)
    {
        return (std.bku*)self;
    }

    /// <summary>
    /// Same take-and-clear steps as TakeOwnedChunkA for an fq pointer.
    /// </summary>
    internal static unsafe almevik.fq* TakeOwnedChunkB(std.bkp* self)
    {
        almevik.fq* result = *(almevik.fq**)self;
        *(long*)self = 0L;
        return result;
    }

    internal static unsafe std.bkw* CastOwnedChunkB(std.bkp* self)
    {
        return (std.bkw*)self;
    }

    internal static unsafe almevik.bkq* GetTableRefX(std.bkx* self)
    {
        return *(almevik.bkq**)self;
    }

    internal static unsafe almevik.bkr* GetNodeRefS(std.bks* self)
    {
        return *(almevik.bkr**)self;
    }

    internal static unsafe almevik.NativeMaskImageBase* GetControllerRef(std.vf* self)
    {
        return *(almevik.NativeMaskImageBase**)self;
    }

    internal static unsafe std.fj* PassThroughRefHolderD(std.fj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe almevik.bkr* PassThroughNodeRef(almevik.bkr* _Val)
    {
        return _Val;
    }

    internal static unsafe almevik.mx* PassThroughImageDataRef(almevik.mx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.fj* PassThroughRefHolderDCopy(std.fj* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The tag only selects this overload. The single 64-bit field is set to zero.
    /// </summary>
    internal static unsafe std.bkv* InitBoxTwoZero(std.bkv* self, std._Zero_then_variadic_args_t tag)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.bkw* PassThroughChunkRefB(std.bkw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the eight bytes at source into self and does not clear source, so both then hold the
    /// same pointer. _Val1 is ignored.
    /// </summary>
    internal static unsafe std.bkv* InitBoxTwoFromChunk(std.bkv* self, std._One_then_variadic_args_t tag, std.bkw* _Val1, almevik.fq** source)
    {
        *(long*)self = *(long*)source;
        return self;
    }

    /// <summary>
    /// Stores _Ptr without reading or releasing what the field held before, so it suits fresh
    /// storage only.
    /// </summary>
    internal static unsafe std.bkp* InitOwnedChunkB(std.bkp* self, almevik.fq* _Ptr)
    {
        *(almevik.fq**)self = _Ptr;
        return self;
    }

    internal static unsafe std.bkp* PassThroughOwnedChunkB(std.bkp* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Installs _Ptr first and then passes the old pointer to ugj if it is non-null. There is no
    /// equality check: if _Ptr equals the held pointer, that pointer is both kept and passed to
    /// ugj.
    /// </summary>
    internal static unsafe void ResetAndFreeChunkB(std.bkp* self, almevik.fq* _Ptr)
    {
        almevik.fq* ptr = *(almevik.fq**)self;
        *(almevik.fq**)self = _Ptr;
        if (ptr != null)
        {
            ugj(ptr);
        }
    }

    internal static unsafe std.bkw* PassThroughChunkRefBCopy(std.bkw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zero-initializes the single field; the tag only picks the overload.
    /// </summary>
    internal static unsafe std.bkt* InitBoxOneZero(std.bkt* self, std._Zero_then_variadic_args_t tag)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.bku* PassThroughChunkRefA(std.bku* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer value from source into self; source is left as is and _Val1 is not used.
    /// </summary>
    internal static unsafe std.bkt* InitBoxOneFromChunk(std.bkt* self, std._One_then_variadic_args_t tag, std.bku* _Val1, almevik.PackedFloatBlock2** source)
    {
        *(long*)self = *(long*)source;
        return self;
    }

    internal static unsafe std.bko* InitOwnedChunkA(std.bko* self, almevik.PackedFloatBlock2* _Ptr)
    {
        *(almevik.PackedFloatBlock2**)self = _Ptr;
        return self;
    }

    internal static unsafe std.bko* PassThroughOwnedChunkA(std.bko* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same install-then-pass-old-to-ugj order as ResetAndFreeChunkB, with the same behaviour when
    /// _Ptr equals the held pointer.
    /// </summary>
    internal static unsafe void ResetAndFreeChunkA(std.bko* self, almevik.PackedFloatBlock2* _Ptr)
    {
        almevik.PackedFloatBlock2* ptr = *(almevik.PackedFloatBlock2**)self;
        *(almevik.PackedFloatBlock2**)self = _Ptr;
        if (ptr != null)
        {
            ugj(ptr);
        }
    }

    internal static unsafe std.bku* PassThroughChunkRefACopy(std.bku* _Arg)
    {
        return _Arg;
    }

    internal static unsafe almevik.bkr** PassThroughNodeRefPtr(almevik.bkr** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards to uoa; nothing else is touched.
    /// </summary>
    internal static unsafe void DestroyImageData(almevik.mx* _Obj)
    {
        uoa(_Obj);
    }

    /// <summary>
    /// Forwards to unw.
    /// </summary>
    internal static unsafe void DestroyNode(almevik.bkr* _Obj)
    {
        unw(_Obj);
    }

    /// <summary>
    /// Returns the old value and copies the new one in. *_New_val is read but not cleared, so both
    /// slots end up holding the new pointer.
    /// </summary>
    internal static unsafe almevik.PackedFloatBlock2* ExchangeChunkA(almevik.PackedFloatBlock2** _Val, almevik.PackedFloatBlock2** _New_val)
    {
        almevik.PackedFloatBlock2* result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    internal static unsafe almevik.fq* ExchangeChunkB(almevik.fq** _Val, almevik.fq** _New_val)
    {
        almevik.fq* result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    /// <summary>
    /// Always calls uoa first. Storage is then passed to the two-argument delete with 40 only when
    /// bit 0 of flags is set: flags 1 does both steps, while flags 0 or 2 runs only uoa. The
    /// pointer is returned in every case, even after delete.
    /// </summary>
    internal static unsafe void* DeleteImageData(almevik.mx* self, uint flags)
    {
        uoa(self);
        if ((flags & 1) != 0)
        {
            delete(self, 40uL);
        }
        return self;
    }

    /// <summary>
    /// Same flag handling as DeleteImageData, but with unw as the first step.
    /// </summary>
    internal static unsafe void* DeleteNode(almevik.bkr* self, uint flags)
    {
        unw(self);
        if ((flags & 1) != 0)
        {
            delete(self, 40uL);
        }
        return self;
    }

    internal static unsafe almevik.fq** PassThroughChunkBPtr(almevik.fq** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer from source into self. The tag only selects the overload, and source
    /// keeps its value.
    /// </summary>
    internal static unsafe std.bkv* InitBoxTwoFromChunkPtr(std.bkv* self, std._Zero_then_variadic_args_t tag, almevik.fq** source)
    {
        *(long*)self = *(long*)source;
        return self;
    }

    /// <summary>
    /// Identical steps to ExchangeChunkB.
    /// </summary>
    internal static unsafe almevik.fq* ExchangeChunkBValue(almevik.fq** _Val, almevik.fq** _New_val)
    {
        almevik.fq* result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    internal static unsafe almevik.PackedFloatBlock2** PassThroughChunkAPtr(almevik.PackedFloatBlock2** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer from source into self without clearing source.
    /// </summary>
    internal static unsafe std.bkt* InitBoxOneFromChunkPtr(std.bkt* self, std._Zero_then_variadic_args_t tag, almevik.PackedFloatBlock2** source)
    {
        *(long*)self = *(long*)source;
        return self;
    }

    /// <summary>
    /// Identical steps to ExchangeChunkA.
    /// </summary>
    internal static unsafe almevik.PackedFloatBlock2* ExchangeChunkAValue(almevik.PackedFloatBlock2** _Val, almevik.PackedFloatBlock2** _New_val)
    {
        almevik.PackedFloatBlock2* result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    internal static unsafe almevik.fq** PassThroughChunkBPtrCopy(almevik.fq** _Arg)
    {
        return _Arg;
    }

    internal static unsafe almevik.PackedFloatBlock2** PassThroughChunkAPtrCopy(almevik.PackedFloatBlock2** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, bg.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, bg.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Reads the holder's first field as a HistogramColors pointer; ownership is unchanged.
    /// </summary>
    internal static unsafe almevik.HistogramColors* GetHistogramColors(std.bna* self)
    {
        return *(almevik.HistogramColors**)self;
    }

    /// <summary>
    /// Reads the first field as an ImageHistogram pointer.
    /// </summary>
    internal static unsafe almevik.ImageHistogram* GetImageHistogram(std.bnb* self)
    {
        return *(almevik.ImageHistogram**)self;
    }

    internal static unsafe std.bmx* PassThroughBmx(std.bmx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.bmw* PassThroughBmw(std.bmw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpBne(std.bne* self)
    {
    }

    internal static unsafe void NoOpBng(std.bng* self)
    {
    }

    internal static unsafe almevik.ImageHistogram* PassThroughImageHistogram(almevik.ImageHistogram* _Val)
    {
        return _Val;
    }

    internal static unsafe almevik.HistogramColors* PassThroughHistogramColors(almevik.HistogramColors* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Empty, so nothing happens for HistogramColors when this is called.
    /// </summary>
    internal static unsafe void DestroyHistogramColors(almevik.HistogramColors* _Obj)
    {
    }

    /// <summary>
    /// Empty; DestroyImageHistogram is the variant that does work.
    /// </summary>
    internal static unsafe void DestroyImageHistogramShell(almevik.ImageHistogram* _Obj)
    {
    }

    /// <summary>
    /// Forwards to uoe.
    /// </summary>
    internal static unsafe void DestroyImageHistogram(almevik.ImageHistogram* _Obj)
    {
        uoe(_Obj);
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, ax.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, ax.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Forwards to qpq; any growth or copying happens there.
    /// </summary>
    internal static unsafe void PushElement(std.bom* self, almevik.NativePointF* _Val)
    {
        qpq(self, _Val);
    }

    /// <summary>
    /// Forwards to qqa.
    /// </summary>
    internal static unsafe void ClearElements(std.bom* self)
    {
        qqa(self);
    }

    internal static unsafe std.bov* CastElementAllocator(std.bom* self)
    {
        return (std.bov*)self;
    }

    /// <summary>
    /// Does nothing with the range.
    /// </summary>
    internal static unsafe void NoOpElementRange(std.bom* self, almevik.NativePointF* _First, almevik.NativePointF* _Last)
    {
    }

    internal static unsafe std.bov* CastElementAllocatorB(std.bow* self)
    {
        return (std.bov*)self;
    }

    internal static unsafe void NoOpElementRangeCopy(std.bom* self, almevik.NativePointF* _First, almevik.NativePointF* _Last)
    {
    }

    internal static unsafe almevik.BrushSetting* GetBrushSettingFromAsj(std.NativeBrushSettingBox* self)
    {
        return *(almevik.BrushSetting**)self;
    }

    internal static unsafe almevik.NativePointF* PassThroughElement(almevik.NativePointF* _Arg)
    {
        return _Arg;
    }

    internal static unsafe almevik.NativePointF* PassThroughElementPtr(almevik.NativePointF* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void ConstructElementCopy(std.bov* allocator, almevik.NativePointF* _Ptr, almevik.NativePointF* value)
    {
        ueb(_Ptr, value);
    }

    internal static unsafe std.NativeBrushSettingBox* PassThroughAsj(std.NativeBrushSettingBox* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.NativeBrushControllerBox* PassThroughAsi(std.NativeBrushControllerBox* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpElementFill(almevik.NativePointF* _First, almevik.NativePointF* _Last, std.bov* _Al)
    {
    }

    internal static unsafe void NoOpBpa(std.bpa* self)
    {
    }

    /// <summary>
    /// Casts self to the allocator type and forwards to qsc; no result is returned.
    /// </summary>
    internal static unsafe void CopyElementRange(std.bom* self, almevik.NativePointF* _First, almevik.NativePointF* _Last, almevik.NativePointF* _Dest)
    {
        qsc(_First, _Last, _Dest, (std.bov*)self);
    }

    /// <summary>
    /// Same inputs as CopyElementRange, but calls qsa and returns its pointer result.
    /// </summary>
    internal static unsafe almevik.NativePointF* CopyElementRangeResult(std.bom* self, almevik.NativePointF* _First, almevik.NativePointF* _Last, almevik.NativePointF* _Dest)
    {
        return qsa(_First, _Last, _Dest, (std.bov*)self);
    }

    /// <summary>
    /// 2305843009213693951 is 2^61 − 1, the largest count whose byte size at 8 bytes per element
    /// fits in a ulong: (2^61 − 1) × 8 = 2^64 − 8. AllocateElements uses the same bound.
    /// </summary>
    internal static unsafe ulong GetElementMaxSize(std.bom* self)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Counts above GetElementMaxSize go to naz first.
    /// </summary>
    internal static unsafe almevik.NativePointF* AllocateElements(std.bov* self, ulong _Count)
    {
        if (_Count > 2305843009213693951uL)
        {
            naz();
        }
        // Each element takes 8 bytes, so 10 elements need 80 bytes.
        ulong size = _Count * 8;
        void* result;
        // Sizes of 4096 bytes or more go to odj. 512 elements give exactly 4096 and take this
        // path, 600 give 4800, and 511 give 4088 and use @new.
        if (size >= 4096)
        {
            result = odj(size);
        }
        else if (size != 0)
        {
            result = @new(size);
        }
        else
        {
            // A count of zero returns null without calling either routine, so callers must accept
            // a null result for an empty request.
            result = null;
        }
        return (almevik.NativePointF*)result;
    }

    internal static unsafe std.bov* PassThroughElementAllocator(std.bov* self)
    {
        return self;
    }

    internal static unsafe std.bov* CastElementAllocatorC(std.bom* self)
    {
        return (std.bov*)self;
    }

    /// <summary>
    /// The tag is ignored; the call is the same one CopyElementRange makes.
    /// </summary>
    internal static unsafe void CopyElementRangeTagged(std.bom* self, almevik.NativePointF* _First, almevik.NativePointF* _Last, almevik.NativePointF* _Dest, std.gp tag)
    {
        qsc(_First, _Last, _Dest, (std.bov*)self);
    }

    /// <summary>
    /// Same 2^61 − 1 bound as GetElementMaxSize; the allocator argument is unused.
    /// </summary>
    internal static unsafe ulong GetElementAllocatorMaxSize(std.bov* allocator)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe std.bov* CastElementAllocatorD(std.bow* self)
    {
        return (std.bov*)self;
    }

    internal static unsafe std.FhHandle* PassThroughFh(std.FhHandle* _Arg)
    {
        return _Arg;
    }

    internal static unsafe almevik.BrushController* PassThroughBrushController(almevik.BrushController* _Val)
    {
        return _Val;
    }

    internal static unsafe almevik.BrushSetting* PassThroughBrushSetting(almevik.BrushSetting* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpBrushSetting(almevik.BrushSetting* _Obj)
    {
    }

    /// <summary>
    /// Dereferences the iterator slot and returns the element pointer stored there.
    /// </summary>
    internal static unsafe almevik.NativePointF* GetElementAtIterator(almevik.NativePointF** _It)
    {
        return *_It;
    }

    internal static unsafe void NoOpBph(std.bph* self)
    {
    }

    internal static unsafe almevik.NativePointF* PassThroughElementB(almevik.NativePointF* _Arg)
    {
        return _Arg;
    }

    internal static unsafe almevik.NativePointF* PassThroughElementC(almevik.NativePointF* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Constructs through ueb, as ConstructElementCopy does; the allocator is unused.
    /// </summary>
    internal static unsafe void ConstructElementCopyB(std.bov* allocator, almevik.NativePointF* _Ptr, almevik.NativePointF* value)
    {
        ueb(_Ptr, value);
    }

    internal static unsafe almevik.NativePointF* PassThroughElementD(almevik.NativePointF* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructElementCopyC(std.bov* allocator, almevik.NativePointF* _Ptr, almevik.NativePointF* value)
    {
        ueb(_Ptr, value);
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, z.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, z.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Reinterprets the pointer as std.atc and calls qte, so it runs the same step as
    /// DestroyAtcAllocator.
    /// </summary>
    internal static unsafe void DestroyAwsAllocator(std.aws* self)
    {
        qte((std.atc*)self);
    }

    internal static unsafe void DestroyAtcAllocator(std.atc* self)
    {
        qte(self);
    }

    /// <summary>
    /// The stored pointer is typed as float*, so _Pos counts floats, not bytes: _Pos 3 lands 12
    /// bytes past the base. OffsetPointer, by contrast, steps in bytes.
    /// </summary>
    internal static unsafe float* GetFloatAt2(std.JmStorage* self, ulong _Pos)
    {
        return *(float**)self + _Pos;
    }

    internal static unsafe std.aws* PassThroughAws(std.aws* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Nothing happens unless _Dealloc is true; then only delete with 16 is called, with no
    /// destructor step before it.
    /// </summary>
    internal static unsafe void DeleteBrl(std.brl* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 16uL);
        }
    }

    internal static unsafe almevik.HDRMergingPhaseName* PassThroughHdrPhaseName(almevik.HDRMergingPhaseName* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.aty* PassThroughAty(std.aty* self)
    {
        return self;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, aw.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, aw.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Steps from the stored pointer in units of 3 bytes, because the arithmetic is done on a byte
    /// pointer: _Idx 4 gives base + 12. No bounds check is made.
    /// </summary>
    internal static unsafe almevik.fq* GetChunkBAt(std.bkp* self, ulong _Idx)
    {
        return (almevik.fq*)(*(byte**)self + _Idx * 3);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullableNodeNonNull(std.gi* self)
    {
        return *(long*)self != 0L;
    }

    internal static unsafe std.fj* PassThroughRefHolderDB(std.fj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, ar.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, ar.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Reinterprets the path as std.fk and passes it to nie with the text. Returns self so calls
    /// can be chained.
    /// </summary>
    internal static unsafe boost.filesystem.path* AppendPathText(boost.filesystem.path* self, char* s)
    {
        nie((std.fk*)self, s);
        return self;
    }

    /// <summary>
    /// Reinterprets both paths as std.fk and passes them to yux; returns self for chaining.
    /// </summary>
    internal static unsafe boost.filesystem.path* AppendPath(boost.filesystem.path* self, boost.filesystem.path* p)
    {
        yux((std.fk*)self, (std.fk*)p);
        return self;
    }

    internal static unsafe std.fk* CastPathToStringRef(boost.filesystem.path* self)
    {
        return (std.fk*)self;
    }

    /// <summary>
    /// Reinterprets the iterator as boost.bvi and passes it to qwa.
    /// </summary>
    internal static unsafe void DestroyDirectoryIterator(boost.filesystem.directory_iterator* self)
    {
        qwa((boost.bvi*)self);
    }

    /// <summary>
    /// Reinterprets the pointer as std.bvg and calls qwd, the same step DestroyBvg performs.
    /// </summary>
    internal static unsafe void DestroyBuz(std.buz* self)
    {
        qwd((std.bvg*)self);
    }

    /// <summary>
    /// Reads the first eight bytes as an unsigned handle and passes it to qwo only when it is
    /// non-zero. The field is left unchanged afterwards.
    /// </summary>
    internal static unsafe void ReleaseBvfHandle(boost.bvf* self)
    {
        ulong handle = (ulong)(*(long*)self);
        if (handle != 0)
        {
            qwo(handle);
        }
    }

    internal static unsafe void DestroyBvg(std.bvg* self)
    {
        qwd(self);
    }

    internal static unsafe std.bvz* CastBvgToBvz(std.bvg* self)
    {
        return (std.bvz*)self;
    }

    internal static unsafe std.bvz* CastBwaToBvz(std.bwa* self)
    {
        return (std.bvz*)self;
    }

    internal static unsafe std.fk* PassThroughFk(std.fk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fk* PassThroughFkValue(std.fk* _Val)
    {
        return _Val;
    }

    internal static unsafe boost.filesystem.directory_iterator* PassThroughDirectoryIterator(boost.filesystem.directory_iterator* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void NoOpXl(std.xl* _Left, std.xl* _Right)
    {
    }

    /// <summary>
    /// The allocator is ignored; the iterator at _Ptr goes through the same qwa step as
    /// DestroyDirectoryIterator.
    /// </summary>
    internal static unsafe void DestroyDirectoryIteratorAt(std.bvz* allocator, boost.filesystem.directory_iterator* _Ptr)
    {
        qwa((boost.bvi*)_Ptr);
    }

    /// <summary>
    /// Runs qwa, then calls delete with 8 only when bit 0 of flags is set. The pointer is returned
    /// either way.
    /// </summary>
    internal static unsafe void* DeleteDirectoryIterator(boost.filesystem.directory_iterator* self, uint flags)
    {
        qwa((boost.bvi*)self);
        if ((flags & 1) != 0)
        {
            delete(self, 8uL);
        }
        return self;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, bl.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, bl.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, ba.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, ba.__clr_placement_new_t tag)
    {
    }

    internal static unsafe std.NativeCloneAndStampBox* PassThroughAsl(std.NativeCloneAndStampBox* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.AsmHandle* PassThroughAsm(std.AsmHandle* _Arg)
    {
        return _Arg;
    }

    internal static unsafe almevik.CloneAndStampController* PassThroughCloneAndStampController(almevik.CloneAndStampController* _Val)
    {
        return _Val;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, q.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, q.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, az.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, az.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, bi.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, bi.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Forwards to C roundf, which rounds halfway cases away from zero: 2.5f gives 3, −2.5f gives
    /// −3 and 2.4f gives 2.
    /// </summary>
    internal static float round(float _Xx)
    {
        return roundf(_Xx);
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, at.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, at.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Returns the address 16 bytes past the stored node pointer, typed as JcElement. The node
    /// pointer must be non-null for the result to be usable.
    /// </summary>
    internal static unsafe std.JcElement* GetCgkPlusOffset(std.cgk* self)
    {
        return (std.JcElement*)(*(byte**)self + 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreCglNotEqual(std.cgl* self, std.cgl* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Copies the eight-byte field from self into destination and returns destination, not self.
    /// </summary>
    internal static unsafe std.cgk* CopyCgmToCgk(std.cgm* self, std.cgk* destination)
    {
        *(long*)destination = *(long*)self;
        return destination;
    }

    /// <summary>
    /// Forwards to qzt.
    /// </summary>
    internal static unsafe void ClearCgm(std.cgm* self)
    {
        qzt(self);
    }

    /// <summary>
    /// Stores only the node pointer; the list argument is ignored.
    /// </summary>
    internal static unsafe std.cgk* InitCgkFromNode(std.cgk* self, std.cgv* node, std.cgw* list)
    {
        *(std.cgv**)self = node;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreCglEqual(std.cgl* self, std.cgl* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Same 16-byte step as GetCgkPlusOffset, for the cgl type.
    /// </summary>
    internal static unsafe std.JcElement* GetCglPlusOffset(std.cgl* self)
    {
        return (std.JcElement*)(*(byte**)self + 16);
    }

    /// <summary>
    /// Stores _Pnode; _Plist is not kept.
    /// </summary>
    internal static unsafe std.cgl* InitCglFromNode(std.cgl* self, std.cgv* _Pnode, std.cgw* _Plist)
    {
        *(std.cgv**)self = _Pnode;
        return self;
    }

    internal static unsafe std.cgx* CastCgmToCgx(std.cgm* self)
    {
        return (std.cgx*)self;
    }

    internal static unsafe std.cgx* CastChaToCgx(std.cha* self)
    {
        return (std.cgx*)self;
    }

    /// <summary>
    /// The allocator is ignored; the node goes straight to delete with 48.
    /// </summary>
    internal static unsafe void FreeCgvNode(std.cgx* _Al, std.cgv* _Ptr)
    {
        delete(_Ptr, 48uL);
    }

    internal static unsafe std.JcElement* PassThroughJc(std.JcElement* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpCgvPtr(std.cgv** _Obj)
    {
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, u.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* place, u.__clr_placement_new_t tag)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReadByteFromFile(sbyte* _Byte, _iobuf* _File)
    {
        // fgetc returns either a byte value from 0 to 255 or EOF, which is −1.
        int num = fgetc(_File);
        // At end of file or on a read error the method returns false and leaves *_Byte untouched.
        if (num == -1)
        {
            return false;
        }
        *_Byte = (sbyte)num;
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WriteByteToFile(sbyte _Byte, _iobuf* _File)
    {
        // The sbyte is widened to int and fputc writes it as an unsigned char. Writing −56 stores
        // the byte 200 and returns 200, so only an EOF return gives false.
        return fputc(_Byte, _File) != -1;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool UngetByteFromFile(sbyte* _Byte, _iobuf* _File)
    {
        // The cast to byte comes before widening to int. Without it, the sbyte −1 would become the
        // int −1, which ungetc treats as EOF and rejects; with it, the value passed is 255.
        return ungetc((byte)(*_Byte), _File) != -1;
    }

    /// <summary>
    /// Reads the first field of the object as an sbyte pointer.
    /// </summary>
    internal static unsafe sbyte* GetCilBuffer(std.cil* self)
    {
        return *(sbyte**)self;
    }

    internal static unsafe std.cil* GetFvCil(std.fv* self)
    {
        return *(std.cil**)self;
    }

    internal static unsafe sbyte* PassThroughSbytePtr(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.fv* PassThroughFv(std.fv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.uh* PassThroughUh(std.uh* _Val)
    {
        return _Val;
    }

    internal static unsafe std.bvd* PassThroughBvd(std.bvd* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns the held facet pointer and zeroes the field, so the holder no longer refers to it.
    /// </summary>
    internal static unsafe std._Facet_base* TakeFacetBase(std.acu* self)
    {
        std._Facet_base* result = *(std._Facet_base**)self;
        *(long*)self = 0L;
        return result;
    }

    internal static unsafe void NoOpCilRange(std.cil* self, sbyte* _First, sbyte* _Last)
    {
    }

    internal static unsafe void NoOpCilRangeCopy(std.cil* self, sbyte* _First, sbyte* _Last)
    {
    }

    internal static unsafe std.cil* GetCilFromXt(std.xt* self)
    {
        return *(std.cil**)self;
    }

    internal static unsafe std.adl* CastAdkToAdl(std.adk* self)
    {
        return (std.adl*)self;
    }

    internal static unsafe std.up* CastCilToUp(std.cil* self)
    {
        return (std.up*)self;
    }

    internal static unsafe std.up* CastCiwToUp(std.ciw* self)
    {
        return (std.up*)self;
    }

    /// <summary>
    /// Overwrites the field without reading the old pointer, so any earlier value is dropped from
    /// the holder.
    /// </summary>
    internal static unsafe std.acu* AssignFacetBase(std.acu* self, std._Facet_base* _Ptr)
    {
        *(std._Facet_base**)self = _Ptr;
        return self;
    }

    internal static unsafe std.cil* PassThroughCil(std.cil* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Forwards to rdr.
    /// </summary>
    internal static unsafe void DestroyCil(std.cil* _Obj)
    {
        rdr(_Obj);
    }

    /// <summary>
    /// Returns the old facet pointer and copies the new one in; *_New_val is not cleared.
    /// </summary>
    internal static unsafe std._Facet_base* ExchangeFacetBase(std._Facet_base** _Val, std._Facet_base** _New_val)
    {
        std._Facet_base* result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    internal static unsafe void NoOpSbyteRange(sbyte* _First, sbyte* _Last, std.up* _Al)
    {
    }

    /// <summary>
    /// Runs rdr, then calls delete with 24 only when bit 0 of flags is set. The pointer is returned
    /// in either case.
    /// </summary>
    internal static unsafe void* DeleteCil(std.cil* self, uint flags)
    {
        rdr(self);
        if ((flags & 1) != 0)
        {
            delete(self, 24uL);
        }
        return self;
    }

    /// <summary>
    /// Returns long.MaxValue, which is 2^63 − 1, as a ulong; self is not read.
    /// </summary>
    internal static unsafe ulong GetCilMaxSize(std.cil* self)
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Makes the same rdr call as DestroyCil.
    /// </summary>
    internal static unsafe void ClearCil(std.cil* self)
    {
        rdr(self);
    }

    internal static unsafe std.up* CastCilToUpB(std.cil* self)
    {
        return (std.up*)self;
    }

    internal static unsafe std.up* CastCiwToUpB(std.ciw* self)
    {
        return (std.up*)self;
    }

    /// <summary>
    /// Copies the facet pointer value from source into self; source keeps its value.
    /// </summary>
    internal static unsafe std.adk* InitAdkFromFacet(std.adk* self, std._Zero_then_variadic_args_t tag, std._Facet_base** source)
    {
        *(long*)self = *(long*)source;
        return self;
    }

    /// <summary>
    /// Dereferences the iterator slot to give the sbyte pointer it holds.
    /// </summary>
    internal static unsafe sbyte* GetSbyteAt(sbyte** _It)
    {
        return *_It;
    }

    internal static unsafe std._Facet_base** PassThroughFacetPtr(std._Facet_base** _Arg)
    {
        return _Arg;
    }
}
