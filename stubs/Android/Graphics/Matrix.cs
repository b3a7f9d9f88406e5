// Stand-in for Android.Graphics.Matrix and Camera (Mono.Android): a 3x3 matrix, and a 3D camera that turns its
// rotations and translations into one (seen from 576 units, Android's 8 inches at 72 dpi, in front of the screen).
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
    public class Matrix : Java.Lang.Object
    {
        // Row by row: scaleX skewX transX / skewY scaleY transY / persp0 persp1 persp2.
        internal float[] Values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

        public bool PreTranslate(float dx, float dy)
        {
            Values = Multiply(Values, new float[] { 1, 0, dx, 0, 1, dy, 0, 0, 1 });
            return true;
        }

        public bool PostTranslate(float dx, float dy)
        {
            Values = Multiply(new float[] { 1, 0, dx, 0, 1, dy, 0, 0, 1 }, Values);
            return true;
        }

        static float[] Multiply(float[] a, float[] b)
        {
            float[] r = new float[9];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    r[i * 3 + j] = a[i * 3] * b[j] + a[i * 3 + 1] * b[3 + j] + a[i * 3 + 2] * b[6 + j];
                }
            }
            return r;
        }
    }

    public class Camera : Java.Lang.Object
    {
        const float Distance = 576f;

        // A 4x4 transform, row by row, with a stack for Save/Restore.
        double[] transform = Identity();
        readonly Stack<double[]> saved = new Stack<double[]>();

        public void Save()
        {
            saved.Push((double[])transform.Clone());
        }

        public void Restore()
        {
            transform = saved.Pop();
        }

        public void Translate(float x, float y, float z)
        {
            double[] t = Identity();
            t[3] = x;
            t[7] = y;
            t[11] = z;
            transform = Multiply(transform, t);
        }

        public void RotateY(float deg)
        {
            double rad = deg * Math.PI / 180;
            double[] r = Identity();
            r[0] = Math.Cos(rad);
            r[2] = Math.Sin(rad);
            r[8] = -Math.Sin(rad);
            r[10] = Math.Cos(rad);
            transform = Multiply(transform, r);
        }

        // A point (x, y) of the view goes to (X, Y, Z) and is seen at (X, Y) * Distance / (Z + Distance).
        public void GetMatrix(Matrix matrix)
        {
            double[] t = transform;
            matrix.Values = new float[]
            {
                (float)t[0], (float)t[1], (float)t[3],
                (float)t[4], (float)t[5], (float)t[7],
                (float)(t[8] / Distance), (float)(t[9] / Distance), (float)((t[11] + Distance) / Distance)
            };
        }

        static double[] Identity()
        {
            return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        }

        static double[] Multiply(double[] a, double[] b)
        {
            double[] r = new double[16];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        r[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
                    }
                }
            }
            return r;
        }
    }
}
