/*
 * Runs operations over a three-way tagged value whose alternatives are numbered 0 for JmStorage, 1
 * for JcElement and 2 for AhpStorage, alongside small raw-pointer helpers for parameters, ranges,
 * allocators and iterators. The move-into routines read a destination pointer from the first slot
 * of the visitor. They hand that destination and the source storage to ywh, yuy or ywq, chosen by
 * index or by overload. The get routines return the storage pointer only when the index or operand
 * type matches the visitor's type, and null otherwise. InitializeVisitor fills a visitor's first
 * slot, ConstructInto reports the index it built, and the extern declarations reach native
 * routines that tear down and assign parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Cdecl import that DestroyObject calls with a Parameter pointer. SetLastError lets the native
    /// error code be read afterwards through Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void DestroyParameter(almevik.Parameter* parameter);


    /// <summary>
    /// Takes the target first and the source second, the order ConstructObject passes them in. It
    /// returns a Parameter pointer, which that caller discards.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern almevik.Parameter* AssignParameter(almevik.Parameter* target, almevik.Parameter* source);


    /// <summary>
    /// Unlike the two imports above, this one carries no DllImport attribute and takes a pointer
    /// together with a size.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    unsafe internal static extern void delete(void* pointer, ulong size);


    /// <summary>
    /// Returns its argument unchanged. The Forward, AddressOf and BoostAddressOf overloads in this
    /// class keep pointer identity the same way, so chaining them never copies the pointee.
    /// </summary>
    unsafe internal static std.JcElement* Forward(std.JcElement* value)
    {
        return value;
    }


    unsafe internal static std.JmStorage* Forward(std.JmStorage* value)
    {
        return value;
    }


    unsafe internal static std.AhpStorage* Forward(std.AhpStorage* value)
    {
        return value;
    }


    /// <summary>
    /// Chooses the alternative from logical_which and does not read internal_which. The visitor's
    /// first pointer-sized slot is taken as the destination and cast to the same type as storage.
    /// For index 1, for example, yuy receives a JcElement destination and the JcElement at storage.
    /// Nothing checks that the destination slot and the storage really hold that type, so callers
    /// must keep them in step.
    /// </summary>
    unsafe internal static void VisitMoveInto(int internal_which, int logical_which, boost.detail.variant.move_into* visitor, void* storage)
    {
        switch (logical_which)
        {
            case 0:
                ywh((std.JmStorage*)*(void**)visitor, (std.JmStorage*)storage);
                break;
            case 1:
                yuy((std.JcElement*)*(void**)visitor, (std.JcElement*)storage);
                break;
            case 2:
                ywq((std.AhpStorage*)*(void**)visitor, (std.AhpStorage*)storage);
                break;
            // An index other than 0, 1 or 2 reaches none of ywh, yuy or ywq. For a value from 3 to
            // 19, the loop calls NoOperation once per step up to 19, so 17 gives three calls. Any
            // other value gives no calls.
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    NoOperation();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                NoOperation();
                break;
        }
    }


    unsafe internal static std.ThreadHolder* AddressOf(std.ThreadHolder* value)
    {
        return value;
    }


    /// <summary>
    /// Uses the same index-to-routine mapping as VisitMoveInto. The step, no_backup_flag, first and
    /// last arguments only pick this overload and are never read.
    /// </summary>
    unsafe internal static void VisitMoveIntoImpl(int internal_which, int logical_which, boost.detail.variant.move_into* visitor, void* storage, boost.mpl.hx step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.agi* first, boost.detail.variant.ahj* last)
    {
        switch (logical_which)
        {
            case 0:
                ywh((std.JmStorage*)*(void**)visitor, (std.JmStorage*)storage);
                break;
            case 1:
                yuy((std.JcElement*)*(void**)visitor, (std.JcElement*)storage);
                break;
            case 2:
                ywq((std.AhpStorage*)*(void**)visitor, (std.AhpStorage*)storage);
                break;
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    NoOperation();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                NoOperation();
                break;
        }
    }


    unsafe internal static std.AhtBlock* AddressOf(std.AhtBlock* value)
    {
        return value;
    }


    unsafe internal static boost.IcBuffer* BoostAddressOf(boost.IcBuffer* o)
    {
        return o;
    }


    /// <summary>
    /// The static type of t picks the overload, and t's value is never read. This form moves
    /// storage into the visitor's destination through ywh, whatever internal_which, fallback and
    /// order hold.
    /// </summary>
    unsafe internal static void InvokeMoveInto(int internal_which, boost.detail.variant.move_into* visitor, void* storage, std.JmStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        ywh((std.JmStorage*)*(void**)visitor, (std.JmStorage*)storage);
    }


    /// <summary>
    /// JcElement form; it routes through yuy with the same first-slot destination.
    /// </summary>
    unsafe internal static void InvokeMoveInto(int internal_which, boost.detail.variant.move_into* visitor, void* storage, std.JcElement* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        yuy((std.JcElement*)*(void**)visitor, (std.JcElement*)storage);
    }


    /// <summary>
    /// AhpStorage form; it routes through ywq with the same first-slot destination.
    /// </summary>
    unsafe internal static void InvokeMoveInto(int internal_which, boost.detail.variant.move_into* visitor, void* storage, std.AhpStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        ywq((std.AhpStorage*)*(void**)visitor, (std.AhpStorage*)storage);
    }


    /// <summary>
    /// The apply_visitor_unrolled form matches no alternative and calls none of ywh, yuy or ywq.
    /// </summary>
    unsafe internal static void InvokeMoveInto(int internal_which, boost.detail.variant.move_into* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        NoOperation();
    }


    /// <summary>
    /// Unlike the hx-stepped overload above, which switches on logical_which, this
    /// MplDispatchTag-stepped overload reaches no alternative for any index.
    /// </summary>
    unsafe internal static void VisitMoveIntoImpl(int internal_which, int logical_which, boost.detail.variant.move_into* visitor, void* storage, boost.mpl.MplDispatchTag step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.MplAlgorithmOps* first, boost.detail.variant.VariantDispatchTag* last)
    {
        NoOperation();
    }


    /// <summary>
    /// Returns a null type_info pointer for the unrolled case. ForcedReturnTypeInfo returns null as
    /// well, and its result is discarded here.
    /// </summary>
    unsafe internal static type_info* InvokeTypeVisitor(int internal_which, boost.detail.variant.bcu* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        ForcedReturnTypeInfo();
        return null;
    }


    /// <summary>
    /// Gives null for every index without looking at logical_which.
    /// </summary>
    unsafe internal static type_info* VisitTypeImpl(int internal_which, int logical_which, boost.detail.variant.bcu* visitor, void* storage, boost.mpl.MplDispatchTag step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.MplAlgorithmOps* first, boost.detail.variant.VariantDispatchTag* last)
    {
        ForcedReturnTypeInfo();
        return null;
    }


    /// <summary>
    /// Routes like the matching InvokeMoveInto overload but is chosen with an MplDispatchTag
    /// instead of fallback and order. The tag is not read.
    /// </summary>
    unsafe internal static void InvokeMoveIntoTagged(int internal_which, boost.detail.variant.move_into* visitor, void* storage, std.JmStorage* t, boost.mpl.MplDispatchTag tag)
    {
        ywh((std.JmStorage*)*(void**)visitor, (std.JmStorage*)storage);
    }


    unsafe internal static void InvokeMoveIntoTagged(int internal_which, boost.detail.variant.move_into* visitor, void* storage, std.JcElement* t, boost.mpl.MplDispatchTag tag)
    {
        yuy((std.JcElement*)*(void**)visitor, (std.JcElement*)storage);
    }


    unsafe internal static void InvokeMoveIntoTagged(int internal_which, boost.detail.variant.move_into* visitor, void* storage, std.AhpStorage* t, boost.mpl.MplDispatchTag tag)
    {
        ywq((std.AhpStorage*)*(void**)visitor, (std.AhpStorage*)storage);
    }


    /// <summary>
    /// Writes visitor into the first pointer-sized slot of self and returns self so calls can
    /// chain. A bdi built this way holds a bdh, and the VisitGet overloads for bdi select index 2.
    /// ApplyMoveInto relies on the same first-slot convention when it reads self.
    /// </summary>
    unsafe internal static boost.detail.variant.bdi* InitializeVisitor(boost.detail.variant.bdi* self, boost.detail.variant.bdh* visitor)
    {
        *(boost.detail.variant.bdh**)self = visitor;
        return self;
    }


    /// <summary>
    /// A bdj holds a bdg in its first slot and pairs with index 0, the JmStorage alternative.
    /// </summary>
    unsafe internal static boost.detail.variant.bdj* InitializeVisitor(boost.detail.variant.bdj* self, boost.detail.variant.bdg* visitor)
    {
        *(boost.detail.variant.bdg**)self = visitor;
        return self;
    }


    /// <summary>
    /// A bdk holds a bdf in its first slot and pairs with index 1, the JcElement alternative.
    /// </summary>
    unsafe internal static boost.detail.variant.bdk* InitializeVisitor(boost.detail.variant.bdk* self, boost.detail.variant.bdf* visitor)
    {
        *(boost.detail.variant.bdf**)self = visitor;
        return self;
    }


    /// <summary>
    /// Returns null and does nothing else. Branches that have no type to report end with a call to
    /// it.
    /// </summary>
    unsafe internal static type_info* ForcedReturnTypeInfo()
    {
        return null;
    }


    /// <summary>
    /// Reads the destination from the first slot of self and passes it, with operand, to ywh; order
    /// is ignored. This is the direct form of what VisitMoveInto does after it switches on the
    /// index.
    /// </summary>
    unsafe internal static void ApplyMoveInto(boost.detail.variant.move_into* self, std.JmStorage* operand, int order)
    {
        ywh((std.JmStorage*)*(void**)self, operand);
    }


    unsafe internal static void ApplyMoveInto(boost.detail.variant.move_into* self, std.JcElement* operand, int order)
    {
        yuy((std.JcElement*)*(void**)self, operand);
    }


    unsafe internal static void ApplyMoveInto(boost.detail.variant.move_into* self, std.AhpStorage* operand, int order)
    {
        ywq((std.AhpStorage*)*(void**)self, operand);
    }


    /// <summary>
    /// Returns storage as a JcElement pointer only for index 1, and null for 0 and 2. A null result
    /// therefore means another alternative is held: logical_which 1 returns storage itself, while 2
    /// returns null. Neither visitor nor internal_which is read.
    /// </summary>
    unsafe internal static std.JcElement* VisitGet(int internal_which, int logical_which, boost.detail.variant.bdk* visitor, void* storage)
    {
        switch (logical_which)
        {
            case 0:
                return null;
            case 1:
                return (std.JcElement*)storage;
            case 2:
                return null;
            // Indices outside 0 to 2 also end in null. ForcedReturnJc returns null, and its
            // results here are discarded.
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    ForcedReturnJc();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                ForcedReturnJc();
                return null;
        }
    }


    /// <summary>
    /// The bdj form matches index 0 only: logical_which 0 returns storage as a JmStorage pointer,
    /// and 1 or 2 return null.
    /// </summary>
    unsafe internal static std.JmStorage* VisitGet(int internal_which, int logical_which, boost.detail.variant.bdj* visitor, void* storage)
    {
        switch (logical_which)
        {
            case 0:
                return (std.JmStorage*)storage;
            case 1:
                return null;
            case 2:
                return null;
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    ForcedReturnJm();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                ForcedReturnJm();
                return null;
        }
    }


    /// <summary>
    /// The bdi form matches index 2 only, returning storage as an AhpStorage pointer. Indices 0 and
    /// 1 give null.
    /// </summary>
    unsafe internal static std.AhpStorage* VisitGet(int internal_which, int logical_which, boost.detail.variant.bdi* visitor, void* storage)
    {
        switch (logical_which)
        {
            case 0:
                return null;
            case 1:
                return null;
            case 2:
                return (std.AhpStorage*)storage;
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    ForcedReturnAhp();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                ForcedReturnAhp();
                return null;
        }
    }


    /// <summary>
    /// Applies the same index test as VisitGet for a bdk visitor. The trailing step, flag and range
    /// arguments only pick the overload.
    /// </summary>
    unsafe internal static std.JcElement* VisitGetImpl(int internal_which, int logical_which, boost.detail.variant.bdk* visitor, void* storage, boost.mpl.hx step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.agi* first, boost.detail.variant.ahj* last)
    {
        switch (logical_which)
        {
            case 0:
                return null;
            case 1:
                return (std.JcElement*)storage;
            case 2:
                return null;
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    ForcedReturnJc();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                ForcedReturnJc();
                return null;
        }
    }


    /// <summary>
    /// Same index test as VisitGet for a bdj visitor: only index 0 returns storage.
    /// </summary>
    unsafe internal static std.JmStorage* VisitGetImpl(int internal_which, int logical_which, boost.detail.variant.bdj* visitor, void* storage, boost.mpl.hx step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.agi* first, boost.detail.variant.ahj* last)
    {
        switch (logical_which)
        {
            case 0:
                return (std.JmStorage*)storage;
            case 1:
                return null;
            case 2:
                return null;
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    ForcedReturnJm();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                ForcedReturnJm();
                return null;
        }
    }


    /// <summary>
    /// Same index test as VisitGet for a bdi visitor: only index 2 returns storage.
    /// </summary>
    unsafe internal static std.AhpStorage* VisitGetImpl(int internal_which, int logical_which, boost.detail.variant.bdi* visitor, void* storage, boost.mpl.hx step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.agi* first, boost.detail.variant.ahj* last)
    {
        switch (logical_which)
        {
            case 0:
                return null;
            case 1:
                return null;
            case 2:
                return (std.AhpStorage*)storage;
            default:
                for (int i = logical_which; i >= 3 && i < 20; i++)
                    ForcedReturnAhp();
                boost.mpl.MplDispatchTag tag = *(boost.mpl.MplDispatchTag*)dne;
                ForcedReturnAhp();
                return null;
        }
    }


    /// <summary>
    /// The result depends only on the overload that t selects. For a bdk visitor, only the
    /// JcElement form returns storage; this JmStorage form and the AhpStorage form return null.
    /// </summary>
    unsafe internal static std.JcElement* InvokeGet(int internal_which, boost.detail.variant.bdk* visitor, void* storage, std.JmStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return null;
    }


    unsafe internal static std.JcElement* InvokeGet(int internal_which, boost.detail.variant.bdk* visitor, void* storage, std.JcElement* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return (std.JcElement*)storage;
    }


    unsafe internal static std.JcElement* InvokeGet(int internal_which, boost.detail.variant.bdk* visitor, void* storage, std.AhpStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return null;
    }


    /// <summary>
    /// The unrolled form matches no alternative and returns null.
    /// </summary>
    unsafe internal static std.JcElement* InvokeGet(int internal_which, boost.detail.variant.bdk* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        ForcedReturnJc();
        return null;
    }


    /// <summary>
    /// Unlike the hx-stepped overload, this one returns null for every index, index 1 included.
    /// </summary>
    unsafe internal static std.JcElement* VisitGetImpl(int internal_which, int logical_which, boost.detail.variant.bdk* visitor, void* storage, boost.mpl.MplDispatchTag step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.MplAlgorithmOps* first, boost.detail.variant.VariantDispatchTag* last)
    {
        ForcedReturnJc();
        return null;
    }


    /// <summary>
    /// For a bdj visitor, only this JmStorage form returns storage; the other operand types give
    /// null.
    /// </summary>
    unsafe internal static std.JmStorage* InvokeGet(int internal_which, boost.detail.variant.bdj* visitor, void* storage, std.JmStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return (std.JmStorage*)storage;
    }


    unsafe internal static std.JmStorage* InvokeGet(int internal_which, boost.detail.variant.bdj* visitor, void* storage, std.JcElement* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return null;
    }


    unsafe internal static std.JmStorage* InvokeGet(int internal_which, boost.detail.variant.bdj* visitor, void* storage, std.AhpStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return null;
    }


    unsafe internal static std.JmStorage* InvokeGet(int internal_which, boost.detail.variant.bdj* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        ForcedReturnJm();
        return null;
    }


    unsafe internal static std.JmStorage* VisitGetImpl(int internal_which, int logical_which, boost.detail.variant.bdj* visitor, void* storage, boost.mpl.MplDispatchTag step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.MplAlgorithmOps* first, boost.detail.variant.VariantDispatchTag* last)
    {
        ForcedReturnJm();
        return null;
    }


    /// <summary>
    /// For a bdi visitor, only the AhpStorage form further down returns storage, so this JmStorage
    /// form returns null.
    /// </summary>
    unsafe internal static std.AhpStorage* InvokeGet(int internal_which, boost.detail.variant.bdi* visitor, void* storage, std.JmStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* InvokeGet(int internal_which, boost.detail.variant.bdi* visitor, void* storage, std.JcElement* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* InvokeGet(int internal_which, boost.detail.variant.bdi* visitor, void* storage, std.AhpStorage* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        return (std.AhpStorage*)storage;
    }


    unsafe internal static std.AhpStorage* InvokeGet(int internal_which, boost.detail.variant.bdi* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* t, boost.IcBuffer.has_fallback_type_ fallback, int order)
    {
        ForcedReturnAhp();
        return null;
    }


    unsafe internal static std.AhpStorage* VisitGetImpl(int internal_which, int logical_which, boost.detail.variant.bdi* visitor, void* storage, boost.mpl.MplDispatchTag step, boost.IcBuffer.has_fallback_type_ no_backup_flag, boost.mpl.MplAlgorithmOps* first, boost.detail.variant.VariantDispatchTag* last)
    {
        ForcedReturnAhp();
        return null;
    }


    /// <summary>
    /// Tagged counterparts of InvokeGet, giving the same result for each t type. The tag argument
    /// is not read.
    /// </summary>
    unsafe internal static std.JcElement* InvokeGetTagged(int internal_which, boost.detail.variant.bdk* visitor, void* storage, std.JmStorage* t, boost.mpl.MplDispatchTag tag)
    {
        return null;
    }


    unsafe internal static std.JcElement* InvokeGetTagged(int internal_which, boost.detail.variant.bdk* visitor, void* storage, std.JcElement* t, boost.mpl.MplDispatchTag tag)
    {
        return (std.JcElement*)storage;
    }


    unsafe internal static std.JcElement* InvokeGetTagged(int internal_which, boost.detail.variant.bdk* visitor, void* storage, std.AhpStorage* t, boost.mpl.MplDispatchTag tag)
    {
        return null;
    }


    /// <summary>
    /// Returns null with no other effect. It is called to end unmatched get branches;
    /// ForcedReturnJm and ForcedReturnAhp do the same for their types.
    /// </summary>
    unsafe internal static std.JcElement* ForcedReturnJc()
    {
        return null;
    }


    unsafe internal static std.JmStorage* InvokeGetTagged(int internal_which, boost.detail.variant.bdj* visitor, void* storage, std.JmStorage* t, boost.mpl.MplDispatchTag tag)
    {
        return (std.JmStorage*)storage;
    }


    unsafe internal static std.JmStorage* InvokeGetTagged(int internal_which, boost.detail.variant.bdj* visitor, void* storage, std.JcElement* t, boost.mpl.MplDispatchTag tag)
    {
        return null;
    }


    unsafe internal static std.JmStorage* InvokeGetTagged(int internal_which, boost.detail.variant.bdj* visitor, void* storage, std.AhpStorage* t, boost.mpl.MplDispatchTag tag)
    {
        return null;
    }


    unsafe internal static std.JmStorage* ForcedReturnJm()
    {
        return null;
    }


    unsafe internal static std.AhpStorage* InvokeGetTagged(int internal_which, boost.detail.variant.bdi* visitor, void* storage, std.JmStorage* t, boost.mpl.MplDispatchTag tag)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* InvokeGetTagged(int internal_which, boost.detail.variant.bdi* visitor, void* storage, std.JcElement* t, boost.mpl.MplDispatchTag tag)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* InvokeGetTagged(int internal_which, boost.detail.variant.bdi* visitor, void* storage, std.AhpStorage* t, boost.mpl.MplDispatchTag tag)
    {
        return (std.AhpStorage*)storage;
    }


    unsafe internal static std.AhpStorage* ForcedReturnAhp()
    {
        return null;
    }


    /// <summary>
    /// Acts as a type test by overload. A bdk visitor yields the operand only when that operand is
    /// a JcElement, so this JmStorage form returns null. order is ignored.
    /// </summary>
    unsafe internal static std.JcElement* ApplyGetVisitor(boost.detail.variant.bdk* self, std.JmStorage* operand, int order)
    {
        return null;
    }


    unsafe internal static std.JcElement* ApplyGetVisitor(boost.detail.variant.bdk* self, std.JcElement* operand, int order)
    {
        return operand;
    }


    unsafe internal static std.JcElement* ApplyGetVisitor(boost.detail.variant.bdk* self, std.AhpStorage* operand, int order)
    {
        return null;
    }


    /// <summary>
    /// A bdj visitor yields the operand only for JmStorage, matching index 0 in VisitGet.
    /// </summary>
    unsafe internal static std.JmStorage* ApplyGetVisitor(boost.detail.variant.bdj* self, std.JmStorage* operand, int order)
    {
        return operand;
    }


    unsafe internal static std.JmStorage* ApplyGetVisitor(boost.detail.variant.bdj* self, std.JcElement* operand, int order)
    {
        return null;
    }


    unsafe internal static std.JmStorage* ApplyGetVisitor(boost.detail.variant.bdj* self, std.AhpStorage* operand, int order)
    {
        return null;
    }


    /// <summary>
    /// A bdi visitor yields the operand only for AhpStorage, matching index 2 in VisitGet.
    /// </summary>
    unsafe internal static std.AhpStorage* ApplyGetVisitor(boost.detail.variant.bdi* self, std.JmStorage* operand, int order)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* ApplyGetVisitor(boost.detail.variant.bdi* self, std.JcElement* operand, int order)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* ApplyGetVisitor(boost.detail.variant.bdi* self, std.AhpStorage* operand, int order)
    {
        return operand;
    }


    /// <summary>
    /// bdh pairs with AhpStorage, the same pairing as a bdi holding a bdh through InitializeVisitor
    /// and the bdi overloads selecting index 2. Other operand types given to a bdh yield null.
    /// </summary>
    unsafe internal static std.AhpStorage* GetVisitorInvoke(boost.detail.variant.bdh* self, std.AhpStorage* operand)
    {
        return operand;
    }


    /// <summary>
    /// bdg pairs with JmStorage, as held inside a bdj.
    /// </summary>
    unsafe internal static std.JmStorage* GetVisitorInvoke(boost.detail.variant.bdg* self, std.JmStorage* operand)
    {
        return operand;
    }


    /// <summary>
    /// bdf pairs with JcElement, as held inside a bdk.
    /// </summary>
    unsafe internal static std.JcElement* GetVisitorInvoke(boost.detail.variant.bdf* self, std.JcElement* operand)
    {
        return operand;
    }


    /// <summary>
    /// Mismatched pairings from here on return null and ignore self.
    /// </summary>
    unsafe internal static std.JcElement* GetVisitorInvoke(boost.detail.variant.bdf* self, std.JmStorage* operand)
    {
        return null;
    }


    unsafe internal static std.JcElement* GetVisitorInvoke(boost.detail.variant.bdf* self, std.AhpStorage* operand)
    {
        return null;
    }


    unsafe internal static std.JmStorage* GetVisitorInvoke(boost.detail.variant.bdg* self, std.JcElement* operand)
    {
        return null;
    }


    unsafe internal static std.JmStorage* GetVisitorInvoke(boost.detail.variant.bdg* self, std.AhpStorage* operand)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* GetVisitorInvoke(boost.detail.variant.bdh* self, std.JmStorage* operand)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* GetVisitorInvoke(boost.detail.variant.bdh* self, std.JcElement* operand)
    {
        return null;
    }


    unsafe internal static std.AhpStorage* BoostAddressOf(std.AhpStorage* o)
    {
        return o;
    }


    unsafe internal static std.JmStorage* BoostAddressOf(std.JmStorage* o)
    {
        return o;
    }


    unsafe internal static std.JcElement* BoostAddressOf(std.JcElement* o)
    {
        return o;
    }


    /// <summary>
    /// Returns _Where unchanged and ignores size and the placement tag. No memory is obtained here,
    /// so the caller must supply a block big enough for whatever is built there.
    /// </summary>
    unsafe internal static void* PlacementNew(ulong size, void* _Where, af.__clr_placement_new_t placement)
    {
        return _Where;
    }


    /// <summary>
    /// Releases nothing; the block at where stays with whoever handed it to PlacementNew.
    /// </summary>
    unsafe internal static void delete(void* pointer, void* where, af.__clr_placement_new_t placement)
    {
    }


    /// <summary>
    /// Sorts optional data by its runtime type, and the first match wins. A null argument fails
    /// every "is" test and falls through to the last line. Only an exact List&lt;float&gt;, a
    /// string, the listed tuple list type or a float is recognised; other types, such as
    /// List&lt;double&gt; or a double, are not.
    /// </summary>
    internal static CyraTo.OptionalDataEnum GetOptionalDataType(object data)
    {
        // The four tested types are unrelated, so an object can match at most one test and the
        // order of the checks does not change the result.
        if (data is List<float>)
            return CyraTo.OptionalDataEnum.ArrayReal;
        if (data is string)
            return CyraTo.OptionalDataEnum.String;
        // Generic arguments must match exactly, so a list whose dictionaries hold double values
        // returns None.
        if (data is List<Tuple<string, Dictionary<string, float>>>)
            return CyraTo.OptionalDataEnum.ArrayParameter;
        // A boxed float takes the Real branch. A boxed int does not match the pattern even though
        // it converts to float, and yields None.
        return data is float ? CyraTo.OptionalDataEnum.Real : CyraTo.OptionalDataEnum.None;
    }


    /// <summary>
    /// Returns the pointer stored in the first slot of self; no Parameter is copied.
    /// </summary>
    unsafe internal static almevik.Parameter* GetParameter(std.gl* self)
    {
        return *(almevik.Parameter**)self;
    }


    unsafe internal static void DestroyRange(std.AhpStorage* allocator, std.AhuBuffer* _First, std.AhuBuffer* _Last)
    {
    }


    /// <summary>
    /// Hands the range and destination to ori with the allocator reinterpreted as an AhtBlock
    /// pointer. The AhpStorage must therefore be readable through that layout.
    /// </summary>
    unsafe internal static void MoveRange(std.AhpStorage* allocator, std.AhuBuffer* _First, std.AhuBuffer* _Last, std.AhuBuffer* _Dest)
    {
        ori(_First, _Last, _Dest, (std.AhtBlock*)allocator);
    }


    /// <summary>
    /// Forwards to qfj in the same way and returns whatever pointer qfj gives back.
    /// </summary>
    unsafe internal static std.AhuBuffer* CopyRange(std.AhpStorage* allocator, std.AhuBuffer* _First, std.AhuBuffer* _Last, std.AhuBuffer* _Dest)
    {
        return qfj(_First, _Last, _Dest, (std.AhtBlock*)allocator);
    }


    /// <summary>
    /// Returns a fixed bound without reading allocator. The AhpStorage and AhtBlock overloads share
    /// one value, and the IgHandle and WdBase overloads share another.
    /// </summary>
    unsafe internal static ulong MaxSize(std.AhpStorage* allocator)
    {
        return 384307168202282325ul;
    }


    /// <summary>
    /// Hands back the same allocator pointer rather than producing a new one.
    /// </summary>
    unsafe internal static std.AhtBlock* SelectAllocator(std.AhtBlock* allocator)
    {
        return allocator;
    }


    /// <summary>
    /// Behaves like the MoveRange above; the extra tag only selects this overload and is not read.
    /// </summary>
    unsafe internal static void MoveRange(std.AhpStorage* allocator, std.AhuBuffer* _First, std.AhuBuffer* _Last, std.AhuBuffer* _Dest, std.gp tag)
    {
        ori(_First, _Last, _Dest, (std.AhtBlock*)allocator);
    }


    unsafe internal static ulong MaxSize(std.AhtBlock* allocator)
    {
        return 384307168202282325ul;
    }


    unsafe internal static sbyte** AddressOf(sbyte** _Arg)
    {
        return _Arg;
    }


    unsafe internal static std.bcs* AddressOf(std.bcs* _Arg)
    {
        return _Arg;
    }


    unsafe internal static std.lk* AddressOf(std.lk* _Arg)
    {
        return _Arg;
    }


    unsafe internal static std._Zero_then_variadic_args_t* AddressOf(std._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }


    unsafe internal static std.we* AddressOf(std.we* _Arg)
    {
        return _Arg;
    }


    /// <summary>
    /// Stores node in the iterator's first slot and returns self. container is not recorded by this
    /// method.
    /// </summary>
    unsafe internal static std.bcy* InitializeIterator(std.bcy* self, std.UwHandle* node, std.UxHandle* container)
    {
        *(std.UwHandle**)self = node;
        return self;
    }


    unsafe internal static std.bcz* InitializeIterator(std.bcz* self, std.UwHandle* node, std.UxHandle* container)
    {
        *(std.UwHandle**)self = node;
        return self;
    }


    /// <summary>
    /// Builds operand into dest through ywq and returns 2, the index that the get and move-into
    /// switches use for AhpStorage, so the caller can keep it as the held index. The JcElement form
    /// returns 1 and the JmStorage form returns 0.
    /// </summary>
    unsafe internal static int ConstructInto(void* dest, std.AhpStorage* operand)
    {
        ywq((std.AhpStorage*)dest, operand);
        return 2;
    }


    unsafe internal static int ConstructInto(void* dest, std.JcElement* operand)
    {
        yuy((std.JcElement*)dest, operand);
        return 1;
    }


    unsafe internal static int ConstructInto(void* dest, std.JmStorage* operand)
    {
        ywh((std.JmStorage*)dest, operand);
        return 0;
    }


    unsafe internal static std.WdBase* SelectAllocator(std.WdBase* allocator)
    {
        return allocator;
    }


    unsafe internal static std.AhuBuffer* AddressOf(std.AhuBuffer* _Arg)
    {
        return _Arg;
    }


    /// <summary>
    /// Reinterprets block as an aid pointer and passes it to osg.
    /// </summary>
    unsafe internal static void ReleaseBlock(std.bdc* block)
    {
        osg((std.aid*)block);
    }


    unsafe internal static ulong MaxSize(std.IgHandle* allocator)
    {
        return 256204778801521550ul;
    }


    unsafe internal static ulong MaxSize(std.WdBase* allocator)
    {
        return 256204778801521550ul;
    }


    /// <summary>
    /// Only reinterprets the pointer, so a JcElement must sit at the very start of the LpValue for
    /// the result to be usable.
    /// </summary>
    unsafe internal static std.JcElement* GetValue(std.LpValue* _Val)
    {
        return (std.JcElement*)_Val;
    }


    unsafe internal static std.bcy* AddressOf(std.bcy* _Arg)
    {
        return _Arg;
    }


    unsafe internal static bool* AddressOf(bool* _Arg)
    {
        return _Arg;
    }


    unsafe internal static std.AhuBuffer* Forward(std.AhuBuffer* _Arg)
    {
        return _Arg;
    }


    /// <summary>
    /// Passes the target and value to ywr; allocator is not read.
    /// </summary>
    unsafe internal static void Construct(std.AhtBlock* allocator, std.AhuBuffer* _Ptr, std.AhuBuffer* value)
    {
        ywr(_Ptr, value);
    }


    /// <summary>
    /// Returns true exactly when qed's result is negative: a result of -1 gives true and 0 gives
    /// false, so equal elements are not less than each other. comparer is not read. The return
    /// attribute marshals the bool as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool LessThan(std.we* comparer, std.JcElement* _Left, std.JcElement* _Right)
    {
        return qed(_Left, _Right) < 0;
    }


    unsafe internal static std.UwHandle** AddressOf(std.UwHandle** _Arg)
    {
        return _Arg;
    }


    /// <summary>
    /// Gives the same result as the comparer overload above, without the unused comparer argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool LessThan(std.JcElement* _Left, std.JcElement* _Right)
    {
        return qed(_Left, _Right) < 0;
    }


    /// <summary>
    /// Same placement behaviour as the af overload: it returns _Where and allocates nothing.
    /// </summary>
    unsafe internal static void* PlacementNew(ulong size, void* _Where, an.__clr_placement_new_t placement)
    {
        return _Where;
    }


    unsafe internal static void delete(void* pointer, void* where, an.__clr_placement_new_t placement)
    {
    }


    /// <summary>
    /// Reads the Parameter pointer from the first slot of self, as the std.gl overload does.
    /// </summary>
    unsafe internal static almevik.Parameter* GetParameter(std.xu* self)
    {
        return *(almevik.Parameter**)self;
    }


    unsafe internal static std.gj* AddressOf(std.gj* _Arg)
    {
        return _Arg;
    }


    unsafe internal static almevik.Parameter* Forward(almevik.Parameter* _Val)
    {
        return _Val;
    }


    /// <summary>
    /// Calls native DestroyParameter on _Obj; this method frees no memory itself.
    /// </summary>
    unsafe internal static void DestroyObject(almevik.Parameter* _Obj)
    {
        DestroyParameter(_Obj);
    }


    /// <summary>
    /// Copies value into _Obj through native AssignParameter, passing the target first, and drops
    /// the pointer it returns.
    /// </summary>
    unsafe internal static void ConstructObject(almevik.Parameter* _Obj, almevik.Parameter* value)
    {
        AssignParameter(_Obj, value);
    }


    /// <summary>
    /// Same placement behaviour again, selected by the ay tag type; the matching delete below
    /// releases nothing.
    /// </summary>
    unsafe internal static void* PlacementNew(ulong size, void* _Where, ay.__clr_placement_new_t placement)
    {
        return _Where;
    }


    unsafe internal static void delete(void* pointer, void* where, ay.__clr_placement_new_t placement)
    {
    }
}
