/*
 * ApplyTransformation runs on each frame with interpolatedTime going from 0 to 1 and fills that
 * frame's matrix from a Camera. The Camera is created in Initialize, so Initialize must run before
 * the first frame.
 */
using Android.Graphics;
using Android.Views.Animations;

namespace English_Course
{
	// Turns a view about its Y axis from fromDegrees to toDegrees, pushed back along Z by depthZ (the flash card flip).
	public class Rotate3dAnimation : Animation
	{
		float fromDegrees;
		float toDegrees;
		float centerX;
		float centerY;
		float depthZ;
		bool reverse;
		Camera camera;

		public Rotate3dAnimation(float fromDegrees, float toDegrees, float centerX, float centerY, float depthZ, bool reverse)
		{
			this.fromDegrees = fromDegrees;
			this.toDegrees = toDegrees;
			this.centerX = centerX;
			this.centerY = centerY;
			this.depthZ = depthZ;
			this.reverse = reverse;
		}

		public override void Initialize(int width, int height, int parentWidth, int parentHeight)
		{
			base.Initialize(width, height, parentWidth, parentHeight);
			camera = new Camera();
		}

		protected override void ApplyTransformation(float interpolatedTime, Transformation t)
		{
			// The angle moves linearly: from 0 to 90 degrees, time 0.5 gives 45.
			float degrees = fromDegrees + ((toDegrees - fromDegrees) * interpolatedTime);
			Matrix matrix = t.Matrix;

			camera.Save();
			// With reverse the view recedes, Z going from 0 to depthZ; without it, the view starts
			// at depthZ and comes forward to 0.
			if (reverse)
			{
				camera.Translate(0.0f, 0.0f, depthZ * interpolatedTime);
			}
			else
			{
				camera.Translate(0.0f, 0.0f, depthZ * (1.0f - interpolatedTime));
			}
			camera.RotateY(degrees);
			camera.GetMatrix(matrix);
			// Restore undoes Save, so each frame starts from an untouched camera.
			camera.Restore();

			// Moving the centre to the origin before and back after turns the view about (centerX,
			// centerY) rather than its top-left corner.
			matrix.PreTranslate(-centerX, -centerY);
			matrix.PostTranslate(centerX, centerY);
		}
	}
}
