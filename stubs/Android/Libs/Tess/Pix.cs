// Stand-in for tess-two's Java classes com.googlecode.leptonica.android.Pix and Pixa: leptonica images (liblept) behind
// the binding's Pix/Pixa.
using System;
using System.Runtime.InteropServices;
using Android.Graphics;
using Android.Runtime;

namespace Android.Libs.Tess
{
	[JavaClass("com/googlecode/leptonica/android/Pix")]
	internal sealed class PixJava : JavaInstance
	{
		IntPtr pix;

		PixJava()
		{
		}

		internal PixJava(IntPtr pix)
		{
			this.pix = pix;
		}

		internal IntPtr Native
		{
			get
			{
				if (pix == IntPtr.Zero)
					throw new Java.Lang.IllegalStateException("Pix has been recycled");
				return pix;
			}
		}

		[JavaMethod("<init>", "(J)V")]
		void Create(long nativePix)
		{
			pix = (IntPtr)nativePix;
		}

		[JavaMethod("<init>", "(III)V")]
		void Create(int width, int height, int depth)
		{
			pix = Leptonica.pixCreate(width, height, depth);
			if (pix == IntPtr.Zero)
				throw new Java.Lang.RuntimeException("Failed to create native Pix");
		}

		[JavaMethod("createFromPix", "([BIII)Lcom/googlecode/leptonica/android/Pix;")]
		static PixJava CreateFromPix(byte[] pixData, int width, int height, int depth)
		{
			IntPtr created = Leptonica.pixCreate(width, height, depth);
			if (created == IntPtr.Zero)
				return null;
			int size = Leptonica.pixGetWpl(created) * 4 * height;
			Marshal.Copy(pixData, 0, Leptonica.pixGetData(created), Math.Min(size, pixData.Length));
			return new PixJava(created);
		}

		[JavaMethod("getNativePix", "()J")]
		long GetNativePix()
		{
			return (long)pix;
		}

		[JavaMethod("getWidth", "()I")]
		int GetWidth()
		{
			return Leptonica.pixGetWidth(Native);
		}

		[JavaMethod("getHeight", "()I")]
		int GetHeight()
		{
			return Leptonica.pixGetHeight(Native);
		}

		[JavaMethod("getDepth", "()I")]
		int GetDepth()
		{
			return Leptonica.pixGetDepth(Native);
		}

		[JavaMethod("getRect", "()Landroid/graphics/Rect;")]
		Rect GetRect()
		{
			return new Rect(0, 0, GetWidth(), GetHeight());
		}

		[JavaMethod("getDimensions", "()[I")]
		int[] GetDimensions()
		{
			int[] dimensions = new int[3];
			GetDimensions(dimensions);
			return dimensions;
		}

		[JavaMethod("getDimensions", "([I)Z")]
		bool GetDimensions(int[] dimensions)
		{
			dimensions[0] = GetWidth();
			dimensions[1] = GetHeight();
			dimensions[2] = GetDepth();
			return true;
		}

		// The raw image words, as leptonica keeps them.
		[JavaMethod("getData", "()[B")]
		byte[] GetData()
		{
			byte[] data = new byte[Leptonica.pixGetWpl(Native) * 4 * GetHeight()];
			Marshal.Copy(Leptonica.pixGetData(Native), data, 0, data.Length);
			return data;
		}

		[JavaMethod("clone", "()Lcom/googlecode/leptonica/android/Pix;")]
		PixJava Clone()
		{
			return new PixJava(Leptonica.pixClone(Native));
		}

		[JavaMethod("copy", "()Lcom/googlecode/leptonica/android/Pix;")]
		PixJava Copy()
		{
			return new PixJava(Leptonica.pixCopy(IntPtr.Zero, Native));
		}

		[JavaMethod("invert", "()Z")]
		bool Invert()
		{
			return Leptonica.pixInvert(Native, Native) != IntPtr.Zero;
		}

		// An Android colour int (0xAARRGGBB) for the pixel, from 32-bit RGB, 8-bit grey or 1-bit black-on-white.
		[JavaMethod("getPixel", "(II)I")]
		int GetPixel(int x, int y)
		{
			Leptonica.pixGetPixel(Native, x, y, out uint value);
			switch (GetDepth())
			{
			case 32:
				return unchecked((int)(0xff000000 | (value >> 8)));
			case 8:
				return unchecked((int)(0xff000000 | value << 16 | value << 8 | value));
			case 1:
				return unchecked((int)(value == 0 ? 0xffffffff : 0xff000000));
			default:
				return (int)value;
			}
		}

		[JavaMethod("setPixel", "(III)V")]
		void SetPixel(int x, int y, int color)
		{
			uint argb = unchecked((uint)color);
			uint r = (argb >> 16) & 0xff, g = (argb >> 8) & 0xff, b = argb & 0xff;
			uint value;
			switch (GetDepth())
			{
			case 32:
				value = r << 24 | g << 16 | b << 8;
				break;
			case 8:
				value = (r + g + b) / 3;
				break;
			case 1:
				value = (r + g + b) / 3 < 128 ? 1u : 0u;
				break;
			default:
				value = argb;
				break;
			}
			Leptonica.pixSetPixel(Native, x, y, value);
		}

		[JavaMethod("recycle", "()V")]
		void Recycle()
		{
			Leptonica.pixDestroy(ref pix);
		}
	}

	/// <summary>
	/// Only finalization frees the native Pixa: none of tess-two's Pixa methods, such as size and
	/// recycle, are given here.
	/// </summary>
	[JavaClass("com/googlecode/leptonica/android/Pixa")]
	internal sealed class PixaJava : JavaInstance
	{
		IntPtr pixa;

		internal PixaJava(IntPtr pixa)
		{
			this.pixa = pixa;
		}

		~PixaJava()
		{
			Leptonica.pixaDestroy(ref pixa);
		}
	}
}
