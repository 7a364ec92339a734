/*
 * Mirrors an 80-byte native settings object in managed code and forwards copying and destruction
 * of instances to Module1 functions through raw pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace almevik
{
/// <summary>
/// The fixed Size makes the struct span the native object's 80 bytes though only one long is
/// declared, so pointers and copies match the native layout.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=80)]
internal struct ImageProcessorSettings
{
	private long rawData;

	public static unsafe void CopyFrom(ImageProcessorSettings* destination, ImageProcessorSettings* source)
	{
		// A null destination skips the call; source is passed on as given.
		if (destination != null)
		{
			Module1.ywu(destination, source);
		}
	}

	public static unsafe void Destroy(ImageProcessorSettings* settings)
	{
		// Passes the pointer on without a null check.
		Module1.owe(settings);
	}
}
}
