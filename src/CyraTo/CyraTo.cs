/*
 * Wraps native imaging objects (images, layers, masks, brush and clone-stamp controllers, an image
 * processor) in SafeHandle subclasses, and exposes them through managed classes whose methods pass
 * a handle's native pointer to Module1 functions. Each handle class follows one pattern: a
 * constructor adopts a native box pointer as both pPtr and the SafeHandle value,
 * op_MemberSelection resolves the typed native object from that box on every call, and
 * ReleaseHandle frees the box and drops any GC memory pressure registered through SetGCPressure.
 * Managed wrappers own one or two such handles and release them in Dispose, using nested finally
 * blocks so each handle is disposed even if an earlier step throws. The remaining classes carry
 * settings or offer small helpers for transforms and orientation angles.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32.SafeHandles;

namespace CyraTo
{
/// <summary>
/// Owns one native image box; ownsHandle is true, so the runtime calls ReleaseHandle once when the
/// handle is disposed or finalized.
/// </summary>
public class NativeImageHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	/// <summary>
	/// Typed copy of the box pointer; handle holds the same address, so IsInvalid reflects whether
	/// a box was adopted.
	/// </summary>
	protected unsafe std.LjHandle* pPtr;

	/// <summary>
	/// Bytes currently reported to the GC through AddMemoryPressure; zero means nothing is
	/// registered.
	/// </summary>
	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		// A zero or minus-one handle means no box was adopted, so there is nothing native to free.
		if (!base.IsInvalid)
		{
			// pPtr is null for a handle made without a box, and then the native release is skipped.
			if (pPtr != null)
			{
				Module1.oti(pPtr, 1u);
			}
			// Zeroing after the native release makes the handle read as invalid, so a second call
			// does nothing.
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		// Returning true on every path tells the runtime the release succeeded.
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		// Zeroes the stored value afterwards, so calling this twice removes the pressure only once.
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeImageHandle()
		: base(true)
	{
		// Leaves handle at zero, so an instance made this way starts invalid until a box is
		// supplied.
		pPtr = null;
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	internal unsafe NativeImageHandle(std.LjHandle* box)
		: this()
	{
		pPtr = box;
		// Storing the box address as the SafeHandle value lets the base class track validity and
		// release; a null box leaves the handle at zero and so invalid.
		handle = (IntPtr)box;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		// Removing first means a new value replaces the old one rather than adding to it: calling
		// with 100 and then 50 leaves 50 bytes registered, not 150.
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.Image* op_MemberSelection()
	{
		// The native image is resolved anew from the box on each call, with the pointer cast to
		// the handle type the lookup takes; nothing is cached.
		return Module1.GetImageFromLl((std.LlHandle*)pPtr);
	}
}

public partial class AlmevikImage : IAlmevikImage
{
	/// <summary>
	/// Owned by this wrapper and disposed with it.
	/// </summary>
	private readonly NativeImageHandle _image;

	private TemperatureTintData _imageTemperatureTint;

	private IResultFactory _factory;

	private IConvertImageHelper _helper;

	internal AlmevikImage(NativeImageHandle image, IResultFactory factory, IConvertImageHelper helper)
	{
		_image = image;
		_factory = factory;
		_helper = helper;
	}

	/// <summary>
	/// Gives other code in this assembly the raw native image; it goes through the handle on each
	/// access.
	/// </summary>
	internal unsafe almevik.Image* NativeImage => _image.op_MemberSelection();

	/// <summary>
	/// Only drops managed references; native memory is released through the handle in Dispose.
	/// </summary>
	private void Destructor()
	{
		_factory = null;
		_helper = null;
	}

	public virtual unsafe AlmevikImageLoadStateEnum GetLoadState()
	{
		// The native state value is cast straight to the enum, so the two must share numeric
		// values.
		return (AlmevikImageLoadStateEnum)Module1.uln((almevik.BaseImage*)_image.op_MemberSelection());
	}

	public virtual unsafe int GetWidth()
	{
		return Module1.ulj((almevik.BaseImage*)_image.op_MemberSelection());
	}

	public virtual unsafe int GetHeight()
	{
		return Module1.ulk((almevik.BaseImage*)_image.op_MemberSelection());
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With disposing false nothing runs here; the SafeHandle's own finalizer still frees the
		// native image.
		if (disposing)
		{
			try
			{
				Destructor();
			}
			finally
			{
				// The finally ensures the native handle is disposed even if clearing the
				// references throws.
				_image.Dispose();
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// Finalization is suppressed because everything this class owns has just been released.
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Same lifecycle as NativeImageHandle, applied to a native image layer box.
/// </summary>
public class NativeImageLayerHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	protected unsafe std.LwHandle* pPtr;

	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		if (!base.IsInvalid)
		{
			if (pPtr != null)
			{
				Module1.oth(pPtr, 1u);
			}
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeImageLayerHandle()
		: base(true)
	{
		pPtr = null;
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	internal unsafe NativeImageLayerHandle(std.LwHandle* box)
		: this()
	{
		pPtr = box;
		handle = (IntPtr)box;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.ImageLayer* op_MemberSelection()
	{
		// Resolves the layer from the box on every call, casting the stored pointer to the
		// reference type the lookup takes.
		return Module1.GetImageLayer((std.NativeLayerRef*)pPtr);
	}
}

/// <summary>
/// Pairs a freshly created native layer with a caller-chosen id that exists only on the managed
/// side.
/// </summary>
public class AlmevikImageLayer : IAlmevikBaseLayer, IDisposable
{
	private readonly NativeImageLayerHandle _imageLayer;

	private uint _id;

	public unsafe AlmevikImageLayer(uint id)
	{
		// Each instance creates and owns its own native layer, released when this object is
		// disposed.
		_imageLayer = new NativeImageLayerHandle(AlmevikNative.CreateImageLayer());
		_id = id;
	}

	private void Destructor()
	{
	}

	public virtual uint GetId()
	{
		// Read from the managed field with no native call, so it stays what the constructor
		// received.
		return _id;
	}

	public virtual unsafe void RemoveMask()
	{
		// Base-layer operations take the layer pointer cast to its base type.
		Module1.ugx((almevik.BaseLayer*)_imageLayer.op_MemberSelection());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool IsEnabled()
	{
		return Module1.ugz((almevik.BaseLayer*)_imageLayer.op_MemberSelection());
	}

	public virtual unsafe void SetEnabled([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		Module1.uha((almevik.BaseLayer*)_imageLayer.op_MemberSelection(), flag);
	}

	public virtual unsafe uint GetLevel()
	{
		return (uint)Module1.uhb((almevik.BaseLayer*)_imageLayer.op_MemberSelection());
	}

	public virtual unsafe float GetOpacity()
	{
		return Module1.uhc((almevik.BaseLayer*)_imageLayer.op_MemberSelection());
	}

	public virtual unsafe void SetOpacity(float opacity)
	{
		Module1.uhd((almevik.BaseLayer*)_imageLayer.op_MemberSelection(), opacity);
	}

	public virtual unsafe float GetEffectAmount()
	{
		return Module1.uhg((almevik.BaseLayer*)_imageLayer.op_MemberSelection());
	}

	public virtual unsafe void SetEffectAmount(float amount)
	{
		Module1.uhf((almevik.BaseLayer*)_imageLayer.op_MemberSelection(), amount);
	}

	public virtual unsafe AlmevikBlendMode GetBlendMode()
	{
		return Module1.ugp((almevik.BaseLayer*)_imageLayer.op_MemberSelection());
	}

	public virtual unsafe void SetBlendMode(AlmevikBlendMode blendMode)
	{
		Module1.ugq((almevik.BaseLayer*)_imageLayer.op_MemberSelection(), blendMode);
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Destructor();
			}
			finally
			{
				// The finally ensures the layer handle is released even if Destructor throws.
				_imageLayer.Dispose();
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Mutable field bag for brush radius, opacity and softness; values are passed on as set.
/// </summary>
public class BrushSettingWrapper
{
	public float Radius;
	public float Opacity;
	public float Softness;
}

/// <summary>
/// Mutable field bag for mask density and feather.
/// </summary>
public class MaskSettingWrapper
{
	public float Density;
	public float Feather;
}

/// <summary>
/// Mutable field bag for radial gradient settings.
/// </summary>
public class RadialGradientSettingWrapper
{
	public Point CenterPoint;
	public float RotationRadians;
	public float InnerRadius;
	public float OuterRadius;
	public float AxesAspectRatio;
	public bool DoInvert;
}

/// <summary>
/// Mutable field bag for linear gradient settings.
/// </summary>
public class LinearGradientSettingWrapper
{
	public Point CenterPoint;
	public float RotationRadians;
	public float BlendDistance;
	public bool DoSubtract;
}

/// <summary>
/// Handle for a native brush controller box, with the same release and pressure rules as the other
/// handle classes.
/// </summary>
public class NativeBrushControllerHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	protected unsafe std.NativeBrushControllerBox* pPtr;

	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		if (!base.IsInvalid)
		{
			if (pPtr != null)
			{
				Module1.oyd(pPtr, 1u);
			}
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeBrushControllerHandle()
		: base(true)
	{
		pPtr = null;
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	internal unsafe NativeBrushControllerHandle(std.NativeBrushControllerBox* box)
		: this()
	{
		pPtr = box;
		handle = (IntPtr)box;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.BrushController* op_MemberSelection()
	{
		return Module1.GetBrushController((std.NativeBrushControllerRef*)pPtr);
	}
}

/// <summary>
/// Handle for a native brush setting box, shared in pattern with the other handle classes.
/// </summary>
public class NativeBrushSettingHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	protected unsafe std.NativeBrushSettingBox* pPtr;

	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		if (!base.IsInvalid)
		{
			if (pPtr != null)
			{
				Module1.oyc(pPtr, 1u);
			}
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeBrushSettingHandle()
		: base(true)
	{
		pPtr = null;
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	internal unsafe NativeBrushSettingHandle(std.NativeBrushSettingBox* box)
		: this()
	{
		pPtr = box;
		handle = (IntPtr)box;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.BrushSetting* op_MemberSelection()
	{
		return Module1.GetBrushSetting((std.NativeBrushSettingRef*)pPtr);
	}
}

/// <summary>
/// Owns a native brush controller together with the brush setting it was built on, and maps brush
/// modes between the managed and native enums.
/// </summary>
public class AlmevikBrushController : IDisposable
{
	private readonly NativeBrushControllerHandle _brushController;

	private readonly NativeBrushSettingHandle _brushSetting;

	private ImageOrientationEnum _imageOrientation;

	public unsafe AlmevikBrushController(AlmevikMaskImage mask)
	{
		// The setting must exist first because its native pointer is passed when the controller is
		// created.
		_brushSetting = new NativeBrushSettingHandle(AlmevikNative.CreateBrushSetting());
		// The controller is bound to the given mask's native object; a null mask throws
		// NullReferenceException here, after the setting handle already exists, which is then left
		// to its own finalizer.
		_brushController = new NativeBrushControllerHandle(AlmevikNative.CreateBrushController(mask.NativeMask, _brushSetting.op_MemberSelection()));
	}

	public static BrushModeEnum ToBrushModeEnum(almevik.BrushMode mode)
	{
		// Any native mode other than Brush or Erase maps to EraseDodgeNBurn, so an unexpected
		// value never throws.
		return mode switch
		{
			almevik.BrushMode.Brush => BrushModeEnum.Brush, 
			almevik.BrushMode.Erase => BrushModeEnum.Erase, 
			_ => BrushModeEnum.EraseDodgeNBurn, 
		};
	}

	private void Destructor()
	{
	}

	public unsafe void SetFill()
	{
		Module1.uoi(_brushController.op_MemberSelection());
	}

	public unsafe void Invert()
	{
		Module1.uoj(_brushController.op_MemberSelection());
	}

	public unsafe void Clear()
	{
		Module1.uok(_brushController.op_MemberSelection());
	}

	public unsafe void ForceDensityFeatherApplying()
	{
		Module1.uoo(_brushController.op_MemberSelection());
	}

	public unsafe void SetBrushMode(BrushModeEnum brushMode)
	{
		// Each managed mode sends its native counterpart; a value outside the three makes no
		// native call.
		if (brushMode == BrushModeEnum.Brush)
		{
			Module1.uoq((almevik.BaseBrushController*)_brushController.op_MemberSelection(), almevik.BrushMode.Brush);
			return;
		}
		if (brushMode == BrushModeEnum.Erase)
		{
			Module1.uoq((almevik.BaseBrushController*)_brushController.op_MemberSelection(), almevik.BrushMode.Erase);
			return;
		}
		if (brushMode == BrushModeEnum.EraseDodgeNBurn)
		{
			Module1.uoq((almevik.BaseBrushController*)_brushController.op_MemberSelection(), almevik.BrushMode.EraseDodgeNBurn);
		}
	}

	public unsafe BrushModeEnum GetBrushMode()
	{
		// Uses the same fallback as ToBrushModeEnum: anything not Brush or Erase becomes
		// EraseDodgeNBurn.
		switch (Module1.uop((almevik.BaseBrushController*)_brushController.op_MemberSelection()))
		{
		case almevik.BrushMode.Brush:
			return BrushModeEnum.Brush;
		case almevik.BrushMode.Erase:
			return BrushModeEnum.Erase;
		default:
			return BrushModeEnum.EraseDodgeNBurn;
		}
	}

	public void SetImageOrientation(ImageOrientationEnum imageOrientation)
	{
		// Stored on the managed side only; no native call is made.
		_imageOrientation = imageOrientation;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Destructor();
			}
			finally
			{
				try
				{
					// The setting is released before the controller; the inner finally still
					// disposes the controller if that throws.
					_brushSetting.Dispose();
				}
				finally
				{
					_brushController.Dispose();
				}
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Result carrier: a flag for whether a mask is empty and a float for its empty part.
/// </summary>
public class AlmevikMaskEmptyParameters
{
	public bool IsMaskEmpty;

	public float MaskEmptyPart;
}

/// <summary>
/// Handle for the native mask image box.
/// </summary>
public class NativeMaskImageHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	protected unsafe std.LnHandle* pPtr;

	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		if (!base.IsInvalid)
		{
			if (pPtr != null)
			{
				Module1.oyb(pPtr, 1u);
			}
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeMaskImageHandle()
		: base(true)
	{
		pPtr = null;
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	internal unsafe NativeMaskImageHandle(std.LnHandle* box)
		: this()
	{
		pPtr = box;
		handle = (IntPtr)box;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.MaskImage* op_MemberSelection()
	{
		return Module1.GetMaskImage((std.NativeMaskImageRef*)pPtr);
	}
}

/// <summary>
/// Handle for a native mask data box obtained from a mask image.
/// </summary>
public class NativeMaskDataHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	protected unsafe std.AskHandle* pPtr;

	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		if (!base.IsInvalid)
		{
			if (pPtr != null)
			{
				Module1.oya(pPtr, 1u);
			}
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeMaskDataHandle()
		: base(true)
	{
		pPtr = null;
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	internal unsafe NativeMaskDataHandle(std.AskHandle* box)
		: this()
	{
		pPtr = box;
		handle = (IntPtr)box;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.NativeMaskImageBase* op_MemberSelection()
	{
		return Module1.GetMaskImageBase((std.NativeMaskDataRef*)pPtr);
	}
}

public partial class AlmevikMaskImage : IAlmevikMaskImage, ICommonImage
{
	/// <summary>
	/// Owns the native mask itself.
	/// </summary>
	private readonly NativeMaskImageHandle _maskImage;

	/// <summary>
	/// Owns a second native box obtained from the mask; it is disposed before the mask.
	/// </summary>
	private readonly NativeMaskDataHandle _maskData;

	private IntRect _requestedRectangle;

	public unsafe AlmevikMaskImage(int width, int height)
	{
		_maskImage = new NativeMaskImageHandle(AlmevikNative.CreateMaskImage(width, height));
		// Takes the mask's pointer, so it must come after the mask is created.
		_maskData = new NativeMaskDataHandle(AlmevikNative.GetMaskData(_maskImage.op_MemberSelection()));
	}

	/// <summary>
	/// Lets the brush controller and UnionWithMask reach another instance's native mask.
	/// </summary>
	internal unsafe almevik.MaskImage* NativeMask => _maskImage.op_MemberSelection();

	private void Destructor()
	{
	}

	private unsafe uint VisualWidth()
	{
		// The visual size is read from the mask data object, not from the mask image that GetWidth
		// queries.
		return (uint)Module1.pcm(_maskData.op_MemberSelection());
	}

	private unsafe uint VisualHeight()
	{
		return (uint)Module1.pcl(_maskData.op_MemberSelection());
	}

	public virtual unsafe int GetWidth()
	{
		// Width and height are queried on the mask image cast to its base type.
		return Module1.und((almevik.NativeMaskImageBase*)_maskImage.op_MemberSelection());
	}

	public virtual unsafe int GetHeight()
	{
		return Module1.unc((almevik.NativeMaskImageBase*)_maskImage.op_MemberSelection());
	}

	public virtual unsafe uint GetArea()
	{
		return (uint)Module1.unb((almevik.NativeMaskImageBase*)_maskImage.op_MemberSelection());
	}

	public virtual unsafe int GetSizeInMBytes()
	{
		return (int)Module1.umy((almevik.NativeMaskImageBase*)_maskImage.op_MemberSelection());
	}

	public virtual unsafe void SetFilled()
	{
		Module1.uhh(_maskImage.op_MemberSelection());
	}

	public virtual unsafe void SetEmpty()
	{
		Module1.uhi(_maskImage.op_MemberSelection());
	}

	public virtual unsafe void SetFillWith(float value)
	{
		Module1.uhj(_maskImage.op_MemberSelection(), value);
	}

	public virtual unsafe void Invert()
	{
		Module1.uhk(_maskImage.op_MemberSelection());
	}

	/// <summary>
	/// Unites the given mask into this one; the given mask is read, not changed.
	/// </summary>
	public virtual unsafe void UnionWithMask(IAlmevikMaskImage mask)
	{
		// The argument must be an AlmevikMaskImage: any other implementation throws
		// InvalidCastException on the cast, and null throws NullReferenceException.
		AlmevikNative.UniteMasks(_maskImage.op_MemberSelection(), ((AlmevikMaskImage)mask).NativeMask);
	}

	public virtual unsafe int ZeroPixelsCount()
	{
		return (int)Module1.ung(_maskImage.op_MemberSelection());
	}

	public virtual uint RequestedImageWidth()
	{
		// Answers from the visual size held by the mask data.
		return VisualWidth();
	}

	public virtual uint RequestedImageHeight()
	{
		return VisualHeight();
	}

	public virtual unsafe uint GetBytesCount()
	{
		return (uint)Module1.umz((almevik.NativeMaskImageBase*)_maskImage.op_MemberSelection());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsMelissaRGB()
	{
		// A fixed answer for every mask; no native query is made.
		return true;
	}

	public virtual AlmevikGLTextureFormat GetDataFormat()
	{
		// Always reports a single-channel 32-bit float format, whatever the native mask holds.
		return AlmevikGLTextureFormat.R32F;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Destructor();
			}
			finally
			{
				try
				{
					// The data box is released before the mask it came from; the inner finally
					// still disposes the mask if that throws.
					_maskData.Dispose();
				}
				finally
				{
					_maskImage.Dispose();
				}
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Handle for a native clone-and-stamp controller box.
/// </summary>
public class NativeCloneAndStampHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	protected unsafe std.NativeCloneAndStampBox* pPtr;

	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		if (!base.IsInvalid)
		{
			if (pPtr != null)
			{
				Module1.oxz(pPtr, 1u);
			}
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeCloneAndStampHandle()
		: base(true)
	{
		pPtr = null;
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	internal unsafe NativeCloneAndStampHandle(std.NativeCloneAndStampBox* box)
		: this()
	{
		pPtr = box;
		handle = (IntPtr)box;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.CloneAndStampController* op_MemberSelection()
	{
		return Module1.GetCloneAndStampController((std.NativeCloneAndStampRef*)pPtr);
	}
}

/// <summary>
/// Clone-and-stamp controller built over its own brush setting, holding factory and helper
/// references until disposal.
/// </summary>
public class AlmevikCloneAndStampController : IDisposable
{
	private readonly NativeCloneAndStampHandle _controller;

	private readonly NativeBrushSettingHandle _brushSetting;

	private ImageOrientationEnum _imageOrientation;

	private IResultFactory _factory;

	private IConvertImageHelper _helper;

	public unsafe AlmevikCloneAndStampController(IResultFactory factory, IConvertImageHelper helper)
	{
		_brushSetting = new NativeBrushSettingHandle(AlmevikNative.CreateBrushSetting());
		// The setting is created first for the same reason as in AlmevikBrushController: its
		// pointer feeds the controller's creation.
		_controller = new NativeCloneAndStampHandle(AlmevikNative.CreateCloneAndStampController(_brushSetting.op_MemberSelection()));
		_factory = factory;
		_helper = helper;
	}

	private void Destructor()
	{
		_factory = null;
		_helper = null;
	}

	public unsafe void SetBrushMode(BrushModeEnum brushMode)
	{
		// Only Brush and Erase are forwarded; EraseDodgeNBurn or any other value leaves the native
		// mode as it was.
		if (brushMode == BrushModeEnum.Brush)
		{
			Module1.uoq((almevik.BaseBrushController*)_controller.op_MemberSelection(), almevik.BrushMode.Brush);
		}
		else if (brushMode == BrushModeEnum.Erase)
		{
			Module1.uoq((almevik.BaseBrushController*)_controller.op_MemberSelection(), almevik.BrushMode.Erase);
		}
	}

	public unsafe void Reset()
	{
		Module1.upx(_controller.op_MemberSelection());
	}

	public unsafe void CancelPreview()
	{
		Module1.upr(_controller.op_MemberSelection());
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Destructor();
			}
			finally
			{
				try
				{
					// Same release order as the brush controller: setting first, controller in the
					// inner finally.
					_brushSetting.Dispose();
				}
				finally
				{
					_controller.Dispose();
				}
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Holds a managed progress callback and a GCHandle, with Release freeing that handle when one is
/// allocated.
/// </summary>
public class AlmevikImageInpainter : IDisposable
{
	/// <summary>
	/// Progress signature with an opaque user-data pointer.
	/// </summary>
	private unsafe delegate void ImageInpaintProgressDelegateInternal(double progress, void* userData);

	private ImageInpaintProgressDelegate _callback;

	private GCHandle gcHandleCallback;

	/// <summary>
	/// Forwards the progress value to the managed callback when one is set; userData is ignored.
	/// </summary>
	private unsafe void ImageInpaintProgress(double progress, void* userData)
	{
		if (_callback != null)
		{
			_callback(progress);
		}
	}

	private void Destructor()
	{
		Release();
	}

	private void Release()
	{
		// Checking IsAllocated makes repeated Release calls harmless, since after Free the field
		// reads as not allocated.
		if (gcHandleCallback.IsAllocated)
		{
			gcHandleCallback.Free();
		}
	}

	public AlmevikImageInpainter()
	{
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs regardless of the disposing flag.
		Release();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Crop angle, location and size carried together.
/// </summary>
public class CropSettingWrapper
{
	public float CropAngle;
	public IntPoint CropLocation;
	public IntSize CropSize;
}

/// <summary>
/// Tree node: Layer is the layer at this node and Child holds nested wrappers; nothing here
/// allocates Child, so it may be null.
/// </summary>
public class LayerWrapper
{
	public List<LayerWrapper> Child;

	public IAlmevikBaseLayer Layer;
}

public class AffineTransformWrapper
{
	public float M11;
	public float M12;
	public float M21;
	public float M22;
	public float OffsetX;
	public float OffsetY;

	public bool DocumentTransform;
	public bool AppendCropTransform;
	public bool IsOriginalLayer;
	public bool IsPreviewProcessing;

	public IntSize PreferredCanvasSize;

	/// <summary>
	/// Copies only the six matrix components, narrowing each double to float; the four flags stay
	/// false and PreferredCanvasSize keeps its default. A Matrix with OffsetX 0.1 yields the
	/// nearest float, 0.1f.
	/// </summary>
	public static implicit operator AffineTransformWrapper(global::System.Windows.Media.Matrix matrix)
	{
		AffineTransformWrapper affineTransformWrapper = new AffineTransformWrapper();
		affineTransformWrapper.M11 = (float)matrix.M11;
		affineTransformWrapper.M12 = (float)matrix.M12;
		affineTransformWrapper.M21 = (float)matrix.M21;
		affineTransformWrapper.M22 = (float)matrix.M22;
		affineTransformWrapper.OffsetX = (float)matrix.OffsetX;
		affineTransformWrapper.OffsetY = (float)matrix.OffsetY;
		return affineTransformWrapper;
	}
	public override string ToString()
	{
		// Writes one "Name: value" line per field, each followed by a newline, so the result ends
		// with a newline; AppendFormat without a provider formats numbers in the current culture.
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendFormat("M11: {0}", this.M11);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("M12: {0}", this.M12);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("M21: {0}", this.M21);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("M22: {0}", this.M22);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("OffsetX: {0}", this.OffsetX);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("OffsetY: {0}", this.OffsetY);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("DocumentTransform: {0}", this.DocumentTransform);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("AppendCropTransform: {0}", this.AppendCropTransform);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("IsOriginalLayer: {0}", this.IsOriginalLayer);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("IsPreviewProcessing: {0}", this.IsPreviewProcessing);
		stringBuilder.Append(global::System.Environment.NewLine);
		stringBuilder.AppendFormat("PreferredCanvasSize: {0}", this.PreferredCanvasSize);
		stringBuilder.Append(global::System.Environment.NewLine);
		return stringBuilder.ToString();
	}
}
/// <summary>
/// Pairs background and foreground bitmap results.
/// </summary>
public class TransformImages
{
	public IResult<BitmapSource> Background;

	public IResult<BitmapSource> Foreground;
}
/// <summary>
/// Options for adding a layer, set once through the constructor.
/// </summary>
public class AddLayerParameters
{
	public uint InsertAferLayerID;

	public bool DoInvertCrop;

	public ImageMappingModes ImageMappingMode;

	public bool IgnoreRotation;

	/// <summary>
	/// MarshalAs U1 marshals each bool as one byte.
	/// </summary>
	public AddLayerParameters(uint insertAferLayerID, [MarshalAs(UnmanagedType.U1)] bool doInvertCrop, ImageMappingModes imageMappingMode, [MarshalAs(UnmanagedType.U1)] bool ignoreRotation)
	{
		InsertAferLayerID = insertAferLayerID;
		DoInvertCrop = doInvertCrop;
		ImageMappingMode = imageMappingMode;
		IgnoreRotation = ignoreRotation;
	}
}
public class AlmevikFlipRotateHelper
{
	/// <summary>
	/// Mirroring orientations negate the input and rotated ones subtract a multiple of π/2, with no
	/// normalisation into a range. For angle 0.5: TopRightSide gives -0.5, BottomRightSide gives
	/// 0.5 − π ≈ -2.6416, LeftSideTop gives -0.5 − 1.5π ≈ -5.2124; unlisted values return the angle
	/// unchanged.
	/// </summary>
	public static float GetFlipRotateAngle(float angle, ImageOrientationEnum imageOrientation)
	{
		return imageOrientation switch
		{
			ImageOrientationEnum.TopLeftSide => angle, 
			ImageOrientationEnum.TopRightSide => -angle, 
			ImageOrientationEnum.BottomRightSide => angle - (float)Math.PI, 
			ImageOrientationEnum.BottomLeftSide => -angle - (float)Math.PI, 
			ImageOrientationEnum.LeftSideTop => -angle - (float)(Math.PI * 1.5), 
			ImageOrientationEnum.RightSideTop => angle - (float)(Math.PI / 2), 
			ImageOrientationEnum.RightSideBottom => -angle - (float)(Math.PI / 2), 
			ImageOrientationEnum.LeftSideBottom => angle - (float)(Math.PI * 1.5), 
			_ => angle, 
		};
	}
}
/// <summary>
/// Mutable field bag of processing rectangles, size and mode flags.
/// </summary>
public class ImageProcessorSettingsWrapper
{
	public IntRect ProcessingROI;

	public IntRect FinalRect;

	public IntSize ProcessingSize;

	public bool IsApplyCrop;

	public bool IsPreviewQuality;

	public bool IsUseCache;

	public bool IsExportMode;

	public bool IsLensCorrectionPreview;
}
/// <summary>
/// Unlike the other handle classes it has no constructor taking a box, so pPtr and handle stay
/// unset unless a subclass assigns them.
/// </summary>
public class NativeImageProcessorHandle : SafeHandleZeroOrMinusOneIsInvalid
{
	protected unsafe std.AsmHandle* pPtr;

	protected ulong _gcPressure;

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	protected override unsafe bool ReleaseHandle()
	{
		if (!base.IsInvalid)
		{
			if (pPtr != null)
			{
				Module1.oxy(pPtr, 1u);
			}
			handle = IntPtr.Zero;
			RemoveGCPressure();
		}
		return true;
	}

	[SecurityCritical]
	protected void RemoveGCPressure()
	{
		if (_gcPressure > 0u)
		{
			GC.RemoveMemoryPressure((long)_gcPressure);
		}
		_gcPressure = 0uL;
	}

	[SecurityCritical]
	[SecurityTreatAsSafe]
	public unsafe NativeImageProcessorHandle()
		: base(true)
	{
		pPtr = null;
		_gcPressure = 0uL;
	}

	public void SetGCPressure(ulong gcPressure)
	{
		RemoveGCPressure();
		_gcPressure = gcPressure;
		if (gcPressure > 0u)
		{
			GC.AddMemoryPressure((long)gcPressure);
		}
	}

	[SecurityCritical]
	public unsafe almevik.ImageProcessor* op_MemberSelection()
	{
		// The stored pointer is cast to the handle type the lookup takes before the processor is
		// resolved.
		return Module1.GetProcessorFromAtd((std.AtdHandle*)pPtr);
	}
}
}
